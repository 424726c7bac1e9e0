/*
 * Drives one baseball player, either as the batter or as a base runner, and can turn it into a
 * physics ragdoll. Update is a state machine on state. In state 0 the player walks to the plate,
 * and setRight must run first because it chooses that spot. State 2 is a timed run to a base
 * started by runBase, and on arrival the runner either goes on to the next base or calls runStop.
 * State 3 coasts after a stop and state 4 holds during a fly ball. Timing and targets are shared
 * with main: it reads flyBall, bulletObj, throwballTarget and isCatch, and reports back through
 * homeIn and playerMoveDone.
 */
using UnityEngine;
using System.Collections;

public class Cplayer : MonoBehaviour {

	public bool isRight; //우선수?
	/// <summary>
	/// Values Update acts on: 0 walking to the plate, 2 running to tarRu, 3 coasting, 4 holding on
	/// a fly ball; 1 (set by arriveHome) and -1 (set by runStop and on reaching base 3) have no
	/// per-frame work.
	/// </summary>
	public int state;
	Vector3 tPos;
	public Cmain main;
	public Transform myObj; //바라보는 정면이 다름...
	public float average;
	public Rigidbody tRigid;
	public Vector3 tPower;
	public Transform myBat;
	public Transform[] mySpines;
	public int uni_id;
	public int ufa_id;
	public Transform myBody;
	public Transform myCap;
	public bool sliding;
	public float speed;
	public Mesh[] body;
	/// <summary>
	/// startPoint, sTime, duration and tarPos are set together in runBase and read each frame in
	/// state 2.
	/// </summary>
	Vector3 startPoint;//schedule
	float sTime;
	float duration;
	Vector3 tarPos;
	public int tarRu;//target
	public bool isBack; //ru <-> home;
	public bool isBaseOver;
	public int zuID;//줏은 번호
	public bool live;
	public Transform mShadow;
	public bool homeCam;
	public Transform dust;
	

	// Use this for initialization
	void Start () {
	
	}

	//타자가 실제 나가는 플레이어
	public void initTaza()
	{
		uni_id = 0;
		ufa_id = 0;
		gameObject.layer=10;

		myObj.animation.CrossFade("walk");
		myObj.animation.wrapMode = WrapMode.Loop;

		live = true;
		myBat.tag = "bat";
		SetKinematic(true);
		isBack = false;

	}

	//나중에 필요할 수 있으니 구분하자.
	public void initZuza()
	{

		gameObject.layer=10;

		isBack = false;
		isBaseOver = false;
		live = true;
		homeCam = false;
	}

	public void shadow(bool res)
	{
		mShadow.gameObject.SetActive(res);
	}


	/// <summary>
	/// After wTime, releases every spine rigidbody's constraints and pushes it up by 1000, with an
	/// x push of 150 times tPower.x; SetKinematic(false) starts it 0.2 s after going ragdoll.
	/// </summary>
	IEnumerator unfreez(float wTime)
	{
		yield return new WaitForSeconds (wTime);
		foreach(Transform tf in mySpines)
		{
			tf.rigidbody.constraints = RigidbodyConstraints.None;
			tf.rigidbody.AddForce(new Vector3(tPower.x*150, 1000, 0));
		}

	}

	//현재 위치 베이스로 뛰게;
	public void runBase(int tNum) {
		isBaseOver = false;
		sliding = false;
		tarRu = tNum;
		tarPos = main.getRuPos (tNum);
		// Example: from 27 units away at speed 9, duration is 3 s.
		sTime = Time.time;
		// Duration is fixed at the start, so arrival is time-based: the Lerp runs from startPoint
		// to tarPos over duration, whatever the frame rate.
		duration = Vector3.Distance (transform.position, tarPos) / speed;
		// The facing set by LookAt below is also the direction runStop uses for its overshoot
		// point.
		startPoint = transform.position;

		//회전하보~~
		transform.LookAt (tarPos);
		
		myObj.animation.wrapMode = WrapMode.Loop;

		myObj.animation.Play ("run_0");
		myBat.gameObject.SetActive (false);
		state = 2;


	}

	public void setRight(bool res)
	{
		state = 0;
		isRight = res;
		if (isRight) {
			tPos = new Vector3 (2.8f, 0, 45);

		} 
		else
		{
			Vector3 tS = myObj.transform.localScale;
			tS.x*= -1;
			myObj.transform.localScale= tS;
			
			tPos = new Vector3 (-2.8f, 0, 45);
		}

	}

	public void removeColider()
	{
		Rigidbody[] Bodies = GetComponentsInChildren<Rigidbody>();

		foreach (Rigidbody rb in Bodies )
		{
			rb.Sleep();
		
		}
	}


