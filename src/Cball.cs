using UnityEngine;
using System.Collections;

/// <summary>
/// state: 0 in flight from the pitcher, 1 caught, 2 spinning, -1 after any hit or end of play.
/// </summary>
public class Cball : MonoBehaviour {

	public int state;
	public Transform torch;
	public Transform myObj;
	public Cmain main;
	CgameData gConfig;
	float tval;
	public float accel;
	public Transform myFire;
	public Material fireMat;
	public bool isOver;
	public bool isGround;
	public bool isBound;

	public Transform myArrow;
	public float downPosZ;
	// Use this for initialization
	void Start () {
		tval = 0;

		isGround = false;
		isOver = false;
		isBound = false;

		// Default landing depth used until the first ground contact records the real one.
		downPosZ = 44;
	}

	public void setFire(bool res){
		myFire.gameObject.SetActive(res);
		if(res){
			torch.renderer.sharedMaterial = fireMat;
		}
	}

	

	void FixedUpdate () {
		if(state == 0){
			// Extra sideways acceleration is applied only while the pitch is in flight.
			rigidbody.AddForce(Vector3.right*accel);
			
			// Spin scales with curvePower, about 200 degrees per second per unit.
			myObj.Rotate(0,0,  CgameData.instance.curvePower * 200 * Time.deltaTime);
		}else if(state == 2){
			myObj.Rotate(-30,0,0);
		}
	}

	public void arrowOff(){
		
		GameObject.Destroy(myArrow.gameObject);
	}

	public void catched(){//잡는거
		torch.renderer.enabled = false;
		state = 1;
		// Removing the rigidbody stops physics; later code using rigidbody on this ball must not
		// run after a catch.
		Destroy(transform.rigidbody);
	}

	public void reSetRot(){
		myObj.rotation = Quaternion.Euler(new Vector3(0,0,0));
	}


	

	void Update () {
		
	}

	/// <summary>
	/// Halves the ball speed, then deadBall scales it by 0.3, leaving 15% of the speed.
	/// </summary>
	void hitBody(Rigidbody rig,int score){
			
			Vector3 sp = rigidbody.velocity;
			sp  *= 0.5f;
			rigidbody.velocity = sp;
			main.onDeadBall(score);
			deadBall();
	}

	//new 라인감지
	void OnTriggerEnter(Collider other){
		string tagN = other.gameObject.tag;

		// isOver makes the first line crossing decide the result; later triggers are ignored.
		if(!isOver){
			if(tagN.Equals("homerun")){
				
				state = -1;
				// Anything that touched ground or fence before the homerun line counts as a foul.
				if(isGround || isBound){
					main.hitAndCollision(2);//파울
				}else{
					main.hitAndCollision(4);//홈런
				}
				isOver = true;
			}else if(tagN.Equals("outCol")){
				if(!main.isDeadBall){
					if(!main.isCatch){
						if(isGround){
							// A ball that landed before the outCol line and sits at negative z is
							// not scored here.
							if(transform.position.z < 0){
								return;
							}
						}
						
						state = -1;
						main.hitAndCollision(0);//스트라이크
						isOver = true;
					}//if(!main.isCatch){
				}//if(!main.isDeadBall){
			}
		}
	}
	//new 라인감지 //

	IEnumerator changeCam(float wTime){
		yield return new WaitForSeconds(wTime);
		main.baseRunningCam();
	}
	
	//공이 어느곳이든 부딪혔을때
	void OnCollisionEnter(Collision collision) {
        GameObject gameObj = collision.gameObject;

		//부딪힌 오브젝트 태그를 불러옴
		string tagN = gameObj.tag;
		// The first contact during the pitch decides the body part; the score grows from leg 100
		// to head 2000.
		if(state == 0 ){

			//찾아왔단 플레그
			bool isFind = false;

			
			//머리
			if(tagN.Equals("head")){
				hitBody(gameObj.rigidbody,2000);
				
				isFind = true;
			}else if(tagN.Equals("body")){//몸
				hitBody(gameObj.rigidbody,500);
				
				isFind = true;
			}else if(tagN.Equals("arms")){//팔
				hitBody(gameObj.rigidbody,300);
				
				isFind = true;
			}else if(tagN.Equals("leg")){ //다리
				hitBody(gameObj.rigidbody,100);
				
				isFind = true;
			}else if(tagN.Equals("referee")){ //맞다가 심판머리에 부딪힘
				
				main.hitReferee(rigidbody.velocity);
				isFind = true;
			}
			
			// Any contact ends the pitch state even if the tag matched nothing.
			state = -1;

			//어쨌든 맞았으니 속도를 줄임
			if(isFind){
				Vector3 sp = rigidbody.velocity;
				sp *= 0.3f;
				rigidbody.velocity = sp;
			}
			
		}else{
			//현재 공 속도를 불러옴
			Vector3 sp = rigidbody.velocity;
			
			//땅
			if(tagN.Equals("ground")){
				//처음 맞았을 경우
				if(!isGround){
					float tarD = Vector3.Distance(main.cenPos,transform.position);
					// Only a ball landing farther than 100 units from the centre switches to the
					// running camera.
					if(tarD > 100){
						StartCoroutine("changeCam",0.5f);
					}
					isGround = true;
					downPosZ = transform.position.z;
				}
				
				
				main.flyBall = false;
				sp *= 0.99f;
				
			}else if(tagN.Equals("col")){//펜스(뒷쪽)
				//처음 맞았을 경우
				if(!isBound){
					isBound = true;
					
					sp *= 0.3f;
				  
					//방망이 떨어지는 함수
					main.onColusionWall();
					//펜스 소리
					main.mSndManager.playSnd(main.mSndManager.s_tick);
					
					//맞고 날아가는 펜스의 경우
					if(!isGround){
						isGround = true;
						
						main.flyBall = false;
						StartCoroutine("changeCam",0.5f);
					}
				}
				
			}else{//실외기 등등 기타 벽면
				sp *= 0.3f;
			}
			
			
			//새로운 스피드를 지정
			rigidbody.velocity = sp;
			state = -1;
		}
    }//void OnCollisionEnter(Collision collision) {


	//공이 사라지는 함수
	public void deadBall(){
		state = -1;
		
		//리지드헤디 속도를 불러옴
		Vector3 sp = rigidbody.velocity;
		sp *= 0.3f;
		rigidbody.velocity = sp;
		
	}
}
