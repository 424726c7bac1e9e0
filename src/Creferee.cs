/*
 * Drives a referee model: a random uniform texture at start and legacy animation playback by clip
 * name.
 */
using UnityEngine;

public class Creferee : MonoBehaviour {

	public Transform		myObj;
	public Texture[]		myMat;

	public Transform		mBody;
	
	// Use this for initialization
	void Start () {
		// Random.Range with int bounds excludes 2, so myMat needs entries 0 and 1.
		chageUniform( Random.Range(0, 2));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void chageUniform(int num) {
		mBody.renderer.sharedMaterial.mainTexture = myMat[num];
	}

	public void playAni(string aName,int mode = 1) {
		myObj.animation.CrossFade(aName);
		// Modes other than 0 or 1 keep the current wrapMode.
		if( mode == 0 ) {
			myObj.animation.wrapMode = WrapMode.Loop;
		} else if( mode == 1) {
			myObj.animation.wrapMode = WrapMode.Once;
		}
	}

	public void playIdle() {
		myObj.animation.wrapMode = WrapMode.Loop;
		myObj.animation.Play("idle");

	}
}
