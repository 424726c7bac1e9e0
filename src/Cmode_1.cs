/*
 * Runs a scripted pitching tutorial as a Cmain mode. modeInditData fixes speed and stamina, builds
 * the fence and fills the per-pitch script table. newStart sets up the camera and catcher, then
 * calls initThrow, which shows the finger hint, page and target for the current script row.
 * ballCatch judges each pitch by its distance from the target. onStrike advances mBallCnt and
 * do_ball does not, and backCam2 clears the pitch a second later. Once the count passes the last
 * row, initThrow shows a closing popup instead of another pitch.
 */
using UnityEngine;
using System.Collections;

public class Cmode_1 : Cmain {
	
	/// <summary>
	/// This is the current script row; it rises only on a strike, so a missed pitch repeats the
	/// same step.
	/// </summary>
	public int mBallCnt;
	public	float[,] tutData;
	
	public override void modeInditData() {
		gConfig.maxSpeed = 65.0f;
		gConfig.stamina = 100;
		gConfig.maxStamina = 100;
		
		mBallCnt = 0;
		greenBoxScale 	= 1;
		
		mContainer.referee.gameObject.SetActive(false);
		isReferee = false;
		
		Transform th1 = Instantiate(mContainer.fence) as Transform;
		th1.position = new Vector3(0, -0.1f, 47.0f);
		th1.parent = transform;
		
		missionScore = new int[]{50000, 30000, SCORE_DOUBLEPLAY};
		
		float cenY = cenPos.y; 
		// Each row: target x, curve power, finger angle, finger kind (1 short swipe), target y; row index is
		// mBallCnt.
		tutData = new float[,]{
			{0, 0, 0, 0, cenY},
			{-2.0f, 0, -10, 0, cenY},
			{0, 0, 0, 1, 1},
			{0, -3, 35, 0, cenY},
			{0, 3, -35, 0, cenY},
			{0, -1.0f*gConfig.maxCurve, 55, 0, cenY},
			{0, gConfig.maxCurve, -55, 0, cenY},
			{0, 0, 0, 0, cenY},
			
		};
		
		// Zero lets touches through in onMouseDown; initThrow sets it to 1 on the fire-item row.
		fireCnt = 0;
	}
	
	public override void introUI()
	{
		newStart();		
	}
	
	public override void newStart() {
		sceneController.lightRotate(37);
		myCam.animation.Stop();
		pitcher.gameObject.SetActive(false);
		myCam.startCam();
		
		ikCatcher.gameObject.SetActive(true);
		ikCatcher.ik.enabled = true;
		
		setPaxec();
		gameUI.initUI_3();
		
		isStart = true;
		
		initThrow();
		
		mSndManager.playSnd(mSndManager.s_player);
	}
	
	
	/// <summary>
	/// After the final scripted pitch fireCnt is 1, so touch input is ignored until the fire item is used.
	/// </summary>
	public override void onMouseDown() {
		if(fireCnt == 0)
			base.onMouseDown();
	}
	
	public override void makeFire() {
		base.makeFire();
		gameUI.playFinger(true, 0, 0);
	}
	
	public override void initThrow() {
		// Rows 0 to 6 are plain guided pitches and row 7 is the fire-item pitch; any count past 7
		// ends the tutorial with a sound and popup.
		if(mBallCnt < 7) {
			int fingerKind = Mathf.FloorToInt(tutData[mBallCnt, 3]);
			gameUI.playFinger(true, tutData[mBallCnt, 2], fingerKind);
			// Pages are numbered from 1, so row 0 shows page 1.
			gameUI.tutoPage(mBallCnt + 1);
			initGreenBox();
			makeGreenBox();	
			makeFrontBall();			
		} else if (mBallCnt == 7) {
			fireCnt = 1;
			gameUI.tutoPage(8);
			gameUI.itemVisible(true);
			initGreenBox();
			makeGreenBox();	
			makeFrontBall();	
			gameUI.fireFinger();
		}
		else {
			mSndManager.playSnd(mSndManager.s_tada);
			gameUI.makePop(8);
		}
		
	}
	
	public override void shotBall(Vector2 dir, float rDis) {
		totalY 			= 0;
		totalPitch++;
		perPitch++;
		wildPitch 		= false;
		commonShot(dir, rDis);
			
		gameUI.playFinger(false, 0, 0);
		gameUI.tutoVisible(false);
	}
	
	public override void initGreenBox() {
		float pos_x 	= tutData[mBallCnt, 0];
		float pos_y 	= tutData[mBallCnt, 4];
		
		// Every tutorial target is enlarged to 1.2, which widens the strike radius used in
		// ballCatch.
		greenBoxScale = 1.2f;
		
		gConfig.oriPos = new Vector3(pos_x, pos_y, cenPos.z);
	}
	
	public override void randomBallmake() {
		// The curve comes from the script instead of chance; rows 5 and 6 use the full configured
		// maxCurve, one in each direction.
		gConfig.curvePower = tutData[mBallCnt, 1];
	}
	
