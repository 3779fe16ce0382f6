/*
 * When a touch ends, lowers by one every managed button's watched index that is above
 * TouchLogic.currTouch.
 */
using UnityEngine;

public class TouchManager : TouchLogic {
	
	public TouchLogic[] touches2Manage;
	
	void OnTouchEndedAnywhere () {
		foreach (TouchLogic touchLogic in touches2Manage) {
			if (touchLogic.touch2Watch > TouchLogic.currTouch) {
				touchLogic.touch2Watch--;
			}
		}
	}
}
