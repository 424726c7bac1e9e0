using UnityEngine;

public class CsampleBall : MonoBehaviour {
	public Material[]		myMat;
	public Texture[]		myTexture;
	// Use this for initialization
	void Start () {
	
	}

	public void changeMat(int num) {
		transform.renderer.sharedMaterial.mainTexture = myTexture[num];
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about its local z axis at 195 degrees per second.
		transform.Rotate(0, 0, 195*Time.deltaTime);	
	}
}
