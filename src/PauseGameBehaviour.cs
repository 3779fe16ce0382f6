using UnityEngine;

public class PauseGameBehaviour : MonoBehaviour {
	public GameObject HUDPause;
	public GameObject volMusic;
	public GameObject volSFX;
	public GUITexture direction;
	public GUITexture munch;
	public GUITexture fire;
	public Texture2D btnBack, btnMain;
	public Texture2D labGamePaused, labControl, labMov, labMoviment, labMovManch;
	public AvionBehaviour avion;
	private bool gamePause = false;

	void Start () {
		volMusic.audio.volume = GameController.volMusic;
	}
	
	void Update () {
		// Copies the slider back every frame so the stored volume survives scene loads.
		GameController.SetVolMusic(volMusic.audio.volume);

		if(GameController.tabAceel == true) labMov = labMoviment;
		else labMov = labMovManch;

		// Escape only opens the menu; leaving it requires the back button.
		if (Input.GetKeyUp(KeyCode.Escape)) //Pausa 
			gamePause = true; 
	}

	void OnGUI () {
		if(gamePause == true) { //Pause Menu
			Screen.showCursor = true;
			direction.enabled = false;
			munch.enabled = false;
			fire.enabled = false;
			//Labels
			GUI.Label(new Rect((Screen.width/2)-110, 30, 220, 80), labGamePaused);
			GUI.Label(new Rect((Screen.width/2) + 100, 80, 180, 50), labControl);

			//HUD Menu pause en Game
			HUDPause.SetActive(true);

			//Desativa script do aviao para no colidir enquanto estiver no pause
			this.GetComponent<AvionBehaviour>().enabled = false;
			
			// timeScale 0 also freezes the HUD lose timer and Time.deltaTime-based movement.
			Time.timeScale = 0; //Pausa a cena
			//mute efeitos sonoros
			volSFX.audio.mute = true;

			//Volume Music
			volMusic.audio.volume = GUI.HorizontalSlider(new Rect((Screen.width/2) + 100, 130, 220, 80), volMusic.audio.volume, 0.0F, 1.0F); //Slider Volume
			// Shows volume as 0-10 from the value copied in Update, so it lags the slider by one
			// frame.
			GUI.Label(new Rect((Screen.width/2) + 120, 115, 300, 20), ((int)(GameController.volMusic*10)).ToString());
			// Flips the control mode that the back button applies.
			if (GUI.Button(new Rect((Screen.width/2) + 100, 220, 180, 50), labMov))
				GameController.SetTabAceel(!GameController.tabAceel);

			if (GUI.Button(new Rect(30, Screen.height - 100, 80, 50), btnBack)) { //botão voltar jogo
				direction.enabled = true;
				munch.enabled = true;
				fire.enabled = true;
				// Re-applies the stored control mode chosen in the menu.
				avion.tabAceel = GameController.tabAceel; //volta para os comandos do menu
				gamePause = false;
				Screen.showCursor = false;
				volSFX.audio.mute = false;
				Time.timeScale = 1;
				this.GetComponent<AvionBehaviour>().enabled = true;
				HUDPause.SetActive(false);
			}

			if (GUI.Button(new Rect(Screen.width - 100, Screen.height  - 100, 80, 50), btnMain)) { //botão Main Menu
				// timeScale outlives the scene, so the menus and the next stage would stay paused.
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu"); 
			}

		}
	}
}
