using UnityEngine;

/// <summary>
/// A fielder. Wears the other team's uniform: slot 0 of the body's materials, and the cap.
/// </summary>
public class Csubi : MonoBehaviour {
	//연결
	public Transform myBody;
	public Transform myCap;

	public void changeUniform2(Material _mat){
		Material[] _mats = myBody.renderer.sharedMaterials;
		_mats[0] = _mat;
		myBody.renderer.sharedMaterials = _mats;
		myCap.renderer.material.mainTexture = _mat.mainTexture;
	}
}
