using UnityEngine;

public class TouchLogic : MonoBehaviour {
	
	public bool bt_L = false;
	public bool bt_R = false;
	public bool bt_U = false;
	public bool bt_D = false;
	public bool bt_F = false;
	
	[HideInInspector]
	public int touch2Watch = 64;
	
	/// <summary>
	/// Static, so all instances share one value.
	/// </summary>
	public static int currTouch = 0;
	
	void Update () {
	
		// With no touches the flags keep their last values.
		if(Input.touches.Length <= 0) {
		} else {
			for (int i=0; i<Input.touchCount; i++) {
				currTouch = i;
				// Touches are checked in order, so a later touch outside the button clears a flag
				// an earlier one set; a stationary touch on it neither sets nor clears.
				if (guiTexture.HitTest(Input.GetTouch(i).position)) {
					if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved) {
						if(this.name == "Bt-Left") {
							bt_L = true;
						}
						if(this.name == "Bt-Righ") {
							bt_R = true;
						}
						if(this.name == "Bt-Up") {
							bt_U = true;
						}
						if(this.name == "Bt-Down") {
							bt_D = true;
						}
						if(this.name == "Bt-Fire") {
							bt_F = true;
						}
					}
				} else {
					if(this.name == "Bt-Left") {
						bt_L = false;
					}
					if(this.name == "Bt-Righ") {
						bt_R = false;
					}
					if(this.name == "Bt-Up") {
						bt_U = false;
					}
					if(this.name == "Bt-Down") {
						bt_D = false;
					}
					if(this.name == "Bt-Fire") {
						bt_F = false;
					}
				}
				// TouchManager re-indexes the watched touches when one ends.
				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					SendMessage("OnTouchEndedAnywhere", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
