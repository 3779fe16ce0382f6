/*
 * Holds the points a shot adds when it destroys a bridge.
 */
using UnityEngine;

public class PonteBehaviour : MonoBehaviour {
	public int pts;

	void Start () {
	
	}

	void Update () {
	
	}
}
