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
				// A finger on the button holds it and is watched; the button lets go when the
				// watched finger lifts or leaves it, whatever the other fingers do.
				if (guiTexture.HitTest(Input.GetTouch(i).position) && Input.GetTouch(i).phase != TouchPhase.Ended) {
					touch2Watch = i;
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
				} else if (i == touch2Watch) {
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
