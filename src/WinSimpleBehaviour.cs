/*
 * Sets up an end screen. All score panels and both fita models start hidden.
 * GameController.difficult then picks the monitor texture, the background and which fita is shown,
 * and cenaAtual decides how many stage scores appear: three for scene 3, six for scene 6, and all
 * seven plus the secret background for scene 7.
 */
using UnityEngine;

public class WinSimpleBehaviour : MonoBehaviour {
	public GameObject score1;
	public GameObject score2;
	public GameObject score3;
	public GameObject score4;
	public GameObject score5;
	public GameObject score6;
	public GameObject score7;
	public GameObject fitaDeitada;
	public GameObject fitaEncaixada;
	public GameObject tvMonitor;
	public Texture matEasy;
	public Texture matNormal;
	public Texture matHard;
	public Texture matSecret;
	public Texture matDemo;
	public Texture matCores;
	public Texture matRiver;
	public Texture matRiverRaid;
	public Renderer fundo;

	void Start () {
		score1.SetActive(false);
		score2.SetActive(false);
		score3.SetActive(false);
		score4.SetActive(false);
		score5.SetActive(false);
		score6.SetActive(false);
		score7.SetActive(false);
		fitaDeitada.SetActive(false);
		fitaEncaixada.SetActive(false);
		
		// Difficulty 1 shows fitaDeitada, while 2 and 3 show fitaEncaixada. Any other value leaves
		// the monitor, the background and both models as they were.
		if(GameController.difficult == 1)
		{
			tvMonitor.renderer.materials[2].mainTexture = matCores;
			fundo.material.mainTexture = matEasy;
			fitaDeitada.SetActive(true);
		}
		
		if(GameController.difficult == 2)
		{
			tvMonitor.renderer.materials[2].mainTexture = matRiver;
			fundo.material.mainTexture = matNormal;
			fitaEncaixada.SetActive(true);
		}
		
		if(GameController.difficult == 3)
		{
			tvMonitor.renderer.materials[2].mainTexture = matRiverRaid;
			fundo.material.mainTexture = matHard;
			fitaEncaixada.SetActive(true);
		}
		
		if(GameController.cenaAtual ==3)
		{
			score1.SetActive(true);
			score2.SetActive(true);
			score3.SetActive(true);
		}
		
		if(GameController.cenaAtual == 6)
		{
			score1.SetActive(true);
			score2.SetActive(true);
			score3.SetActive(true);
			score4.SetActive(true);
			score5.SetActive(true);
			score6.SetActive(true);
			}
		
		// This runs after the difficulty blocks, so scene 7 replaces the difficulty background
		// with matSecret.
		if(GameController.cenaAtual == 7)
		{
			score1.SetActive(true);
			score2.SetActive(true);
			score3.SetActive(true);
			score4.SetActive(true);
			score5.SetActive(true);
			score6.SetActive(true);
			score7.SetActive(true);
			fundo.material.mainTexture = matSecret;
			}
	}
}
