/*
 * Menu controller for the start scenes: the same gun cursor and shot sound as the game-over
 * screen, without recoil, plus public methods that load scenes. Difficulty choices store 1 to 3 in
 * GameController.difficult and go to the loading scene, while Primary and the restart methods
 * first reset lives to 3 and points to 0.
 */
using UnityEngine;

public class InicioBehaviour : MonoBehaviour {
	
	private float currentTimeShot;
	public float timeShot = .18f;
	public Transform meshPosition;
	public Camera screenCamera;
	private float zDistance = 5.6f;
	private Ray inputRay;
	private RaycastHit inputHit;
	public AudioClip tiroSound;
	public AudioClip emptSound;
	
	void Start() {
		Screen.showCursor = false;
	}
	void Update() {
		currentTimeShot += Time.deltaTime;
		Vector2 mouse = Input.mousePosition;
		meshPosition.transform.position = screenCamera.ScreenToWorldPoint( new Vector3( mouse.x-3, mouse.y, zDistance ) );
		inputRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// If the ray hits nothing, the clip chosen on the last hit stays.
		if(Physics.Raycast(inputRay, out inputHit, Mathf.Infinity)) {
			if(inputHit.transform.tag == "Button") {
				audio.clip = tiroSound;
			} else {
				audio.clip = emptSound;
			}
		}
		
		// tiro

		if(Input.GetMouseButton(0) == true && currentTimeShot >= timeShot) {
			// A held button repeats the sound every timeShot seconds, 0.18 by default.
			audio.Play();
			currentTimeShot = 0;
		} 
	}
	
	public void SelectDif1() {
		GameController.difficult = 1;
		LoadLevel();
	}
	public void SelectDif2() {
		GameController.difficult = 2;
		LoadLevel();
	}
	public void SelectDif3() {
		GameController.difficult = 3;
		LoadLevel();
	}
	public void LoadLevel() {
		Application.LoadLevel("LoadLevel");		
	}
	
	/// <summary>
	/// Starts a new game at stage 1 before difficulty selection.
	/// </summary>
	public void Primary () {
		GameController.life = 3;
		GameController.pontos = 0;
		GameController.cenaAtual = 1;
		Application.LoadLevel("Select-Difficulty");		
	}
	
	public void FaseStage() {
		// The scene name comes from the current stage, so a cenaAtual of 2 loads Fase-02.
		Application.LoadLevel("Fase-0" + GameController.cenaAtual);		
	}
	
	public void Creditos() {
		Application.LoadLevel("Creditos");		
	}
	public void Controls() {
		Application.LoadLevel("Control-Touch");		
	}
	public void Reiniciar() {
		GameController.life = 3;
		GameController.pontos = 0;
		Application.LoadLevel("Fase-0" + GameController.cenaAtual);		
	}
	
	public void MainMenu () {
		GameController.life = 3;
		GameController.pontos = 0;
		Application.LoadLevel("MainMenu");	
	}
	
	public void QuitGame () {
		// Restores the cursor that Start hid.
		Screen.showCursor = true;
		Application.Quit();		
	}
	
}
