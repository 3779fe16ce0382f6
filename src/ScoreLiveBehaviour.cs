/*
 * Draws the in-game lives icon, the score and the ship, helicopter and jet kill counts, using
 * digit textures from n. Update rebuilds them from GameController every frame. Start hides all
 * digit slots and zeroes the kill counters, so the counts restart whenever this scene loads. A
 * pending liveUP plays the sound once and clears the flag.
 */
using UnityEngine;
using System;

public class ScoreLiveBehaviour : MonoBehaviour {
	public GUITexture live;
	public GUITexture[] score;
	public GUITexture[] navio;
	public GUITexture[] helicopter;
	public GUITexture[] jato;
	public GUITexture[] n;
	public string pontos;
	public string navioStr;
	public string helicopterStr;
	public string jatoStr;
	public GameObject miraSnd;
	public int pos;

	void Start () {
		for (int k = 0; k < 10; k++)
			{
				score[k].guiTexture.enabled = false;
			}
		
		for (int k = 0; k < 3; k++)
		{
			navio[k].guiTexture.enabled = false;
			helicopter[k].guiTexture.enabled = false;
			jato[k].guiTexture.enabled = false;
		}
		
		GameController.navioKills = 0;
		GameController.helicopterKills = 0;
		GameController.jatoKills = 0;
		GameController.gasKills = 0;
	}

	void Update () {
		// Lives index n directly, so life must stay within n's bounds.
		live.guiTexture.texture = n[GameController.life].guiTexture.texture;
		pontos = GameController.pontos.ToString();
		navioStr = GameController.navioKills.ToString();
		helicopterStr = GameController.helicopterKills.ToString();
		jatoStr = GameController.jatoKills.ToString();
		
		// Character k of the decimal string goes to slot Length-1-k, so slot 0 holds the units
		// digit. For example, 1250 puts 0 in slot 0 and 1 in slot 3. The slots enabled, 0 to
		// Length-1, cover the same range.
		for (int k = 0; k < pontos.Length; k++)
		{
			Int32.TryParse(pontos.Substring(k,1), out pos);	
			score[k].guiTexture.enabled = true;
			score[pontos.Length-1-k].guiTexture.texture = n[pos].guiTexture.texture;
		}
		
		for (int k = 0; k < navioStr.Length; k++)
		{
			Int32.TryParse(navioStr.Substring(k,1), out pos);	
			navio[k].guiTexture.enabled = true;
			navio[navioStr.Length-1-k].guiTexture.texture = n[pos].guiTexture.texture;
		}
		
		for (int k = 0; k < helicopterStr.Length; k++)
		{
			Int32.TryParse(helicopterStr.Substring(k,1), out pos);	
			helicopter[k].guiTexture.enabled = true;
			helicopter[helicopterStr.Length-1-k].guiTexture.texture = n[pos].guiTexture.texture;
		}
		
		for (int k = 0; k < jatoStr.Length; k++)
		{
			Int32.TryParse(jatoStr.Substring(k,1), out pos);	
			jato[k].guiTexture.enabled = true;
			jato[jatoStr.Length-1-k].guiTexture.texture = n[pos].guiTexture.texture;
		}
		

		if (GameController.liveUP)
		{
			miraSnd.audio.Play();
			GameController.liveUP = false;
		}

	}
}
