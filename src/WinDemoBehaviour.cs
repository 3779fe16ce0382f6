/*
 * Activates the first three score panels and hides the fourth when the scene starts.
 */
using UnityEngine;

public class WinDemoBehaviour : MonoBehaviour {
	public GameObject score1;
	public GameObject score2;
	public GameObject score3;
	public GameObject score4;

	void Start () {
		score1.SetActive(true);
		score2.SetActive(true);
		score3.SetActive(true);
		score4.SetActive(false);
	}
}
