using UnityEngine;

/// <summary>
/// Fielder that runs to the ball, then carries it toward the infield before returning to wait.
/// </summary>
public class Ccatcher : MonoBehaviour {
	//연결 
	public Transform myBody;

	//연결
	public Cmain main;

	//0 대기
	//1 뛴다
	//2 뒤로감
	public int step;

	//타겟 포지션
	public Vector3 tarPos;
	// Use this for initialization
	void Start () {
		step = 0;
	}

	public void changeUniform(int num){
		Material[] mat = myBody.renderer.sharedMaterials;
		mat[0] = main.mContainer.myUniform[num];
		myBody.renderer.sharedMaterials = mat;
	}
	
	public void changeFace(int num){
		Material[] mat = myBody.renderer.sharedMaterials;
		mat[1] = main.mContainer.myFace[num];
		myBody.renderer.sharedMaterials = mat;
	}
	
	// Update is called once per frame
	void Update () {
		//공을 잡은 후 목표 지점에 도달시	
		if(step == 1){
			// Heights are flattened so the fielder moves and turns only on the ground plane.
			Vector3 bulPos = main.bulletObj.position;
			bulPos.y = 0;

			transform.LookAt(bulPos);

			Vector3 dVec = bulPos - transform.position;
			dVec.y = 0;
			float dis = dVec.magnitude;
			
			// Within 2 units the ball counts as reached.
			if(dis < 2){

				float disL  = Vector3.Distance(transform.position,main.getRuPos(3));
				// Only near base point 3 does it carry the ball onward; otherwise it stops and
				// faces that point.
				if(disL < 10){
					//내야 패스 할 자리

					float ppX = 0;
					if(transform.position.x < 0){
						ppX = -30;
					}else{
						ppX = 30;
					}

					// Beyond z 44 the target is moved to z 55; 30 units sideways toward the
					// ball's side.
					if(transform.position.z > 44){
						//센터필드에서 잡은경우
						tarPos = new Vector3(transform.position.x + ppX,0,55);
					}else{
						//내야로 왔다면
						tarPos = new Vector3(transform.position.x + ppX,0,transform.position.z);
					}
					step = 2;
					//잡은공 없에기
					main.bulletObj.gameObject.SetActive(false);

					animation.wrapMode = WrapMode.Loop;
					animation.Play("run");
				}else{

					animation.wrapMode = WrapMode.Once;
					animation.Play("wait");
					step = 0;
					transform.LookAt(main.getRuPos(3));
				}		
			}else{
				dVec.Normalize();
				transform.position += dVec * 5 * Time.deltaTime;
			}
		}else if(step == 2){//내야로 공을 던지기 위해 가는 구간

			transform.LookAt(tarPos);
			Vector3 dVec = tarPos - transform.position;
			dVec.y = 0;
			float dis = dVec.magnitude;
			
			// Stop radius of 3 is looser than the 2 used for the ball.
			if(dis < 3){
				animation.wrapMode = WrapMode.Once;
				animation.Play("wait");
				step = 0;
				transform.LookAt(main.getRuPos(3));
			}else{
				dVec.Normalize();
				transform.position += dVec * 5 * Time.deltaTime;
			}


		}

		
		
	}
}
