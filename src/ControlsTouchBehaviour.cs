/*
 * Settings screen where a slider sets the music volume, which Update copies into GameController
 * every frame. A button toggles GameController.tabAceel between tilt and touch controls, and its
 * label texture follows the current mode.
 */
using UnityEngine;

public class ControlsTouchBehaviour : MonoBehaviour {
	
	public GameObject volMusic;
	public Texture2D btnBack;
	public Texture2D labMusicVol;
	public Texture2D labMov;
	public Texture2D labMoviment;
	public Texture2D labMovManch;

	
	void Start () {
		volMusic.audio.volume = GameController.volMusic;
	}
	// Update is called once per frame
	void Update () {
		GameController.SetVolMusic( volMusic.audio.volume );

		if(GameController.tabAceel == true) labMov = labMoviment;
		else labMov = labMovManch;
	}
	
	void OnGUI () {
		GUI.Label( new Rect( (Screen.width/2)+160, 140, 180, 50 ), labMusicVol);
		volMusic.audio.volume = GUI.HorizontalSlider( new Rect((Screen.width/2)+160, 200, 220, 80), volMusic.audio.volume, 0.00f, 1.00f);
		// Shows the stored volume scaled to 0–10, so 0.75 shows 7.
		GUI.Label( new Rect( (Screen.width/2)+180, 180, 300, 20 ), ((int)(GameController.volMusic*10)).ToString());
		// Flips the control mode: tilt or the touch buttons.
		if (GUI.Button( new Rect( (Screen.width/2)+160, 290, 180, 50 ), labMov))
			GameController.SetTabAceel( !GameController.tabAceel );
	}
}
