using UnityEngine;
using System.Collections;

/// <summary>
/// The game scene (pf_gameScene): its parts, the touch input and the pitch, shared by Cmode_1..Cmode_4.
/// The base versions of the virtuals are the closer/starter match; the modes override them.
/// A pitch: a swipe up from the ball (longer is faster and higher, its angle aims left or right)
/// → shotBall → commonShot → the ball flies on the physics from ballPos, curved by curvePower
/// → where it crosses the plate (z of cenPos) is gConfig.tarPos → ballCatch.
/// </summary>
public class Cmain : MonoBehaviour {

	public const int SCORE_DOUBLEPLAY = 20000;

	//parts, found in Start
	public CgameData gConfig;
	public Ccontainer mContainer;
	public CsceneController sceneController;
	public CgameUIView gameUI;
	public CpanelView pannel;
	public CsndManager mSndManager;
	public cameraLook myCam;
	public Transform pitcher;
	public Cpitcher myPitcher;
	public CikCatcher ikCatcher;
	public Transform aniCatcher;
	public Creferee crfr;
	public Cmap myMap;
	public Cmini myMini;
	public Cmission mission;

	//the pitch
	public Vector3 cenPos = new Vector3(0, 1.9f, 45);	//the middle of the strike zone; z is the plate
	public Vector3 ballPos = new Vector3(0, 2.0f, -3.5f);	//the ball in front of the pitching camera
	public float greenWidth = 0.7f;		//the target's radius at greenBoxScale 1
	public float tenSize = 0.2f;		//the ten ring's radius
	public float greenBoxScale = 1;
	public ArrayList bulletArr = new ArrayList();
	public Transform frontBall;		//the ball waiting for the swipe
	public Transform bulletObj;		//the ball in play
	public Transform greenBox;		//the target
	public bool isStart;
	public bool isReferee = true;
	public bool isFire;
	public int fireCnt;
	public int comboCnt;
	public float totalY;
	public int totalPitch;
	public int perPitch;
	public bool wildPitch;
	public float endTime;
	bool isTouch;
	Vector2 touchPos;

	//the match
	public int[] missionScore;
	public int[] missionArr = new int[5];
	public int attPoint;
	public int[,] scores = new int[11, 2];
	public int addScore_res;
	public ArrayList subiArr = new ArrayList();
	public float baseThrowV = 40;
	public float subiPowSpeed = 8;
	public float subiInterval = 0.5f;
	public int throwballTarget = -1;
	public bool flyBall;
	public bool isCatch;
	public bool isDeadBall;
	public bool isBunt;
	public int kkk;
	public int hitNum;
	public int curEnemyUniform;
	public int curFace;
	public int curGoldBall;
	public int curSel;
	public int mainStats;		//100 while our attack runs in the slot game
	//bases 0 first, 1 second, 2 third, 3 home (63 apart)
	Vector3[] ruPos = new Vector3[]{new Vector3(-44.5f, 0, 0.5f), new Vector3(0, 0, -44), new Vector3(44.5f, 0, 0.5f), new Vector3(0, 0, 45)};

	public void Start() {
		gConfig = CgameData.instance;
		mContainer = GetComponent<Ccontainer>();
		gameUI = GetComponent<CgameUIView>();
		pannel = GetComponent<CpanelView>();
		sceneController = FindObjectOfType<CsceneController>();
		myCam = Camera.main.GetComponent<cameraLook>();
		myCam.main = this;

		GameObject tSound = (GameObject)Instantiate(Resources.Load("sndManager"));
		tSound.transform.parent = transform;
		mSndManager = tSound.GetComponent<CsndManager>();
		mSndManager.init();

		myPitcher = GetComponentsInChildren<Cpitcher>()[0];
		myPitcher.main = this;
		pitcher = myPitcher.transform;
		ikCatcher = mContainer.ikCatcher.GetComponent<CikCatcher>();
		aniCatcher = mContainer.aniCatcher;
		crfr = mContainer.referee.GetComponent<Creferee>();
		mission = new Cmission(this);

		gameUI.main = this;
		gameUI.mScenenCnr = sceneController;
		gameUI.initGameUI();
		pannel.main = this;

		startGame();
	}

	public virtual void startGame() {
		modeInditData();
		introUI();
	}

