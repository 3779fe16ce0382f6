/*
 * Holds the points a shot adds when it destroys a gas target.
 */
using UnityEngine;

public class GasBehaviour : MonoBehaviour {
	public int pts;

	void Start () {
	
	}

	void Update () {
	
	}
}