	/// <summary>
	/// True freezes every child rigidbody so animation drives the body; false stops animation and
	/// hands the body to physics. For a non-right player it first undoes the mirror from setRight,
	/// turns 180 degrees, and returns early so afterKinematic does the physics a frame later, with
	/// tPower/10 and no unfreez.
	/// </summary>
	public void SetKinematic(bool newValue) {
		if (newValue == false) {
			myObj.animation.Stop();
			
			// (re-)position the player
			if (isRight == false) {
				Vector3 tS = myObj.transform.localScale;
				tS.x*= -1;
				myObj.transform.localScale= tS;
				myObj.transform.Rotate(new Vector3(0, 180, 0));
				StartCoroutine("afterKinematic");
				return;
			}
		}
		Rigidbody[] Bodies = GetComponentsInChildren<Rigidbody>();   
		
		foreach (Rigidbody rb in Bodies) {
			// Turn on all the bones' colliders
			rb.isKinematic = newValue; 
			
		}
		
		// The bat is moved to the player's parent so it no longer follows the bones, then
		// destroyed 3 s later.
		if (newValue == false) {
			tRigid.velocity = tPower;
			myBat.parent = transform.parent;
			Destroy(myBat.gameObject, 3);
			
			StartCoroutine("unfreez", 0.2f);
		}
	}

	IEnumerator afterKinematic()
	{
		// Waiting one frame lets the scale flip and rotation apply before the rigidbodies go live.
		yield return null;

		Rigidbody[] Bodies = GetComponentsInChildren<Rigidbody>();   
		
		foreach (Rigidbody rb in Bodies) {
			// Turn on all the bones' colliders
			rb.isKinematic = false; 
			
		}

		tRigid.velocity = tPower/10;
		myBat.parent = transform.parent;
		Destroy(myBat.gameObject, 3);
	}

	// Update is called once per frame
	void Update () {
		if (state == 0) {
			transform.Translate(Vector3.forward * 4.3f * Time.deltaTime);
			// Movement is along local forward at 4.3 units/s; the walk ends once world x drops
			// below the plate spot's x.
			if (transform.position.x < tPos.x)
			{
				arriveHome();
			}
		} 
		else if (state == 1) {
			//예비
		} 
		else if (state == 2) {


			float rDuration = Time.time-sTime;			
			
			if (rDuration < duration) {
				if(sliding==false && tarRu != 0){

					// Slides once when the throw is aimed at this runner's base and under 1.5 s
					// remain; with duration 3 that is after 1.5 s.
					if(main.throwballTarget==tarRu &&rDuration > duration-1.5f)
					{
						sliding = true;
						myObj.animation.wrapMode = WrapMode.Once;
						myObj.animation.Play("sliding");
					}
				}	

				transform.position = Vector3.Lerp(startPoint, tarPos, (Time.time-sTime)/duration);
			
				if(tarRu == 0)
				{
					if(main.flyBall){
						// On a fly ball with fewer than two outs, a runner not going back stops
						// inside the last second and waits in state 4 instead of reaching the
						// base.
						if(!isBack && rDuration > duration -1.0f && main.gConfig.outCnt<2)
						{

							state =4;
							playAni2("run_stop",1);
						}
					}
					
				}
				else if(tarRu == 3)
				{
					// Hands the camera to this runner once, within 2 s of reaching base 3.
					if(homeCam==false && live && (duration - rDuration)<2)
					{
						homeCam = true;
						main.myCam.step = 13;
						main.myCam.targetObj = transform;
						main.mSndManager.playSnd(main.mSndManager.s_wow);
					}
				}

			} else {
				if(live==false)
				{
					runStop();
					return;
				}
				isBaseOver = true;
				
				// Reaching base 3 scores via main.homeIn; runStop is skipped while sliding, so the
				// slide animation finishes.
				if(tarRu == 3)
				{

					
					state =-1;
					main.homeIn(this);					
					if(sliding==false)
						runStop();
					
					return;
				}

				//폭투 시 멈추는 코드를 넣어줌.
				if(main.wildPitch)
				{
					runStop();
					return;

				}


				// Example: at speed 9 tSec is 7 s; with trace 7 the runner advances because 7 <
				// 7.5, provided no runner with another zuID targets that base.
				float tSec = 63/speed;

				//날아가는 도중 도착하면 계속 진행/ 아니면 멈춤.
				float trace = chkTracerTime(tarRu+1);
				if((tSec < trace +  0.5f) && main.isSameTargetRu(zuID, tarRu+1) == false)
				{
					tarRu ++;
					runBase(tarRu);
				}
				else{
					
					runStop();
				}

			}
		}
		else if(state == 3){
			
			// Coasts toward the overshoot point set in runStop. Each frame covers a fraction of the
			// remaining distance, so it eases out rather than moving at constant speed.
			transform.position=Vector3.Lerp(transform.position, tarPos, 0.1f*speed*Time.deltaTime);
		}
		else if(state == 4){
			// The ball position is flattened to y = 0 so the runner turns without tilting; once
			// flyBall clears, runBase puts it back into state 2 toward the same base.
			if(main.bulletObj != null){
				Vector3 bTarget = main.bulletObj.position;
				bTarget.y = 0;
				transform.LookAt(bTarget);
				
				if(main.flyBall==false)
				{
					//npc javascript처럼 자동으로 달림.
					runBase(tarRu);
				}
			}
		}


	}