	public virtual void modeInditData() {
		gConfig.maxSpeed = 65.0f + 5 * gConfig.upSpeed;
		gConfig.stamina = 100;
		gConfig.maxStamina = 100;
		greenBoxScale = 1;
		isReferee = true;
		missionScore = new int[]{50000, 30000, SCORE_DOUBLEPLAY};
	}

	/// <summary>
	/// The closer/starter intro: the pitcher in the player's look, the info screen with the season's stats,
	/// the standings of the player's league, and once the tutorial is done the rate popup (11) after rateCnt plays.
	/// </summary>
	public virtual void introUI() {
		myPitcher.changeUniform(gConfig.curUniform);
		myPitcher.changeFace(gConfig.curFace);
		myPitcher.changeGlove(gConfig.curGlove);
		gameUI.introUI();
		gameUI.displayStats(gConfig.myStats[gConfig.gameMode == 5 ? 1 : 0]);
		int myID = gConfig.curUniform;
		ArrayList rank = leagueRank(myID / 8);
		gameUI.displayRank(myID / 8, myID % 8, myID < 8 ? "NATIONAL LEAGUE" : "AMERICAN LEAGUE",
			gConfig.gameResult[0] + gConfig.gameResult[1], gConfig.seasonGame, false);
		gameUI.dspRankList(rank, myID);
		gameUI.dspUpStats();
		if(gConfig.isTutorial == 1 && gConfig.isRate == 0 && gConfig.playCnt >= rateCnt)
			gameUI.makePop(11);
	}

	public int rateCnt = 5;

	//the teams of a league (0 national, 1 american), most wins over losses first
	public ArrayList leagueRank(int league) {
		ArrayList rank = new ArrayList();
		foreach(myObj t in gConfig.teams) {
			if(t.id / 8 != league)
				continue;
			int k = 0;
			while(k < rank.Count && ((myObj)rank[k]).win - ((myObj)rank[k]).lost >= t.win - t.lost)
				k++;
			rank.Insert(k, t);
		}
		return rank;
	}

	public virtual void newStart() {
		sceneController.lightRotate(37);
		myCam.animation.Stop();
		myCam.startCam();
		ikCatcher.gameObject.SetActive(true);
		ikCatcher.ik.enabled = true;
		setPaxec();
		gameUI.initUI();
		isStart = true;
		initThrow();
	}

	/// <summary>
	/// A new round of pitching: score, counts, combo and the fire ball start again.
	/// </summary>
	public void setPaxec() {
		gConfig.totalPoint = 0;
		gConfig.isGameOver = false;
		totalPitch = 0;
		perPitch = 0;
		comboCnt = 0;
		isFire = false;
		bulletArr = new ArrayList();
	}

	//----- touch: a swipe up from anywhere; too short (under 8% of the screen height) is no pitch
	public void Update() {
		if(!isStart || Time.timeScale == 0)
			return;
		if(Input.GetMouseButtonDown(0))
			onMouseDown();
		if(isTouch && Input.GetMouseButtonUp(0)) {
			isTouch = false;
			Vector2 sw = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - touchPos;
			if(frontBall != null && sw.y > 0 && sw.magnitude > Screen.height * 0.08f)
				shotBall(sw.normalized, sw.magnitude);
		}
	}

	public virtual void onMouseDown() {
		if(frontBall == null)
			return;
		isTouch = true;
		touchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
	}

	public virtual void shotBall(Vector2 dir, float rDis) {
		totalY = 0;
		totalPitch++;
		perPitch++;
		wildPitch = false;
		commonShot(dir, rDis);
	}

