/*
 * Component holding a single inspector-set points value and no behaviour.
 */
using UnityEngine;

public class PecasBehaviour : MonoBehaviour {
	public int pts;

	void Start () {
	
	}

	void Update () {
	
	}
}
