using UnityEngine;

/// <summary>
/// The main camera. Fixed views for pitching and the mini game; step drives the moves:
/// 0 idle, 2 back to the pitching view then the next pitch (main.initThrow), 13 follow targetObj home.
/// The title view is the animation "tCam01".
/// </summary>
public class cameraLook : MonoBehaviour {
	public int step;
	public Transform targetObj;
	//the game now playing, set by Cmain
	public Cmain main;
	//연결
	public Transform pf_colorPaper;

	Vector3 pitchPos = new Vector3(0, 2.5f, -6);
	Quaternion pitchRot = Quaternion.Euler(new Vector3(5, 0, 0));
	Vector3 homePos = new Vector3(8, 3, 54);
	Vector3 miniPos = new Vector3(0, 3, 55);
	Quaternion miniRot = Quaternion.Euler(new Vector3(8, 180, 0));
	//in front of the menu batter (Cmini.menuPlayer: at (3.2,0,45), turned 287), him on the left of the stakes
	Vector3 menuPos = new Vector3(-1.1f, 1.6f, 46.3f);
	Vector3 menuLook = new Vector3(2.8f, 1, 43.6f);

	void Start(){
		step = 0;
		animation.Play("tCam01");
	}

	void Update(){
		if(step == 2){
			transform.position = Vector3.Lerp(transform.position, pitchPos, 6*Time.deltaTime);
			if(Vector3.Distance(transform.position, pitchPos) < 0.05f){
				startCam();
				main.initThrow();
			}
		}
		else if(step == 13){
			if(targetObj == null){
				step = 0;
				return;
			}
			transform.position = Vector3.Lerp(transform.position, homePos, 3*Time.deltaTime);
			transform.LookAt(targetObj.position);
		}
	}

	//the pitching view, at once
	public void startCam(){
		step = 0;
		transform.position = pitchPos;
		transform.rotation = pitchRot;
	}

	public void backRot(){
		transform.rotation = pitchRot;
	}

	//behind the batter, the slot game
	public void setMiniCam(){
		step = 0;
		transform.position = miniPos;
		transform.rotation = miniRot;
	}

	//the batter in the mini game menu
	public void setMiniMenu(){
		step = 0;
		transform.position = menuPos;
		transform.LookAt(menuLook);
	}

	//confetti in front of the camera for a few seconds
	public void showColorPaper(){
		Transform cp = (Transform)Instantiate(pf_colorPaper, transform.position + transform.forward*5, transform.rotation);
		Destroy(cp.gameObject, 3f);
	}
}
