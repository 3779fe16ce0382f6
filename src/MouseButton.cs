/*
 * Tracks the on-screen buttons by the object's name: a mouse press sets the matching flag and a
 * release clears it. Touches that begin on its GUI texture write that name into strName, which
 * OnGUI draws at screen centre, and a touch ending on the texture replaces it with a blank
 * placeholder.
 */
using UnityEngine;

public class MouseButton : MonoBehaviour {
	
	public bool bt_L = false;
	public bool bt_R = false;
	public bool bt_U = false;
	public bool bt_D = false;
	public bool bt_F = false;
	
	public string strName;

	void OnMouseDown () {
		// Names must match exactly, and the right button is matched as Bt-Righ.
		if(this.name == "Bt-Up") {
			bt_U = true;
		}
		
		if(this.name == "Bt-Down") {
			bt_D = true;
		}
		
		if(this.name == "Bt-Left") {
			bt_L = true;
		}
		
		if(this.name == "Bt-Righ") {
			bt_R = true;
		}
		
		if(this.name == "Bt-Fire") {
			bt_F = true;
		}
	}
	
	void OnMouseUp () {
		if(this.name == "Bt-Up") {
			bt_U = false;
		}
		
		if(this.name == "Bt-Down") {
			bt_D = false;
		}
		
		if(this.name == "Bt-Left") {
			bt_L = false;
		}
		
		if(this.name == "Bt-Righ") {
			bt_R = false;
		}
		
		if(this.name == "Bt-Fire") {
			bt_F = false;
		}
	}
	
	void Update () {
	
		if(Input.touches.Length <= 0) {
		} else {
			//Loop over every touch found
			for (int i=0; i<Input.touchCount; i++) {
				//Check each touch
				if (guiTexture.HitTest(Input.GetTouch(i).position)) {
					// Begin and end phases are checked separately, so a touch that starts
					// elsewhere and ends here still blanks the label.
					if (Input.GetTouch(i).phase == TouchPhase.Began) {
						if(this.name == "Bt-Left") {
							strName = "Bt-Left";					
						}
						if(this.name == "Bt-Righ") {
							strName = "Bt-Righ";
						}
						if(this.name == "Bt-Up") {
							strName = "Bt-Up";
						}
						if(this.name == "Bt-Down") {
							strName = "Bt-Down";
						}
						if(this.name == "Bt-Fire") {
							strName = "Bt-Fire";
						}
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended) {
						// Blanks the OnGUI label when the touch ends.
						strName = " _ _ _ _ _ _ ";
						
					}
				}	
			}
		}
	}
	
	void OnGUI () {
		GUI.Label( new Rect( (Screen.width/2), (Screen.height/2-23), 300, 20 ), strName);
	}

	
}
