/*
 * Forwards a click to target by sending it the method named in nameMessageMethod; a target without
 * that method is ignored.
 */
using UnityEngine;
	
public class ButtonMessageBehaviour : MonoBehaviour {

	public string nameMessageMethod;
	public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
		target.SendMessage(nameMessageMethod, SendMessageOptions.DontRequireReceiver);
	}
	
	void IsClickInDw () {
	}

}
