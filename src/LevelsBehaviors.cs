/*
 * Sets up the stage-intro screen from GameController.cenaAtual. Every stage label, scene picture
 * and score panel is hidden first, then the switch turns on only those that belong to the current
 * scene. Scenes 1 to 6 show the generic level caption, that stage's number and one score panel per
 * earlier stage. Scene 7 uses the secret caption with six panels, and scene 8 the bonus caption
 * with none.
 */
using UnityEngine;

public class LevelsBehaviors : MonoBehaviour {
	public GameObject Main;
	public Renderer L1;
	public Renderer L2;
	public Renderer L3;
	public Renderer L4;
	public Renderer L5;
	public Renderer L6;
	public Renderer Level;
	public Renderer bonusLevel;
	public Renderer secretLevel;
	public Renderer scena1;
	public Renderer scena2;
	public Renderer scena3;
	public Renderer scena4;
	public Renderer scena5;
	public Renderer scena6;
	public Renderer scena7;
	public Renderer scena8;
	public GameObject score1;
	public GameObject score2;
	public GameObject score3;
	public GameObject score4;
	public GameObject score5;
	public GameObject score6;
		
	void Start () {
		// Main is active only on scene 1; any other value turns it off.
		if(GameController.cenaAtual ==1)Main.SetActive(true);
		else Main.SetActive(false);
		L1.enabled = false;
		L2.enabled = false;
		L3.enabled = false;
		L4.enabled = false;
		L5.enabled = false;
		L6.enabled = false;
		Level.enabled = false;
		bonusLevel.enabled = false;
		secretLevel.enabled = false;
		scena1.enabled = false;
		scena2.enabled = false;
		scena3.enabled = false;
		scena4.enabled = false;
		scena5.enabled = false;
		scena6.enabled = false;
		scena7.enabled = false;
		scena8.enabled = false;
		score1.SetActive(false);
		score2.SetActive(false);
		score3.SetActive(false);
		score4.SetActive(false);
		score5.SetActive(false);
		score6.SetActive(false);

		// A cenaAtual outside 1 to 8 matches no case, so every renderer and score panel stays
		// hidden.
		switch (GameController.cenaAtual) {
		case 1: Level.enabled = true;
			L1.enabled = true;
			scena1.enabled = true;
			break;
		case 2: Level.enabled = true;
			L2.enabled = true;
			scena2.enabled = true; 
			score1.SetActive(true);
			break;
		case 3: Level.enabled = true;
			L3.enabled = true;
			scena3.enabled = true; 
			score1.SetActive(true);
			score2.SetActive(true);
			break;
		// Example: scene 4 shows score1 to score3, one fewer panel than the scene number.
		case 4: Level.enabled = true;
			L4.enabled = true;
			scena4.enabled = true; 
			score1.SetActive(true);
			score2.SetActive(true);
			score3.SetActive(true);
			break;
		case 5: Level.enabled = true;
			L5.enabled = true;
			scena5.enabled = true; 
			score1.SetActive(true);
			score2.SetActive(true);
			score3.SetActive(true);
			score4.SetActive(true);
			break;
		case 6: 
			Level.enabled = true;
			L6.enabled = true;
			scena6.enabled = true; 
			score1.SetActive(true);
			score2.SetActive(true);
			score3.SetActive(true);
			score4.SetActive(true);
			score5.SetActive(true);
			break;
		case 7: 
			scena7.enabled = true; 
			secretLevel.enabled = true;
			score1.SetActive(true);
			score2.SetActive(true);
			score3.SetActive(true);
			score4.SetActive(true);
			score5.SetActive(true);
			score6.SetActive(true);
			break;
		case 8: 
			scena8.enabled = true; 
			bonusLevel.enabled = true;
			break;
		}
	}

	void Update () {

	}
}
