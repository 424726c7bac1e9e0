using UnityEngine;
using System.Collections;

/// <summary>
/// A fielder. Wears a team's uniform: slot 0 of the body's materials, and the cap.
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

	//----- fielding in the match (Cmain): 0 waits, 1 runs to the ball, 2 has it
	public Cmain main;
	public Vector3 homePos;		//his place
	public int state;

	//Cmain sends the fielder nearest to a loose ball, and stops the others
	public void goBall(bool res){
		if(res && state == 0){
			state = 1;
			animation.wrapMode = WrapMode.Loop;
			animation.Play("run");
		}else if(!res && state == 1){
			state = 0;
			animation.Play("subi_idle_2");
		}
	}

	//at subiPowSpeed to the ball (where it comes down, Cmain.ballSpot); within 1.5 of it and under 2.5 high
	//he has it (caught, or picked up), and throws it subiInterval later
	void Update(){
		if(state != 1){
			return;
		}
		Vector3 b = main.bulletObj.position - transform.position;
		b.y = 0;
		Vector3 d = main.ballSpot() - transform.position;
		d.y = 0;
		if(b.magnitude < 1.5f && main.bulletObj.position.y < 2.5f){
			state = 2;
			animation.wrapMode = WrapMode.Once;
			animation.Play("catch");
			main.fielded(transform.position);
			StartCoroutine("throwBall", main.subiInterval);
		}else{
			transform.LookAt(transform.position + d);
			transform.position += d.normalized * Mathf.Min(d.magnitude, main.subiPowSpeed * Time.deltaTime);
		}
	}

	IEnumerator throwBall(float wTime){
		yield return new WaitForSeconds(wTime);
		animation.Play("throw");
		main.throwBall();
	}

	//back to his place, facing home, after the play
	public void back(){
		StopAllCoroutines();
		state = 0;
		transform.position = homePos;
		transform.LookAt(main.getRuPos(3));
		animation.wrapMode = WrapMode.Loop;
		animation.Play("subi_idle_2");
	}
}
