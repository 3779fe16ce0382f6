/*
 * Game-over screen with a gun cursor: a mesh follows the mouse, and a raycast picks the shot sound
 * over a Button-tagged object or the empty sound otherwise. Holding the left button fires at most
 * once per timeShot seconds with a recoil animation. RestartGame and MenuGame load the play or
 * start scene.
 */
using UnityEngine;

public class GameOverBehaviour : MonoBehaviour {
	
	private float currentTimeShot;
	public float timeShot = .18f;
	public Transform meshPosition;
	public Camera screenCamera;
	private float zDistance = 5.6f;
	private Ray inputRay;
	private RaycastHit inputHit;
	public AnimationClip tiroRev;
	public AudioClip tiroSound;
	public AudioClip emptSound;
	
	void Start() {
		Screen.showCursor = false;
	}
	
	void Update() {
		currentTimeShot += Time.deltaTime;
		Vector2 mouse = Input.mousePosition;
		// The mesh sits 9 pixels left of the pointer and 5.6 in front of screenCamera.
		meshPosition.transform.position = screenCamera.ScreenToWorldPoint( new Vector3( mouse.x-9, mouse.y, zDistance ) );
		inputRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(inputRay, out inputHit, Mathf.Infinity)) {
			if(inputHit.transform.tag == "Button") {
				audio.clip = tiroSound;
			} else {
				audio.clip = emptSound;
			}
		}
		
		// tiro

		if(Input.GetMouseButton(0) == true && currentTimeShot >= timeShot) {
			audio.Play();
			currentTimeShot = 0;
			animation.clip = tiroRev;
			animation.Play();
		} 
	}
	
	public void RestartGame () {
		Application.LoadLevel("GamePlay");	
	}
	public void MenuGame () {
		Application.LoadLevel("GameInicio");				
	}
		
}
