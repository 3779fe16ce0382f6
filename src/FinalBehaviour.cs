/*
 * Ending scene that shows a lying tape on difficulty 1 or an inserted one on 2 and above. Then,
 * timed by timeTela, it switches the TV's third material to a colour texture, then to a picture
 * for difficulty 2 or 3, and finally loads Congratulations.
 */
using UnityEngine;

public class FinalBehaviour : MonoBehaviour {

	public GameObject fitaDeitada;
	public GameObject fitaEncaixada;
	public GameObject tvMonitor;
	public Texture matCores;
	public Texture matRiver;
	public Texture matRiverRaid;
	public float timeTelaShow;
	public float timeFitaShow;
	public float timeCongratulations;
	public float timeTela;

	void Start () {
		fitaDeitada.SetActive(false);
		fitaEncaixada.SetActive(false);

		if (GameController.difficult == 1) {
			fitaDeitada.SetActive(true);
		}
		
		if (GameController.difficult >= 2) {
			fitaEncaixada.SetActive(true);
		}
	}
	
	void Update () {
		timeTela += Time.deltaTime;

		if (timeTela >= timeTelaShow) {
			// The later checks run after this one in the same frame, so once timeFitaShow is
			// reached the difficulty picture replaces the colour texture.
			tvMonitor.renderer.materials[2].mainTexture = matCores;			
		}
		if (timeTela >= timeFitaShow) {
			if (GameController.difficult == 2) {
				tvMonitor.renderer.materials[2].mainTexture = matRiver;
			}
			if (GameController.difficult == 3) {
				tvMonitor.renderer.materials[2].mainTexture = matRiverRaid;
			}
		}
		if (timeTela >= timeCongratulations) {
			Application.LoadLevel("Congratulations");
		}
	}
}