	public override void onTenProc() {
		base.onTenProc();
	}
	
	public override void onStrike(bool res)	{
		
		StartCoroutine("backCam2", 1.0f);
		
		// Only a strike outside the centre ring shows "good"; a centre hit passes res as true.
		if(res == false)
			gameUI.displayResult("good");

		// Random.Range(0, 2) yields 0 or 1, picking one of two strike sounds with equal odds.
		int resW = Random.Range(0, 2);
		if(resW == 0) {
			mSndManager.playSnd(mSndManager.s_s_1_1);
		} else if (resW == 1) {
			mSndManager.playSnd(mSndManager.s_s_1_3);
		}	
		gConfig.strikeCnt++;
		mBallCnt ++;
	}
	
	public override void do_ball(bool res)	{
		gameUI.displayResult("fail");
		mSndManager.playSnd(mSndManager.s_ball);
		
		StartCoroutine("backCam2", 1.0f);
		gConfig.ballCnt++;
	}
	
	IEnumerator backCam2(float time) {
		yield return new WaitForSeconds(time);
			
		clearBall();
		if(greenBox != null) {
			Destroy(greenBox.gameObject);
		}
		
		// After the delay the ball and target are already gone; the camera is sent back only when
		// the game is not over.
		if(gConfig.isGameOver) {
			doGameOver(true);
		} else {
			myCam.backRot();
			myCam.step = 2;
		}	
		
		ikCatcher.gameObject.SetActive(true);
		aniCatcher.gameObject.SetActive(false);
	}
	
	public override void hitReferee(Vector3 cSpeed) {
		
	}
	
	public override void doGameOver(bool res) {
		sceneController.stopSound();
		
		// Stopping coroutines here keeps a pending backCam2 or clearScore from running after the
		// end panel is built.
		StopAllCoroutines();
		
		gameUI.clearResult();
		if(frontBall != null) {
			bulletArr.Remove(frontBall);
			Destroy(frontBall.gameObject);
		}
		makePannel();
	}
	
	public override void cleanScore() {
		StartCoroutine("clearScore", 0.5f);
	}
	
	IEnumerator clearScore(float time) {
		yield return new WaitForSeconds(time);
		gameUI.clearScore();
	}
	
	public override void makePannel() {
		missionArr = new int[5];
		
		// One mark per 5 strikes, e.g. 12 strikes gives 2; 30 or more would overrun the five
		// slots.
		int preVal = Mathf.FloorToInt(gConfig.strikeCnt / 5);
		for(int i = 0 ; i < preVal; i++)  {
			missionArr[i] = 1;			
		}		

		gameUI.clearResult();
		gameUI.clear();		
		pannel.makeGameOver2(2);
	}
	
	public override void ballCatch() {
		doCatch();
		
		// A pitch is a strike when its landing point lies within greenWidth times greenBoxScale of
		// the target centre, e.g. 1.2 times greenWidth in this mode.
		float tar_dis	= Vector2.Distance(new Vector2(gConfig.oriPos.x, gConfig.oriPos.y), 
		new Vector2(gConfig.tarPos.x, gConfig.tarPos.y)); 
		float gWidth	= greenWidth * greenBoxScale;
		bool isStrike = false;
		
		if(tar_dis < gWidth) {
			isStrike = true;
		}
		
		if(isStrike) {
			crfr.playAni("strike");
			
			greenBox.GetComponent<CtargetMC>().twincle();
			
			Vector3 preP = gConfig.oriPos;
			float tar_dis2 = Vector2.Distance(new Vector2(preP.x, preP.y), 
			new Vector2(gConfig.tarPos.x, gConfig.tarPos.y));
			
			float gWidth2	= greenWidth * greenBoxScale;
			bool isTen = false;
			int mScore = 1000;
			
			// Inside tenSize the pitch is a centre hit worth 10000 instead of 1000; otherwise an
			// effect is spawned at the landing point moved 0.5 back in z and destroyed after 1.5
			// seconds.
			if(tar_dis2 < tenSize) {
				isTen = true;
				mScore = 10000;
				onTenProc();			
			} else {
				tar_dis2 -= tenSize;
				gWidth2 -= tenSize;
				
				float xpos = tar_dis2 / gWidth2;
				
				Vector3 effPos = gConfig.tarPos;
				effPos.z -= 0.5f;
				
				Transform effT= Instantiate(mContainer.effect_0, effPos, Quaternion.identity) as Transform;
				effT.parent = transform;
				Destroy(effT.gameObject, 1.5f);
			}		
			onStrike(isTen);
		} else {
			Vector3 cpos = gConfig.tarPos;
			cpos.z -= 0.5f;
			
			
			ballEffect(cpos);
			do_ball(false);
		}
		
		// The fire effect and clearFire run after both strikes and balls.
		if(isFire) {
			StartCoroutine("fireEffectAni", 0.1f);
		}	
		clearFire();
	}
}