	public void runStop()
	{
		// run_stop plays once at half speed; for bases 0 and 3 the runner coasts 10 units ahead
		// along its facing.
		myObj.animation.wrapMode = WrapMode.Once;
		myObj.animation.CrossFade("run_stop",0.3f);
		myObj.animation["run_stop"].speed = 0.5f;
		

		Vector3 tarBack = transform.forward;
		//각 방향에 따른 멈출 포인트 방향벡터.
		if (tarRu == 0 || tarRu == 3)
		{
			if (isBack == false)//주자가 되돌아오는 중이면 멈추지 않는다.
			{
				tarBack.Normalize();
				tarBack *= 10;
				tarPos = transform.position + tarBack;
				state = 3;
				return;
			}
		}
		state = -1;


	}

	//tarru까지 날아가는데 걸리는 시간.(볼 줏은사람 교차판정)
	float chkTracerTime(int _tarRu)
	{
		//플레이어 : ruPos/baseSpeed  vs  bullet/ballSpeed //교차판정 함수
		//trace 가 끝나는 시간.
		float traceEndTime = 100;
		// On a catch the result is only the throw time: ball-to-base distance over baseThrowV,
		// e.g. 30 / 30 = 1 s.
		if(main.isCatch)
		{
			if(main.bulletObj != null){
				float dis = Vector3.Distance(main.getRuPos(_tarRu), main.bulletObj.position);
				
				float totalTime =dis/main.baseThrowV;
				return totalTime;
			}
			
		}
		else{
			
			if(main.bulletObj != null){
				
				//주자가 되는 경우
				float dis = Vector3.Distance(main.getRuPos(_tarRu), main.bulletObj.position);
				
				float totalTime =dis/main.baseThrowV;
				
			
				//일단 수비팀.
				for(int i=0; i<main.subiArr.Count; i++)
				{
				

					// Each fielder's time is reach the ball, throw, plus subiInterval, plus 1.0
					// when the ball's z is below the fielder's and 0.35 otherwise; e.g. 1 + 1 +
					// 0.5 + 0.35 = 2.85 s. The smallest wins, and 100 is returned when there is no
					// ball or no fielders.
					Csubi _subi = main.subiArr[i] as Csubi;
					
					float dis2 = Vector3.Distance(_subi.transform.position, main.bulletObj.position);
					
					float subiTime = dis2/main.subiPowSpeed;
									
					float subiToTarget;
					
					if(main.isCatch)
						subiToTarget = totalTime;
					else{
						//공이 나에게 오는 중이면...		subi 본인 발밑의 z좌표보다 낮으면... 
						if(main.bulletObj.position.z<_subi.transform.position.z)
						{
							subiToTarget = subiTime + totalTime + main.subiInterval + 1.0f;
						}
						else{
							subiToTarget = subiTime + totalTime + main.subiInterval + 0.35f;
						}
					}
						
					
					if(subiToTarget < traceEndTime)
					{
						traceEndTime = subiToTarget;
					}
				}	
				
				
			}
		}
		
		return traceEndTime;
	}


	public void arriveHome()
	{
		state = 1;
		// The walk overshoots by up to one frame's step, so the player is snapped exactly onto the
		// plate spot.
		transform.position= tPos;
		main.playerMoveDone();
		reayBat();
	}