	/// <summary>
	/// Half the screen height is a full swipe: speed from 60% to 100% of maxSpeed (mph, flown as
	/// units a second), and the aim at the plate from y 0 to 3.6. Each degree the swipe leans from
	/// straight up aims 0.2 to that side. A curvePower of 1 moves the ball 2.25 sideways by the plate,
	/// whatever the speed. The drop by gravity is allowed for, so without curve it lands on the aim.
	/// </summary>
	public void commonShot(Vector2 dir, float rDis) {
		Transform tb = frontBall;
		frontBall = null;
		bulletObj = tb;
		Cball cb = tb.GetComponent<Cball>();
		cb.arrowOff();
		gameUI.displayArrow(false);

		float pow = Mathf.Clamp01(rDis / (Screen.height * 0.5f));
		float mph = gConfig.maxSpeed * (0.6f + 0.4f * pow);
		float deg = (float)System.Math.Atan2(dir.x, dir.y) * 180 / Mathf.PI;
		Vector3 aim = new Vector3(cenPos.x + 0.2f * deg, 3.6f * pow, cenPos.z);
		Vector3 sPos = tb.position;
		float fTime = (aim.z - sPos.z) / mph;
		// the physics steps 0.02 s: a constant push a moves a*t*(t+0.02)/2 in time t
		float fT2 = fTime * (fTime + 0.02f);
		Vector3 vel = (aim - sPos) / fTime;
		vel.y += 0.5f * 9.81f * fT2 / fTime;
		cb.accel = 2 * 2.25f * gConfig.curvePower / fT2;

		tb.rigidbody.isKinematic = false;
		tb.rigidbody.velocity = vel;
		cb.state = 0;
		gameUI.displayMPH(mph);
		mSndManager.playSnd(mSndManager.s_throw);
	}

	//----- the plate: a pitch in flight that crosses it in this step is caught where it crossed
	public void FixedUpdate() {
		if(bulletObj == null)
			return;
		Cball cb = bulletObj.GetComponent<Cball>();
		if(cb.state != 0)
			return;
		Vector3 p = bulletObj.position;
		Vector3 v = bulletObj.rigidbody.velocity;
		if(p.z + v.z * 0.02f < cenPos.z)
			return;
		gConfig.tarPos = p + v * ((cenPos.z - p.z) / v.z);
		bulletObj.rigidbody.velocity = Vector3.zero;
		bulletObj.rigidbody.isKinematic = true;
		bulletObj.position = gConfig.tarPos;
		ballCatch();
	}

	public virtual void initThrow() {
		initGreenBox();
		makeGreenBox();
		makeFrontBall();
	}

