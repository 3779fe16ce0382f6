/*
 * Shows one stage's saved score and lives on the stage-load screen, using the snapshot that
 * HUDController.ScoreLevel stored for the inspector-set stage number.
 */
using UnityEngine;
using System;

public class ScoreLoadStageBehaviour : MonoBehaviour {
	public GUITexture live;
	public GUITexture[] score;
	public GUITexture[] n;
	public string pontos;
	public int scoreStage;
	public int stage; 
	public int liveStage;
	public int pos;
	
	void Start () {
		for (int k = 0; k < 10; k++)
		{
			score[k].guiTexture.enabled = false;
		}

		// A stage outside 1 to 7 matches no case, so scoreStage and liveStage keep their inspector
		// values.
		switch (stage)
		{
		case 1:
			scoreStage = GameController.scoreLevel1;
			liveStage = GameController.liveLevel1;
			break;
		case 2:
			scoreStage = GameController.scoreLevel2;
			liveStage = GameController.liveLevel2;
			break;
		case 3:
			scoreStage = GameController.scoreLevel3;
			liveStage = GameController.liveLevel3;
			break;
		case 4:
			scoreStage = GameController.scoreLevel4;
			liveStage = GameController.liveLevel4;
			break;
		case 5:
			scoreStage = GameController.scoreLevel5;
			liveStage = GameController.liveLevel5;
			break;
		case 6:
			scoreStage = GameController.scoreLevel6;
			liveStage = GameController.liveLevel6;
			break;
		case 7:
			scoreStage = GameController.scoreLevel7;
			liveStage = GameController.liveLevel7;
			break;
		}

		live.guiTexture.texture = n[liveStage].guiTexture.texture;
		pontos = scoreStage.ToString();
		
		// Uses the same right-to-left layout as the in-game counter, with the last character in
		// score[0]. For example, 305 fills slots 0, 1 and 2 with 5, 0 and 3.
		for (int k = 0; k < pontos.Length; k++)
		{
			Int32.TryParse(pontos.Substring(k,1), out pos);	
			score[k].guiTexture.enabled = true;
			score[pontos.Length-1-k].guiTexture.texture = n[pos].guiTexture.texture;
		}
	}
}