	public void reayBat()
	{
		Quaternion tQua;

		if (isRight) {
			tQua = Quaternion.LookRotation (new Vector3 (0, 0, -1));
			myObj.transform.rotation = tQua;
		}
		else{
			
			
			tQua = Quaternion.LookRotation (new Vector3 (0, 0, -1));
			myObj.transform.rotation = tQua;
		}

		// A bunt stance is kept only with fewer than two strikes; otherwise main.isBunt is cleared
		// and the idle stance plays.
		if (main.isBunt && main.gConfig.strikeCnt<2) {
			myObj.animation.CrossFade ("bunt");
			myObj.animation.wrapMode = WrapMode.Loop;
		} else {
			main.isBunt =false;
			myObj.animation.Play ("idle0");
			myObj.animation.wrapMode = WrapMode.Loop;
		}

		shadow (true);
	}

	public void closeBat()
	{
		myObj.animation.CrossFade ("idle0");
		myObj.animation.wrapMode = WrapMode.Loop;
	}

	void OnCollisionEnter(Collision collision)
	{

	}
	
	public void swing()
	{
		Quaternion tQua = Quaternion.LookRotation (new Vector3 (0, 0, -1));
		myObj.transform.rotation = tQua;
		myObj.animation.CrossFade ("swing0");
		myObj.animation.wrapMode = WrapMode.Once;	

	}

	public void dead()
	{
		Quaternion tQua = Quaternion.LookRotation (new Vector3 (0, 0, -1));
		myObj.transform.rotation = tQua;
		myObj.animation.CrossFade ("dead0");
		myObj.animation.wrapMode = WrapMode.Once;	
	}

	public void deadHit()
	{

		// Without main.isFire the hit only plays an animation; with it the player becomes a
		// ragdoll thrown by a fixed (0, 100, 300) and the bat is hidden.
		if(!main.isFire){
			Quaternion tQua = Quaternion.LookRotation (new Vector3 (0, 0, -1));
			myObj.transform.rotation = tQua;
			myObj.animation.CrossFade ("dead_hit");
			myObj.animation.wrapMode = WrapMode.Once;
		}
		else{
			myObj.animation.Stop ();
			myObj.animation.enabled = false;
			tPower = new Vector3(0, 100, 300);
			myBat.gameObject.SetActive(false);
			SetKinematic(false);
		}


	}
	
	/// <summary>
	/// Goes ragdoll after wTime using whatever tPower currently holds.
	/// </summary>
	IEnumerator afterDie(float wTime)
	{
		yield return new WaitForSeconds (wTime);
		myObj.animation.Stop ();
		myObj.animation.enabled = false;
		
		SetKinematic(false);
	}

	public void playAni2(string aName, int mode)
	{
		// Any mode other than 0 or 1 keeps the current wrap mode.
		if (mode == 0) {
			myObj.animation.wrapMode = WrapMode.Loop;
		} else if (mode == 1) {
			myObj.animation.wrapMode = WrapMode.Once;
		}

		myObj.animation.CrossFade (aName);
	}


	public void playAni(string aName)
	{
		Quaternion tQua = Quaternion.LookRotation (new Vector3 (0, 0, -1));
		myObj.transform.rotation = tQua;
		myObj.animation.CrossFade (aName);
		myObj.animation.wrapMode = WrapMode.Once;
	}

	public void changeUniform2(Material _mat)
	{
		// Slot 0 of the body's materials is the uniform; the array is edited and assigned back
		// because the getter returns a copy, so editing it alone changes nothing.
		Material[] _mats = myBody.renderer.sharedMaterials;
		_mats [0] = _mat;
		myBody.renderer.sharedMaterials = _mats;

		// renderer.material gives the cap its own material instance, so only this cap's texture
		// changes.
		myCap.renderer.material.mainTexture = _mat.mainTexture;
	}

	public void changeUniform(int num)
	{
		Material[] _mats = myBody.renderer.sharedMaterials;
		_mats [0] = main.mContainer.myUniform [num];
		myBody.renderer.sharedMaterials = _mats;

		myCap.renderer.material.mainTexture = main.mContainer.myUniform[num].mainTexture;
	}

	public void changeFace2(Material _mat)
	{
		// Slot 1 of the body's materials is the face.
		Material[] _mats = myBody.renderer.sharedMaterials;
		_mats [1] = _mat;
		myBody.renderer.sharedMaterials = _mats;
	}

	public void changeFace(int num)
	{
		Material[] _mats = myBody.renderer.sharedMaterials;
		_mats [1] = main.mContainer.myFace [num];
		myBody.renderer.sharedMaterials = _mats;
	}

	public void changeBody(int num)
	{
		myBody.GetComponent<SkinnedMeshRenderer> ().sharedMesh = body [num];
	}

	public void changeBat(int num)
	{
		// This edits the shared material itself, so every renderer using it gets the new bat
		// texture.
		Material mat = myBat.renderer.sharedMaterial;

		mat.mainTexture = main.mContainer.batTxt [num];
	}
}