	public virtual void initGreenBox() {
		greenBoxScale = 1;
		gConfig.oriPos = new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(1.0f, 2.8f), cenPos.z);
	}

	public virtual void randomBallmake() {
		gConfig.curvePower = Random.Range(-gConfig.maxCurve, gConfig.maxCurve);
		if(isFire)
			gConfig.curvePower = 0;
	}

	public virtual void makeGreenBox() {
		greenBox = Instantiate(mContainer.greenBox_pf, gConfig.oriPos, Quaternion.identity) as Transform;
		greenBox.parent = transform;
		greenBox.GetComponent<CtargetMC>().makeGreen(greenBoxScale);
	}

	/// <summary>
	/// The ball waits in front of the camera, still and spinning (state 2); its arrow shows the curve.
	/// </summary>
	public virtual void makeFrontBall() {
		randomBallmake();
		frontBall = Instantiate(mContainer.myBall, ballPos, Quaternion.identity) as Transform;
		frontBall.parent = transform;
		frontBall.rigidbody.isKinematic = true;
		Cball cb = frontBall.GetComponent<Cball>();
		cb.main = this;
		cb.state = 2;
		cb.setFire(isFire);
		bulletArr.Add(frontBall);
	}

	public void doCatch() {
		bulletObj.GetComponent<Cball>().catched();
		ikCatcher.gameObject.SetActive(false);
		aniCatcher.gameObject.SetActive(true);
		aniCatcher.animation.wrapMode = WrapMode.Once;
		aniCatcher.animation.Play("catch");
		mSndManager.playSnd(mSndManager.s_catch);
	}

	/// <summary>
	/// Strike inside the target (greenWidth × greenBoxScale from gConfig.oriPos): 1000 points, 10000 in
	/// the ten ring, which also counts toward the fire ball (fireCnt); strikes in a row are the combo.
	/// </summary>
	public virtual void ballCatch() {
		doCatch();

		float tar_dis = Vector2.Distance(new Vector2(gConfig.oriPos.x, gConfig.oriPos.y),
		new Vector2(gConfig.tarPos.x, gConfig.tarPos.y));

		if(tar_dis < greenWidth * greenBoxScale) {
			crfr.playAni("strike", 1);
			greenBox.GetComponent<CtargetMC>().twincle();
			comboCnt++;
			gameUI.dspCombo(comboCnt);

			bool isTen = false;
			int mScore = 1000;
			if(tar_dis < tenSize) {
				isTen = true;
				mScore = 10000;
				fireCnt++;
				onTenProc();
			} else {
				Vector3 effPos = gConfig.tarPos;
				effPos.z -= 0.5f;
				Transform effT = Instantiate(mContainer.effect_0, effPos, Quaternion.identity) as Transform;
				effT.parent = transform;
				Destroy(effT.gameObject, 1.5f);
			}
			gConfig.totalPoint += mScore;
			gameUI.displayScore(mScore, new Vector2(Screen.width / 2f, Screen.height * 0.4f));
			onStrike(isTen);
		} else {
			Vector3 cpos = gConfig.tarPos;
			cpos.z -= 0.5f;
			ballEffect(cpos);
			do_ball(false);
		}

		if(isFire) {
			StartCoroutine("fireEffectAni", 0.1f);
		}
		clearFire();
	}

	public virtual void onTenProc() {
		mission.m_exellent++;
		gameUI.displayResult("perfect");
		mSndManager.playSnd(mSndManager.s_ring);
		Transform effT = Instantiate(mContainer.effect_s, gConfig.tarPos, Quaternion.identity) as Transform;
		effT.parent = transform;
		Destroy(effT.gameObject, 1.5f);
	}

	public virtual void onStrike(bool res) {
		StartCoroutine("backCam", 1.0f);
		if(res == false)
			gameUI.displayResult("good");
		mSndManager.playSnd(mSndManager.s_s_1_1);
		gConfig.strikeCnt++;
	}

	public virtual void do_ball(bool res) {
		gameUI.displayResult("fail");
		mSndManager.playSnd(mSndManager.s_ball);
		comboFail();
		StartCoroutine("backCam", 1.0f);
		gConfig.ballCnt++;
	}

	public void ballEffect(Vector3 pos) {
		Transform effT = Instantiate(mContainer.effect_1, pos, Quaternion.identity) as Transform;
		effT.parent = transform;
		Destroy(effT.gameObject, 1.5f);
	}

	public void comboFail() {
		comboCnt = 0;
		gameUI.dspCombo(0);
	}

	/// <summary>
	/// Shows the result for a while, then the camera comes back (cameraLook step 2), which calls initThrow.
	/// </summary>
	public IEnumerator backCam(float time) {
		yield return new WaitForSeconds(time);
		clearBall();
		if(greenBox != null)
			Destroy(greenBox.gameObject);
		if(gConfig.isGameOver) {
			doGameOver(true);
		} else {
			myCam.backRot();
			myCam.step = 2;
		}
		ikCatcher.gameObject.SetActive(true);
		aniCatcher.gameObject.SetActive(false);
	}

	public void clearBall() {
		foreach(Transform tb in bulletArr) {
			if(tb != null)
				Destroy(tb.gameObject);
		}
		bulletArr.Clear();
		bulletObj = null;
	}

	//----- the fire ball item (fireCnt of them): a straight ball that bursts at the catch
	public virtual void makeFire() {
		if(fireCnt > 0 && !isFire && frontBall != null) {
			fireCnt--;
			isFire = true;
			gConfig.curvePower = 0;
			frontBall.GetComponent<Cball>().setFire(true);
			gameUI.itemVisible(false);
			mSndManager.playSnd(mSndManager.s_fire);
		}
	}

	public void clearFire() {
		isFire = false;
	}

	public IEnumerator fireEffectAni(float time) {
		yield return new WaitForSeconds(time);
		Transform effT = Instantiate(mContainer.effect_2, gConfig.tarPos, Quaternion.identity) as Transform;
		effT.parent = transform;
		Destroy(effT.gameObject, 1.5f);
		mSndManager.playSnd(mSndManager.s_explo);
	}

	//----- the end
	public virtual void doGameOver(bool res) {
		sceneController.stopSound();
		StopAllCoroutines();
		gameUI.clearResult();
		makePannel();
	}

	public virtual void makePannel() {
		missionArr = new int[5];
		gameUI.clearResult();
		gameUI.clear();
		pannel.makeGameOver(1);
	}

	public virtual void cleanScore() {
		gameUI.clearScore();
	}

	public virtual void tropiEnd() {
		if(gConfig.totalPoint > gConfig.highPoint) {
			gConfig.highPoint = gConfig.totalPoint;
			pannel.showHigh();
		}
	}

	public void gotoMain() {
		//from the intro (its back): its badge and any popup go too
		if(!isStart) {
			gameUI.stage.removeChild(gameUI.stage.getChildByName<pumpkin.display.MovieClip>("mark"));
			gameUI.mPop.clear();
		}
		sceneController.gotoTitle();
	}

	public void replay() {
		sceneController.replay();
	}

	/// <summary>
	/// The back key: in play the first press pauses with popup 1, a second one leaves; on the intro it
	/// is the back button.
	/// </summary>
	public virtual void onCancel() {
		if(Time.timeScale == 0) {
			gotoMain();
			Time.timeScale = 1;
		} else if(isStart) {
			Time.timeScale = 0;
			gameUI.makePop(1);
		} else {
			gameUI.backBtPress();
		}
	}

	//the one stage outlives the scene: the game's screen and popup go with it
	void OnDestroy() {
		if(isStart) {
			gameUI.mPop.clear();
			gameUI.removeMission();	//the pause popup's banner (mode 4)
			gameUI.clearResult();
			if(gameUI.enabled)
				gameUI.clear();
		}
	}

	public virtual void hitReferee(Vector3 cSpeed) {
		Transform dr = Instantiate(mContainer.pfReferee, mContainer.referee.position, mContainer.referee.rotation) as Transform;
		dr.parent = transform;
		dr.GetComponent<CdieReferee>().hitHead(cSpeed);
		mContainer.referee.gameObject.SetActive(false);
	}

	//----- team select
	public void teamUI() {
		gameUI.teamUI();
	}

	public void clearMap() {
		if(myMap != null)
			Destroy(myMap.gameObject);
	}

	public void teamSelectOK() {
		sceneController.teamSelect();
	}

	public void leftRight(int num) {
		if(myMap != null) {
			gConfig.curUniform = (gConfig.curUniform + num + 16) % 16;
			gameUI.changeTeam(gConfig.curUniform);
			myPitcher.changeUniform(gConfig.curUniform);
		} else {
			//the locker's characters: the pitcher shows the face
			curFace = (curFace + num + gConfig.item_face.Length) % gConfig.item_face.Length;
			myPitcher.changeFace(curFace);
			gameUI.changeShop(3);
		}
	}

	//----- money: kind 1 gold balls, 2 cash; too little shows popup 3 and changes nothing
	public bool chgGoldBall(int num, int kind) {
		if(kind == 1) {
			if(gConfig.goldBall + num < 0) {
				gameUI.makePop(3, num, 1);
				return false;
			}
			gConfig.goldBall += num;
			gameUI.dspGoldBox(gConfig.goldBall);
		} else if(kind == 2) {
			if(gConfig.cash + num < 0) {
				gameUI.makePop(3, num, 2);
				return false;
			}
			gConfig.cash += num;
			gameUI.dspCash(gConfig.cash);
		} else {
			return false;
		}
		return true;
	}

	//----- the match (issues 6-8): still plain
	public void realStart() {
		mission.setMission();
		newStart();
	}

	public Vector3 getRuPos(int num) {
		return ruPos[num];
	}

	/// <summary>
	/// Cy Young points from the season's stats (after Bill James's predictor, with what is kept):
	/// 5 for every nine innings (27 outs), less the runs, 1/12 a strikeout, 2.5 a save, 6 a win;
	/// floored to two decimals.
	/// </summary>
	public float getCYP() {
		int[] st = gConfig.myStats[gConfig.gameMode == 5 ? 1 : 0];
		float cyp = 5f * st[3] / 27 - st[2] + st[4] / 12f + 2.5f * st[1] + 6 * st[0];
		return Mathf.Floor(cyp * 100) / 100;
	}

	public bool isSameTargetRu(int id, int ru) {
		return false;
	}

	public IEnumerator addScore(float wTime) {
		yield return new WaitForSeconds(wTime);
	}

	public void baseRunningCam() {
	}

	public void hitAndCollision(int num) {
	}

	public void homeIn(Cplayer cp) {
	}

	public void onColusionWall() {
	}

	public void onDeadBall(int score) {
	}

	public void playerMoveDone() {
	}

	public void weTeamAttEnd() {
	}

	public void onAttack(int id) {
		weTeamAttEnd();
	}

	public void miniOver() {
	}

	public void resPopClick(int id) {
	}

	//----- the locker (intro id 50): the room (mContainer.locker) round the pitcher, who turns to be seen;
	//tabs curSel 0 speed, 1 defence, 2 batting, 3 characters (curFace is the one shown)
	Transform myLocker;

	public void goLocker(bool res) {
		if(res) {
			myLocker = Instantiate(mContainer.locker, pitcher.position, Quaternion.identity) as Transform;
			myLocker.parent = transform;
			myPitcher.rot = true;
			curSel = 0;
		} else {
			removeLocker();
			curFace = gConfig.curFace;
			myPitcher.changeFace(curFace);
		}
	}

	public void removeLocker() {
		if(myLocker != null)
			Destroy(myLocker.gameObject);
		myPitcher.rot = false;
	}

	public void selectShop(int num) {
		curSel = num;
	}

	/// <summary>
	/// Buys the next level of the tab (prices per level from CgameData, up to 9) or the character shown,
	/// with gold (kind 1) or cash (2); too little shows popup 3, whose OK opens the shop.
	/// A character comes with its fire balls (price_face column 3).
	/// </summary>
	public void buyClick(int kind) {
		if(curSel == 3) {
			if(gConfig.item_face[curFace] == 1 && chgGoldBall(-gConfig.price_face[curFace, kind], kind)) {
				gConfig.item_face[curFace] = 0;
				gConfig.item_face_cnt[curFace] = gConfig.price_face[curFace, 3];
			}
		} else {
			int[,] price = curSel == 0 ? gConfig.price_speed : curSel == 1 ? gConfig.price_glove : gConfig.price_bat;
			int lev = curSel == 0 ? gConfig.upSpeed : curSel == 1 ? gConfig.upDefense : gConfig.upAttack;
			if(lev < 9 && chgGoldBall(-price[lev, kind - 1], kind)) {
				if(curSel == 0) {
					gConfig.upSpeed++;
					gConfig.maxSpeed = 65.0f + 5 * gConfig.upSpeed;
				} else if(curSel == 1) {
					gConfig.upDefense++;
				} else {
					gConfig.upAttack++;
				}
			}
		}
		gameUI.changeShop(curSel);
	}

	//the character shown (owned: only then is its select button there) becomes the player's
	public void selItem() {
		gConfig.curFace = curFace;
		gameUI.dspUpStats();
	}

	//----- the lists on the intro: records (103) and achievements (52), on the scene's CmyList
	CmyList myList;

	//the list's back (listEvent), or the intro's back: the list goes, the intro shows again
	public void listClear(int num) {
		if(myList != null) {
			myList.listEvent -= listClear;
			pumpkin.display.MovieClip bg = gameUI.stage.getChildByName<pumpkin.display.MovieClip>("listBG");
			if(bg != null) {
				gameUI.stage.removeChild(bg);
				myList.clear();
			}
			myList = null;
		}
		gameUI.introVisible(true);
	}

	public void makeList() {
		openList(0, "RECORDS", gConfig.recArr);
	}

	//the season so far, as the intro shows it, when no season has ended yet
	public void setRecData() {
		pumpkin.display.MovieClip stats = gameUI.pInfo.getChildByName<pumpkin.display.MovieClip>("stats");
		Hashtable rec = new Hashtable();
		rec["league"] = gConfig.leagueLevel[0];
		rec["season"] = "SEASON " + gConfig.seasonCnt;
		rec["res"] = "0";
		for(int i=0; i<6; i++)
			rec["t" + i] = stats.getChildByName<pumpkin.text.TextField>("t_" + i).text;
		rec["t6"] = gConfig.gameResult[0] + "-" + gConfig.gameResult[1];
		gConfig.recArr = new ArrayList();
		gConfig.recArr.Add(rec);
	}

	public void makeAchieve() {
		ArrayList arr = new ArrayList();
		for(int i=0; i<gConfig.achieve.Length; i++) {
			Hashtable h = new Hashtable();
			h["name"] = gConfig.achieveData[i, 0];
			h["gold"] = gConfig.achieveData[i, 1];
			h["check"] = gConfig.achieve[i].ToString();
			arr.Add(h);
		}
		openList(1, "ACHIEVEMENTS", arr);
	}

	void openList(int type, string title, ArrayList data) {
		myList = GetComponent<CmyList>();
		myList.myMain = this;
		myList.list_type = type;
		myList.initRank(title);
		myList.makeList(data);
		myList.listEvent += listClear;
	}
}
