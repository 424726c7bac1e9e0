/*
 * Plays a looping "wow" animation with the second texture for 3.5 seconds. After that it freezes
 * the clip at its start and puts the first texture back.
 */
using UnityEngine;
using System.Collections;

public class Caudi : MonoBehaviour {

	public Material myMat;
	public GameObject[] audi;
	public Texture[] myTxt;
	// Use this for initialization
	void Start () {

		myMat.SetTexture("_MainTex",myTxt[0]);

		animation["wow"].time = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void startWow(){
		animation.Play("wow");
		animation["wow"].speed = 1;
		animation.wrapMode = WrapMode.Loop;
		myMat.SetTexture("_MainTex",myTxt[1]);
		// Each call starts its own timer, so the timer from an earlier call can end a later wow
		// early.
		StartCoroutine("stopWow",3.5f);
	}

	IEnumerator stopWow(float wTime){
		yield return new WaitForSeconds(wTime);
		animation["wow"].time = 0;
		// Speed 0 at time 0 holds the clip on its first frame.
		animation["wow"].speed = 0;
		animation.Play();
		myMat.SetTexture("_MainTex",myTxt[0]);

	}

	

}
