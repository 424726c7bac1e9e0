/*
 * Rotation runs at 40 degrees per second while _rot is set; clearing it through rot snaps the
 * model back to zero rotation. Uniform uses body material slot 0 (also the cap) and face uses slot
 * 1, both taken from main.mContainer.
 */
using UnityEngine;

/// <summary>
/// Pitcher model: it loops the idle animation, can spin in place, and swaps
/// uniform and face materials.
/// </summary>
public class Cpitcher : MonoBehaviour
{
	
	public int uni_id;
	public int ufa_id;

	public Transform myBody;
	public Transform myCap;
	public Cmain main;

	public bool _rot =false;
	void Start ()
	{
		uni_id = 0;
		ufa_id = 0;
		_rot = false;
		animation.wrapMode = WrapMode.Loop;
		animation.Play("idle");
	}
	void Update(){
		if(_rot){
			transform.Rotate(0, 40f*Time.deltaTime,0);
		}
	}
	public bool rot{
		get { return _rot;}
		set { _rot = value;
			if(!_rot){
				transform.rotation = Quaternion.Euler( new Vector3(0,0,0));
			}
		}	
	}
	/// <summary>
	/// A win holds its last frame, while a loss loops.
	/// </summary>
	public void winLostAni(bool res){
		if(res){
			transform.animation.wrapMode = WrapMode.ClampForever;
			transform.animation.Play("win");
		}else{
			transform.animation.wrapMode = WrapMode.Loop;
			transform.animation.Play("lost");
		}
	}
	public void changeUniform(int num){
		// The array read from sharedMaterials is changed and then reassigned, since only
		// assignment updates the renderer.
		Material[] m = myBody.renderer.sharedMaterials;
		m[0] = main.mContainer.myUniform[num];
		myBody.renderer.sharedMaterials = m;
		myCap.renderer.sharedMaterial = main.mContainer.myUniform[num];
	}
	public void changeFace(int num){
		Material[] m = myBody.renderer.sharedMaterials;
		m[1] = main.mContainer.myFace[num];
		myBody.renderer.sharedMaterials = m;
	}
	public void changeGlove(int num){
		// Changes the shared material's texture, so every renderer using that material changes
		// too.
		main.mContainer.glove.renderer.sharedMaterial.mainTexture = main.mContainer.gloveTxt[num];
	}
}
