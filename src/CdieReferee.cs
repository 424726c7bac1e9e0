/*
 * Launches the referee's head at twice the given velocity.
 */
using UnityEngine;

public class CdieReferee : MonoBehaviour {

	public Transform myHead;
	// Use this for initialization
	void Start () {
	
	}

	public void hitHead(Vector3 hSpeed){
		myHead.rigidbody.velocity = hSpeed*2;
	}
}
