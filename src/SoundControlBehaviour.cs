/*
 * Seeds the music volume from GameController and copies any change back each frame.
 */
using UnityEngine;

public class SoundControlBehaviour : MonoBehaviour {
	public GameObject volMusic;

	void Start () {
		volMusic.audio.volume = GameController.volMusic;
	}

	void Update () {
		GameController.SetVolMusic(volMusic.audio.volume);
	}

	void OnGUI () {
	}
}
