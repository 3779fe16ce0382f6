/*
 * Destroys its game object once more than timeToDestroy seconds, 2 by default, have passed.
 */
using UnityEngine;

public class DestroyAfterTimeBehaviour : MonoBehaviour {
	
	private float currentTime = 0;
	public float timeToDestroy = 2;

	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		currentTime += Time.deltaTime;
		if(currentTime > timeToDestroy) {
			Destroy(gameObject);
		}
	}
}
