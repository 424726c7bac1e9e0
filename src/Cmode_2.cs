/*
 * Runs a challenge mode: the player has three misses to throw as many strikes as possible at a
 * target that shrinks and moves. Each initThrow places a new target through initGreenBox, whose
 * position range and scale depend on mBallCnt, the strike count. do_ball spends one of rBallCnt,
 * and the next initThrow ends the game once none are left. At game over, coroutines stop, strikes
 * become up to five marks and the end panel is shown. tropiEnd keeps the best totalPoint.
 */
using UnityEngine;
using System.Collections;

public class Cmode_2 : Cmain {
	
	public int rBallCnt;
	public int mBallCnt;
	public int remainBall;
	
	public override void modeInditData() {
		// Each upSpeed level adds 5 to the base of 65, e.g. level 2 gives 75.
		gConfig.maxSpeed = 65.0f + 5 * gConfig.upSpeed;
		gConfig.stamina = 100;
		gConfig.maxStamina = 100;
		
		endTime = 1;
		mBallCnt = 0;
		rBallCnt = 3;
		greenBoxScale 	= 1;
		
		mContainer.referee.gameObject.SetActive(false);
		isReferee = false;
		
		Transform th1 = Instantiate(mContainer.fence) as Transform;
		th1.position = new Vector3(0, -0.1f, 47.0f);
		th1.parent = transform;
		
		missionScore = new int[]{50000, 30000, SCORE_DOUBLEPLAY};
		remainBall = 10;		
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
		gameUI.initUI_2();
		gameUI.dspballCnt(rBallCnt);
		
		isStart = true;
		
		gConfig.strikeCnt = 0;
		gConfig.ballCnt = 0;
		
		initThrow();
		
		mSndManager.playSnd(mSndManager.s_player);
	}

	public override void onCancel() {
		// The first back press pauses time and shows a popup; a second press while paused leaves
		// for the main screen and restores time.
		if(Time.timeScale == 0) {
			gotoMain();
			Time.timeScale = 1;
		} else {
			Time.timeScale = 0;
			gameUI.makePop(1);
		}
	}
	
	public override void initThrow() {
		if(rBallCnt < 1)  {
			doGameOver(true);
		} else {
			isFire = false;
			// When fireCnt passes 2 it is reset and this pitch becomes a fire pitch, which
			// randomBallmake gives no curve.
			if(fireCnt > 2) {
				fireCnt = 0;
				isFire = true;				
			}
			initGreenBox();
			makeGreenBox();	
			makeFrontBall();			
		}
		
	}
	
	public override void makeGreenBox() {
		base.makeGreenBox();
		
		// After 19 strikes the target box is hidden, so the player aims without it.
		if(mBallCnt > 18) {
			greenBox.gameObject.SetActive(false);
		}
	}

	public override void makeFrontBall() {
		base.makeFrontBall();
		
		// After 26 strikes an arrow hint is shown with each ball.
		if(mBallCnt > 25) {
			gameUI.displayArrow(true);
		}
	}
	
	
	public override void shotBall(Vector2 dir, float rDis) {
		totalY 			= 0;
		totalPitch++;
		perPitch++;
		wildPitch 		= false;
		commonShot(dir, rDis);
	}
	
	public override void randomBallmake() {
		// The curve size is a whole number from 0 to 5; targets left of centre (x < 0) get the
		// opposite sign, e.g. 3 becomes -3.
		float prePower 	= 1 * Random.Range(0, 6);				
		if(Mathf.Abs(prePower)<0.5f) {
			prePower = 0;
		}
		gConfig.curvePower = prePower;
		
		if(gConfig.oriPos.x < 0) {
			gConfig.curvePower *= -1;
		}
		if(isFire)
			gConfig.curvePower = 0;
	}
	
	public override void initGreenBox() {
		float pos_x 	= 0.0f;
		float pos_y		= cenPos.y;
		
		// For the first 4 strikes the target is centred at cenPos.y. Up to 7 strikes x spans ±1.5,
		// after that ±2.5, and past the first four the height ranges from 1.0 to 2.8.
		if(mBallCnt < 4) {
			pos_x 	= 0;			
		}
		else {
			if(mBallCnt < 8)
				pos_x	= Random.Range(-1.5f, 1.5f);
			else 
				pos_x	= Random.Range(-2.5f, 2.5f);
			pos_y = Random.Range(1.0f, 2.8f);
		}
		
		// The target shrinks by 0.02 per strike and reaches the 0.5 floor at 25 strikes, e.g. 10
		// strikes gives 0.8.
		greenBoxScale = 1 - 0.02f * mBallCnt;
		if(greenBoxScale<0.5f)
			greenBoxScale = 0.5f;
		
		gConfig.oriPos = new Vector3(pos_x, pos_y, cenPos.z);
	}
	
	public override void onTenProc() {
		base.onTenProc();
	}
	
	public override void onStrike(bool res)	{
		
		StartCoroutine("backCam2", 1.0f);
		
		if(res == false)
			gameUI.displayResult("good");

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
		// Each miss costs one remaining ball and breaks the combo; at 0 the game ends on the next
		// initThrow.
		rBallCnt--;
		gameUI.dspballCnt(rBallCnt);
		mSndManager.playSnd(mSndManager.s_ball);
		comboFail();

		StartCoroutine("backCam2", 1.0f);
		
		gConfig.ballCnt++;
		gameUI.displayResult("fail");
	}
	
	IEnumerator backCam2(float time) {
		yield return new WaitForSeconds(time);
			
		clearBall();
		if(greenBox != null) {
			Destroy(greenBox.gameObject);
		}
		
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
		
		StopAllCoroutines();
		mSndManager.playSnd(mSndManager.s_gameOver);
		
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
		
		// There is one mark per 5 strikes, capped at the five slots, e.g. 27 strikes gives 5.
		int preVal = Mathf.FloorToInt(gConfig.strikeCnt / 5);
		if(preVal > 5)
			preVal = 5;
		
		for(int i = 0 ; i < preVal; i++)  {
			missionArr[i] = 1;			
		}		

		gameUI.clearResult();
		gameUI.clear();		
		pannel.makeGameOver2(2);
	}
	
	public override void tropiEnd() {
		// Only a strictly higher totalPoint replaces the stored best and shows the high-score
		// notice.
		if(gConfig.totalPoint > gConfig.trHighScore) {
			gConfig.trHighScore = gConfig.totalPoint;
			pannel.showHigh();
		}		
	}
}
