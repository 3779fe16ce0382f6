/*
 * Runs a timed intro driven by the accumulated timeTela: it swaps the monitor's screen texture,
 * reveals and moves the rescue object, then loads the main menu.
 */
using UnityEngine;

public class IntroBehaviour : MonoBehaviour {
	public GameObject tvMonitor;
	public GameObject rescueATARI;
	public Texture matTela;
	public Texture matRiver;
	public float timeEndIntro;
	public float timeTelaRescue;
	public float timeTela = 0;

	void Start () {
		rescueATARI.SetActive(false);
		tvMonitor.renderer.materials[2].mainTexture = matRiver;
	}
	
	void Update () {
		timeTela += Time.deltaTime;

		if(timeTela >= 5.57f) 
		{tvMonitor.renderer.materials[2].mainTexture = matTela;}

		if(timeTela >= timeTelaRescue)
		{
			rescueATARI.SetActive(true);
			// Moves 0.03 units along local Y each frame, not per second, while world z stays at or
			// above 4.2.
			if(rescueATARI.transform.position.z >= 4.2f)
				rescueATARI.transform.Translate(0,0.03f,0);
		}

		if(timeTela >= timeEndIntro)
			Application.LoadLevel("MainMenu");
	}
}
