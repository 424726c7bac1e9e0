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
		showMatch();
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

	/// <summary>
	/// The blank's tap after realStart: the crowd, the catchers and the referee, our fielders at their places
	/// (Ccontainer.subis) in our uniform, the game screen with the 9th's bottom half, the names and logos; then
	/// the first batter.
	/// </summary>
	public virtual void newStart() {
		sceneController.lightRotate(37);
		sceneController.playAudi();
		myCam.animation.Stop();
		myCam.startCam();
		ikCatcher.gameObject.SetActive(true);
		ikCatcher.ik.enabled = true;
		crfr.playIdle();
		audi = FindObjectOfType<Caudi>();
		fCatcher = mContainer.catcher.GetComponent<Ccatcher>();
		fCatcher.main = this;
		fCatcher.changeUniform(gConfig.curUniform);
		catcherPos = fCatcher.transform.position;
		foreach(Transform sp in mContainer.subis) {
			Transform t = Instantiate(mContainer.pfSubi, sp.position, Quaternion.identity) as Transform;
			t.parent = transform;
			Csubi s = t.GetComponent<Csubi>();
			s.main = this;
			s.homePos = sp.position;
			s.changeUniform2(mContainer.myUniform[gConfig.curUniform]);
			s.back();
			subiArr.Add(s);
		}
		setPaxec();
		gameUI.initUI();
		gameUI.displayInning(2);
		gameUI.dspTeamName(name3(gConfig.curUniform), name3(curEnemyUniform));
		gameUI.dspTeamLogo(gConfig.curUniform, curEnemyUniform);
		gameUI.displayTeamScore(scores[10, 0], scores[10, 1]);
		mSndManager.playSnd(mSndManager.s_playball);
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
		gameUI.displayBallCnt();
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
		if(atThePlate())
			return;
		bulletObj.rigidbody.velocity = Vector3.zero;
		bulletObj.rigidbody.isKinematic = true;
		bulletObj.position = gConfig.tarPos;
		ballCatch();
	}

	/// <summary>
	/// The next pitch; a new batter walks in first (Cplayer.arriveHome → playerMoveDone: target and ball).
	/// </summary>
	public virtual void initThrow() {
		isCatch = false;
		flyBall = false;
		isDeadBall = false;
		swung = false;
		playOuts = 0;
		if(batter == null)
			newBatter();
		else
			playerMoveDone();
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
		if(res == false)
			gameUI.displayResult("good");
		addStrike();
		StartCoroutine("playOn");
	}

	//off the target: a ball, or a strike when the batter swung at it
	public virtual void do_ball(bool res) {
		comboFail();
		if(swung) {
			addStrike();
		} else {
			gameUI.displayResult("fail");
			mSndManager.playSnd(mSndManager.s_ball);
			addBall();
		}
		StartCoroutine("playOn");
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
	/// <summary>
	/// Three outs (backCam with isGameOver): the runners left go, the mission is checked (mode 4), the board
	/// shows the enemy's 9th, then a blank whose tap (CgameUIView.nextPlay) calls weTeamAttEnd.
	/// </summary>
	public virtual void doGameOver(bool res) {
		gameUI.clearResult();
		gameUI.setSlugger(false);
		gameUI.setWarning(false);
		foreach(Cplayer p in runners)
			Destroy(p.gameObject);
		runners.Clear();
		if(gConfig.gameMode == 4 && !mission.isMission && mission.chkMission()) {
			mission.isMission = true;
			gameUI.makeMissionOK(mission.getMissionTxt(), mission.getMissionGold().ToString(), mission.m_missionNum);
		}
		StartCoroutine("showBoard", 1.0f);
	}

	IEnumerator showBoard(float wTime) {
		yield return new WaitForSeconds(wTime);
		int inn = gConfig.inning;
		gameUI.makeScoreBoard(scores, inn, -1, name3(gConfig.curUniform), name3(curEnemyUniform));
		gameUI.boardLight(inn, 1);
		gameUI.scoreAni(inn, 1);
		yield return new WaitForSeconds(1.5f);
		gameUI.stopScoreAni(scores[inn, 1]);
		yield return new WaitForSeconds(1.5f);
		gameUI.removeAni();
		gameUI.refreshData(scores, inn, 1);
		gameUI.makeBlank(-4);
	}

	/// <summary>
	/// The match's result panel (type 1: its leaderboard is the closer board 0): the final score, won (frame 1)
	/// or lost (2) with strikeouts, hits and pitches, the gold of this game (curGoldBall) and the trophies of
	/// missionArr (set by miniOver).
	/// </summary>
	public virtual void makePannel() {
		gameUI.clearResult();
		gameUI.clear();
		pannel.makeGameOver(1);
		pannel.dspLastScore(new int[]{scores[10, 0], scores[10, 1]}, name3(gConfig.curUniform), name3(curEnemyUniform));
		pannel.dspResult(isWin ? 1 : 2, new string[]{kkk.ToString(), hitNum.ToString(), totalPitch.ToString()});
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
		//from the intro (its back): its badge, any popup and the shop go too
		if(!isStart) {
			gameUI.stage.removeChild(gameUI.stage.getChildByName<pumpkin.display.MovieClip>("mark"));
			gameUI.mPop.clear();
			gameUI.removeShop();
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
			if(mainStats == 100)
				myMini.clear();	//our attack's slot game
			pannel.stage.removeChild(pannel.mPannel);	//the result panel, left by the back key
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
		isReferee = false;
		mSndManager.playSnd(mSndManager.s_deadAudi);
		audi.startWow();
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

	//----- the match
	/// <summary>
	/// The closer comes in for the 9th (gConfig.inning 8); the enemy (scores column 1) bats first. The opponent
	/// (a post-season one is set on the intro), the earlier innings' runs (0 or 1 a half) on the board, the mission
	/// (mode 4), and "touch" on a blank whose tap (CgameUIView.gameEnter) calls newStart.
	/// What the locker sold comes in: the fielders run 10% faster a defence level, and the character's fire
	/// balls are on the item button (the default character's 10000, a dash, brings none).
	/// </summary>
	public void realStart() {
		subiPowSpeed = 8 * (1 + 0.1f * gConfig.upDefense);
		fireCnt = gConfig.item_face_cnt[gConfig.curFace] % 10000;
		if(gConfig.leagueLevel[1] == 0) {
			ArrayList teams = new ArrayList();
			for(int i=0; i<16; i++)
				teams.Add(i);
			teams.Remove(gConfig.curUniform);
			curEnemyUniform = (int)teams[Random.Range(0, teams.Count)];
		}
		gConfig.inning = 8;
		gConfig.outCnt = 0;
		gConfig.strikeCnt = 0;
		gConfig.ballCnt = 0;
		gConfig.baseArr = new int[3];
		kkk = 0;
		hitNum = 0;
		scores = new int[11, 2];
		for(int i=0; i<gConfig.inning; i++) {
			for(int j=0; j<2; j++) {
				scores[i, j] = Random.Range(0, 2);
				scores[10, j] += scores[i, j];
			}
		}
		mission.reset();
		mission.setMission();
		gameUI.makeScoreBoard(scores, gConfig.inning, -1, name3(gConfig.curUniform), name3(curEnemyUniform));
		gameUI.boardLight(gConfig.inning, 1);
		if(gConfig.gameMode == 4)
			gameUI.makeMission(mission.getMissionTxt(), mission.getMissionGold().ToString(), mission.isMission, mission.m_missionNum);
		gameUI.makePressTxt();
		gameUI.makeBlank(-3);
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

	//another runner (zuID is the base each left) is bound for, or stands on, base ru; on a home run none holds
	public bool isSameTargetRu(int id, int ru) {
		if(homeRun)
			return false;
		foreach(Cplayer p in runners) {
			if(p.zuID != id && p.live && p.tarRu == ru)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Runs of our attack (Cmini has put them into scores and attPoint): the match's board; the run that puts us
	/// ahead from level or behind is a walk-off (addScore_res 1): the slot game stops and the game is won.
	/// </summary>
	public IEnumerator addScore(float wTime) {
		yield return new WaitForSeconds(wTime);
		gameUI.displayTeamScore(scores[10, 0], scores[10, 1]);
		if(scores[10, 0] > scores[10, 1] && scores[10, 0] - attPoint <= scores[10, 1] && mainStats == 100) {
			addScore_res = 1;
			myMini.tool.mouseEnabled = false;
			yield return new WaitForSeconds(1.5f);
			miniOver();
		}
	}

	//the ball landed far out (Cball.changeCam): the camera follows it while the play is on
	public void baseRunningCam() {
		if(inPlay) {
			myCam.targetObj = bulletObj;
			myCam.step = 13;
		}
	}

	/// <summary>
	/// Cball's lines for a batted ball: 0 it crossed into foul ground ("outCol"), 2 it went over the fence after
	/// a bounce: a foul (a strike below two strikes; the runners go back, the batter bats on); 4 over the fence
	/// on the fly: a home run, every runner comes home.
	/// </summary>
	public void hitAndCollision(int num) {
		if(!inPlay || foulBall || homeRun)
			return;
		foreach(Csubi s in subiArr)
			s.goBall(false);
		fCatcher.step = 0;
		if(num == 4) {
			homeRun = true;
			flyBall = false;
			bulletObj = null;	//out of play: the runners run on (Cplayer.chkTracerTime)
			mission.m_homerun++;
			foreach(Cplayer p in runners) {
				if(p.state == 4)
					p.runBase(p.tarRu);
				else if(p.state == -1 || p.state == 3)
					p.runBase(p.tarRu + 1);
			}
			audi.startWow();
			mSndManager.playSnd(mSndManager.s_homerun);
			gameUI.displayResult("homerun");
			return;
		}
		foulBall = true;
		atBatOver = false;
		mSndManager.playSnd(mSndManager.s_faul);
		foreach(Cplayer p in runners.ToArray()) {
			if(p.zuID < 0) {
				runners.Remove(p);
				Destroy(p.gameObject);
			} else {
				p.tarRu = p.zuID;
				p.state = -1;
			}
		}
		batter.closeBat();
		if(gConfig.strikeCnt < 2) {
			gConfig.strikeCnt++;
			gameUI.displayBallCnt();
		}
	}

	//a runner reached home: a run for the enemy, unless the third out came first
	public void homeIn(Cplayer cp) {
		runners.Remove(cp);
		Destroy(cp.gameObject, 2);
		if(gConfig.outCnt >= 3)
			return;
		scores[gConfig.inning, 1]++;
		scores[10, 1]++;
		gameUI.displayTeamScore(scores[10, 0], scores[10, 1]);
		mSndManager.playSnd(mSndManager.s_score);
	}

	//a batted ball off the fence: the crowd
	public void onColusionWall() {
		audi.startWow();
	}

	/// <summary>
	/// The pitch hit the batter (Cball.hitBody; head 2000, body 500, arms 300, leg 100): the points, he goes
	/// down (limp, a ragdoll, if it was the fire ball), and his runner takes first.
	/// </summary>
	public void onDeadBall(int score) {
		if(wildPitch)
			return;	//ruled already: it flew on past the catcher
		isDeadBall = true;
		isCatch = true;
		mission.m_deadball++;
		gConfig.tarPos = bulletObj.position;
		gConfig.totalPoint += score;
		gameUI.displayScore(score, new Vector2(Screen.width / 2f, Screen.height * 0.4f));
		Transform effT = Instantiate(mContainer.effect_dead, gConfig.tarPos, Quaternion.identity) as Transform;
		effT.parent = transform;
		Destroy(effT.gameObject, 1.5f);
		mSndManager.playSnd(mSndManager.s_dead);
		batter.deadHit();
		if(isFire)
			StartCoroutine("fireEffectAni", 0.1f);
		clearFire();
		comboFail();
		toFirst();
		StartCoroutine("playOn");
	}

	//the batter is in the box: the target and the ball
	public void playerMoveDone() {
		initGreenBox();
		makeGreenBox();
		makeFrontBall();
		gameUI.itemVisible(true);
	}

	//--- the defence's own parts
	Cplayer batter;				//at the plate
	ArrayList runners = new ArrayList();	//Cplayer: zuID is the base each left in this play (-1 the batter), tarRu where he is bound
	Ccatcher fCatcher;			//the catcher who fields a bunt
	Vector3 catcherPos;
	Caudi audi;
	bool isSlugger;
	bool swung;		//the batter swung at this pitch and missed
	bool inPlay;		//a batted ball is live
	bool foulBall;
	bool homeRun;
	bool atBatOver;
	bool throwing;		//a fielder is about to throw, or the ball is on its way
	int playOuts;		//outs in this play; two are a double play

	/// <summary>
	/// A batter walks in along -x to his side of the plate (Cplayer.setRight: x 2.8 right-handed, -2.8 left),
	/// in the enemy's uniform. One in five is a slugger (the warning; he hits harder). With a runner on first
	/// and fewer than two outs, one in three bunts.
	/// </summary>
	void newBatter() {
		bool right = Random.Range(0, 2) == 0;
		Transform t = Instantiate(mContainer.hitter_pf, new Vector3(right ? 11.4f : 5.8f, 0, cenPos.z), Quaternion.LookRotation(new Vector3(-1, 0, 0))) as Transform;
		t.parent = transform;
		batter = t.GetComponent<Cplayer>();
		batter.main = this;
		batter.changeUniform(curEnemyUniform);
		batter.changeFace(Random.Range(0, mContainer.myFace.Length));
		batter.setRight(right);
		batter.initTaza();
		isSlugger = Random.Range(0, 5) == 0;
		gameUI.setSlugger(isSlugger);
		if(isSlugger)
			mSndManager.playSnd(mSndManager.s_slugger);
		isBunt = gConfig.baseArr[0] == 1 && gConfig.outCnt < 2 && Random.Range(0, 3) == 0;
		gConfig.strikeCnt = 0;
		gConfig.ballCnt = 0;
		gameUI.displayBallCnt();
	}

	/// <summary>
	/// The pitch at the plate (gConfig.tarPos), before the catch. Over the plate (|x| under 2.2, y 0.5 to 3.3)
	/// a bunter (below two strikes) always meets it, softly, for the catcher (Ccatcher); another batter swings at three in five and meets one in
	/// average × 2, never the fire ball. The catcher, set up at the target, reaches 1.5 from it: a pitch beyond
	/// is a wild pitch, which flies on (at the referee) and moves every runner up a base. True when not caught.
	/// </summary>
	public bool atThePlate() {
		if(batter == null || batter.state != 1)
			return false;
		Vector3 p = gConfig.tarPos;
		bool over = Mathf.Abs(p.x - cenPos.x) < 2.2f && p.y > 0.5f && p.y < 3.3f;
		if(over && isBunt && gConfig.strikeCnt < 2 && !isFire) {
			hitBall(Random.Range(4f, 6f), Random.Range(-30f, 30f), Random.Range(-10f, 0));
			fCatcher.step = 1;
			return true;
		}
		if(over && Random.value < 0.6f) {
			batter.swing();
			mSndManager.playSnd(mSndManager.s_swing);
			if(!isFire && Random.value < batter.average * 2) {
				hitBall(Random.Range(20f, 52f) + (isSlugger ? 10 : 0), Random.Range(-55f, 55f), Random.Range(-20f, 40f));
				return true;
			}
			swung = true;
		}
		if(Vector2.Distance(new Vector2(p.x, p.y), new Vector2(gConfig.oriPos.x, gConfig.oriPos.y)) < 1.5f) {
			isCatch = true;
			return false;
		}
		wildPitch = true;
		bulletObj = null;
		foreach(Cplayer r in runners)
			r.runBase(r.tarRu + 1);
		clearFire();
		do_ball(false);
		return true;
	}

	/// <summary>
	/// The batter meets the ball 2 in front of the plate: speed, direction (degrees from centre field, plus
	/// toward first base) and angle up. He runs for first, every runner runs on.
	/// </summary>
	public void hitBall(float speed, float deg, float up) {
		inPlay = true;
		flyBall = true;
		isCatch = false;
		foulBall = false;
		homeRun = false;
		atBatOver = true;
		Vector3 hp = gConfig.tarPos;
		hp.z -= 2;
		bulletObj.position = hp;
		bulletObj.GetComponent<Cball>().state = -1;
		bulletObj.rigidbody.isKinematic = false;
		bulletObj.rigidbody.velocity = Quaternion.Euler(new Vector3(up, deg, 0)) * new Vector3(0, 0, -speed);
		mSndManager.playSnd(mSndManager.s_hit);
		makeRunner(-1, batter.transform.position);
		foreach(Cplayer r in runners)
			r.runBase(r.tarRu + 1);
		StartCoroutine("playOn");
	}

	//a runner (zuza_pf) in the enemy's uniform, standing, who left base "from"
	Cplayer makeRunner(int from, Vector3 pos) {
		Transform t = Instantiate(mContainer.zuza_pf, pos, Quaternion.identity) as Transform;
		t.parent = transform;
		Cplayer p = t.GetComponent<Cplayer>();
		p.main = this;
		p.changeUniform(curEnemyUniform);
		p.initZuza();
		p.zuID = from;
		p.tarRu = from;
		p.state = -1;
		runners.Add(p);
		return p;
	}

	Cplayer runnerOn(int ru) {
		foreach(Cplayer p in runners) {
			if(p.live && p.tarRu == ru)
				return p;
		}
		return null;
	}

	//a walk or a dead ball: the batter's runner to first, the runners forced a base on
	void toFirst() {
		atBatOver = true;
		int b = 0;
		while(b < 3 && runnerOn(b) != null)
			b++;
		for(int i=b-1; i>=0; i--)
			runnerOn(i).runBase(i + 1);
		makeRunner(-1, batter.transform.position).runBase(0);
	}

	//a strike on the count; the third is a strikeout
	void addStrike() {
		gConfig.strikeCnt++;
		mSndManager.playStrike(gConfig.strikeCnt);
		gameUI.displayBallCnt();
		if(gConfig.strikeCnt < 3)
			return;
		kkk++;
		gameUI.dspKKK(kkk);
		if(isSlugger)
			mission.m_sluggerSO++;
		if(gConfig.ballCnt == 3)
			mission.m_fullSO++;
		audi.startWow();
		atBatOver = true;
		addOut();
	}

	//a ball on the count; the fourth is a walk
	void addBall() {
		gConfig.ballCnt++;
		mSndManager.playBall(gConfig.ballCnt);
		gameUI.displayBallCnt();
		if(gConfig.ballCnt < 4)
			return;
		mission.m_bb++;
		toFirst();
	}

	void addOut() {
		gConfig.outCnt++;
		playOuts++;
		gameUI.displayOut(gConfig.outCnt);
		crfr.playAni("out");
		mSndManager.playSnd(mSndManager.s_out);
		if(playOuts == 2) {
			mission.m_double++;
			gConfig.totalPoint += SCORE_DOUBLEPLAY;
			gameUI.displayScore(SCORE_DOUBLEPLAY, new Vector2(Screen.width / 2f, Screen.height * 0.4f));
			mSndManager.playSnd(mSndManager.s_double);
		}
	}

	void runnerOut(Cplayer p) {
		p.live = false;
		gameUI.displayResult("out");
		addOut();
	}

	bool running() {
		foreach(Cplayer p in runners) {
			if(p.live && (p.state == 2 || p.state == 4))
				return true;
		}
		return false;
	}

	/// <summary>
	/// The play after a pitch: while a batted ball is loose the fielder nearest to it runs to it (a bunt the
	/// catcher picks up, Ccatcher); it is over when the ball is held, gone or foul, no throw is on and no runner
	/// runs; a second later, endPlay.
	/// </summary>
	IEnumerator playOn() {
		while(!foulBall) {
			if(inPlay && !isCatch && !homeRun)
				chaseBall();
			if((isCatch || homeRun || !inPlay) && !throwing && !running())
				break;
			yield return null;
		}
		yield return new WaitForSeconds(1);
		endPlay();
	}

	void chaseBall() {
		if(!bulletObj.gameObject.activeSelf) {
			fielded(fCatcher.transform.position);
			StartCoroutine("throwAfter", subiInterval);
			return;
		}
		Csubi near = null;
		float best = 0;
		Vector3 b = ballSpot();
		foreach(Csubi s in subiArr) {
			Vector3 d = s.transform.position - b;
			d.y = 0;
			if(near == null || d.magnitude < best) {
				near = s;
				best = d.magnitude;
			}
		}
		foreach(Csubi s in subiArr)
			s.goBall(s == near);
	}

	//where a fielder goes for the ball: where it comes down to 1 high while it flies, else where it is
	public Vector3 ballSpot() {
		Vector3 p = bulletObj.position;
		if(flyBall) {
			Vector3 v = bulletObj.rigidbody.velocity;
			float t = (v.y + (float)System.Math.Sqrt(System.Math.Max(0, v.y * v.y + 2 * 9.81f * (p.y - 1)))) / 9.81f;
			p += v * t;
		}
		p.y = 0;
		return p;
	}

	/// <summary>
	/// A fielder has the ball (Csubi, or the catcher): caught on the fly, the batter is out and the runners go
	/// back to the base they left, where a throw can double them off. The throw follows after subiInterval.
	/// </summary>
	public void fielded(Vector3 pos) {
		isCatch = true;
		throwing = true;
		if(fCatcher.step == 1)
			fCatcher.step = 0;
		foreach(Csubi s in subiArr)
			s.goBall(false);
		bulletObj.gameObject.SetActive(true);
		bulletObj.rigidbody.velocity = Vector3.zero;
		bulletObj.rigidbody.isKinematic = true;
		bulletObj.position = pos + Vector3.up;
		mSndManager.playSnd(mSndManager.s_catch2);
		if(flyBall) {
			foreach(Cplayer p in runners) {
				if(p.zuID < 0) {
					runnerOut(p);
				} else if(p.tarRu != p.zuID) {
					p.isBack = true;
					p.runBase(p.zuID);
				}
			}
		}
	}

	IEnumerator throwAfter(float wTime) {
		yield return new WaitForSeconds(wTime);
		throwBall();
	}

	/// <summary>
	/// The ball is thrown (at baseThrowV) to the farthest base whose runner it beats there; it is held when it
	/// beats none, or after the third out.
	/// </summary>
	public void throwBall() {
		int tb = -1;
		foreach(Cplayer p in runners) {
			if(!p.live || p.state != 2 || gConfig.outCnt >= 3)
				continue;
			Vector3 bp = getRuPos(p.tarRu);
			if(p.tarRu > tb && Vector3.Distance(bulletObj.position, bp) / baseThrowV < Vector3.Distance(p.transform.position, bp) / p.speed)
				tb = p.tarRu;
		}
		throwing = tb >= 0;
		if(throwing)
			StartCoroutine("throwTo", tb);
	}

	//the ball flies to base tb (throwballTarget: the runner bound there slides); who has not reached it is out;
	//then it may go on (a double play)
	IEnumerator throwTo(int tb) {
		throwballTarget = tb;
		mSndManager.playSnd(mSndManager.s_throw);
		Vector3 to = getRuPos(tb) + Vector3.up;
		while(Vector3.Distance(bulletObj.position, to) > baseThrowV * Time.deltaTime) {
			bulletObj.position += (to - bulletObj.position).normalized * baseThrowV * Time.deltaTime;
			yield return null;
		}
		bulletObj.position = to;
		throwballTarget = -1;
		mSndManager.playSnd(mSndManager.s_catch2);
		foreach(Cplayer p in runners) {
			if(p.live && p.tarRu == tb && !p.isBaseOver)
				runnerOut(p);
		}
		yield return new WaitForSeconds(subiInterval);
		throwBall();
	}

	/// <summary>
	/// After the play: who is out goes, the runners stand on the bases they reached (a batted ball that puts
	/// nobody out is a hit), the fielders go back; when the at-bat is over the batter goes. Then backCam: the next
	/// pitch, or after the third out doGameOver.
	/// </summary>
	void endPlay() {
		foreach(Csubi s in subiArr)
			s.back();
		fCatcher.step = 0;
		fCatcher.transform.position = catcherPos;
		gConfig.baseArr = new int[3];
		foreach(Cplayer p in runners.ToArray()) {
			if(!p.live) {
				runners.Remove(p);
				Destroy(p.gameObject);
				continue;
			}
			p.state = -1;
			p.isBack = false;
			p.zuID = p.tarRu;
			p.transform.position = getRuPos(p.tarRu);
			gConfig.baseArr[p.tarRu] = 1;
		}
		gameUI.displayBase();
		if(inPlay && !foulBall && playOuts == 0)
			hitNum++;
		if(atBatOver) {
			Destroy(batter.gameObject);
			batter = null;
			gameUI.setSlugger(false);
			gameUI.setWarning(false);
		}
		atBatOver = false;
		inPlay = false;
		foulBall = false;
		homeRun = false;
		if(gConfig.outCnt >= 3)
			gConfig.isGameOver = true;
		StartCoroutine("backCam", 0f);
	}

	//----- our attack, the result and the season
	bool isWin;
	ArrayList resPops = new ArrayList();	//the result popups still to show: {type, id, title, left, right, gold}

	/// <summary>
	/// Their half is over (the blank's tap): our attack in the slot game, Cmini mode 0 on this match, batting
	/// 0.300 + 0.010 an upAttack level (as Cmini shows it); runs come back through addScore, three outs to miniOver.
	/// </summary>
	public void weTeamAttEnd() {
		gameUI.clearMyBG();
		gameUI.removeSboard();
		gameUI.setVisible(false);
		attPoint = 0;
		mainStats = 100;
		Transform mg = Instantiate(mContainer.myMiniGame) as Transform;
		mg.parent = transform;
		myMini = mg.GetComponent<Cmini>();
		myMini.modeSet(0);
		myMini.gameMain = this;
		myMini.setBA(0.3f + 0.01f * gConfig.upAttack);
		myMini._start();
		myMini.makeRightInfo(name3(gConfig.curUniform), name3(curEnemyUniform), gConfig.curUniform, curEnemyUniform, scores[10, 0], scores[10, 1]);
		myMini.makeScoreBoard();
	}

	public void onAttack(int id) {
		weTeamAttEnd();
	}

	string name3(int id) {
		return id < 8 ? gConfig.nationalName3[id] : gConfig.americanName3[id % 8];
	}

	/// <summary>
	/// Three outs in our attack (Cmini.threeOut), a walk-off, or leaving from the pause popup: the slot game goes,
	/// the scores decide (a tie is no win), the game goes into the season, then the result popups and the panel.
	/// The mission's reward (mode 4) is paid by the first popup and shown as the first trophy.
	/// </summary>
	public void miniOver() {
		if(mainStats != 100)
			return;
		mainStats = 0;
		myMini.clear();
		Destroy(myMini.gameObject);
		myCam.startCam();
		isWin = scores[10, 0] > scores[10, 1];
		int gold = mission.isMission || mission.chkMission() ? mission.getMissionGold() : 0;
		missionArr = new int[5];
		missionArr[0] = gold;
		curGoldBall = 0;
		resPops.Clear();
		addResPop(2, isWin ? 0 : 1, !isWin ? "LOSE" : gConfig.gameMode == 5 ? "WIN" : "SAVE", leagueFrame(), 0, gold);
		addSeason(isWin);
		resPopClick(-1);
	}

	//a result popup's OK: the next one, the panel after the last
	public void resPopClick(int id) {
		if(resPops.Count == 0) {
			makePannel();
			return;
		}
		object[] p = (object[])resPops[0];
		resPops.RemoveAt(0);
		int gold = (int)p[5] * gConfig.price_face[gConfig.curFace, 0];	//the character's gold multiplier
		curGoldBall += gold;
		gameUI.makeResPop((int)p[0], (int)p[1], (string)p[2], (int)p[3], (int)p[4], gold);
	}

	void addResPop(int type, int id, string title, int left, int right, int gold) {
		resPops.Add(new object[]{type, id, title, left, right, gold});
	}

	//the league badge's frame, as the game screen's (CgameUIView.setLeague): the league, or the post-season round
	int leagueFrame() {
		return gConfig.leagueLevel[1] == 0 ? gConfig.leagueLevel[0] + 1 : gConfig.leagueLevel[1] + 5;
	}

	/// <summary>
	/// The game in the season. Stats (mode 4 [0], mode 5 [1]: wins, saves, runs, outs, strikeouts, games): a won
	/// game is a save for the closer and a win for the starter. The regular season (seasonGame games): our game
	/// and the other teams' in the standings; after the last game the rank in the league (seasonRank), and the
	/// top four go on to the post-season, one game a round (1st v 4th and 2nd v 3rd, the league final, the world
	/// series), the other series decided at random. A lost round, or the world series won (the league goes up),
	/// ends the season.
	/// </summary>
	void addSeason(bool win) {
		int m = gConfig.gameMode == 5 ? 1 : 0;
		int[] st = gConfig.myStats[m];
		st[5]++;
		st[3] += 3;
		st[2] += scores[8, 1];
		st[4] += kkk;
		if(win) {
			st[1 - m]++;
			if(st[1 - m] == 1)
				achieveGet(m);		//First Save, First Win
			if(st[1 - m] == 10)
				achieveGet(2 + m);	//Ten Saves, Ten Wins
		}
		int me = gConfig.curUniform;
		int[][] br = gConfig.bracket;
		int lev = gConfig.leagueLevel[1];
		if(lev == 0) {
			gConfig.gameResult[win ? 0 : 1]++;
			ArrayList rest = new ArrayList();
			for(int i=0; i<16; i++) {
				if(i != me && i != curEnemyUniform)
					rest.Add(i);
			}
			playGame(me, curEnemyUniform, win);
			for(int i=0; i+1<rest.Count; i+=2)
				playGame((int)rest[i], (int)rest[i + 1], Random.Range(0, 2) == 0);
			if(gConfig.gameResult[0] + gConfig.gameResult[1] < gConfig.seasonGame)
				return;
			gConfig.seasonRank = leagueRank(me / 8).IndexOf(gConfig.teams[me]);
			int gold = 0;
			if(gConfig.seasonRank < 4) {
				gold = 1000 * (4 - gConfig.seasonRank) * (gConfig.curLeague + 1);
				for(int i=0; i<4; i++) {
					br[0][i] = ((myObj)leagueRank(0)[i]).id;
					br[1][i] = ((myObj)leagueRank(1)[i]).id;
				}
				gConfig.leagueLevel[1] = 1;
			}
			addResPop(2, 2, "SEASON END", leagueFrame(), 0, gold);
			if(gConfig.leagueLevel[1] == 0)
				newSeason(0);
			return;
		}
		for(int l=0; l<2; l++) {
			if(lev == 1) {
				br[2 + l][0] = series(br[l][0], br[l][3], win);
				br[2 + l][1] = series(br[l][1], br[l][2], win);
			} else if(lev == 2) {
				br[4][l] = series(br[2 + l][0], br[2 + l][1], win);
			}
		}
		if(!win) {
			newSeason(lev);
		} else if(lev < 3) {
			achieveGet(3 + lev);	//Division Title, Championship Title
			gConfig.leagueLevel[1]++;
		} else {
			achieveGet(6);		//World Champion
			newSeason(4);
			int old = gConfig.leagueLevel[0];
			gConfig.leagueLevel[0] = gConfig.curLeague = old < 4 ? old + 1 : 4;
			addResPop(1, 4, "LEAGUE UP", old, gConfig.leagueLevel[0], 0);
		}
	}

	void playGame(int a, int b, bool aWins) {
		gConfig.teams[aWins ? a : b].win++;
		gConfig.teams[aWins ? b : a].lost++;
	}

	//the winner of a post-season series: ours by our game, the others at random
	int series(int a, int b, bool win) {
		int me = gConfig.curUniform;
		if(a == me || b == me)
			return win == (a == me) ? a : b;
		return Random.Range(0, 2) == 0 ? a : b;
	}

	/// <summary>
	/// The season is over (res: how far it went, as the records list names it, 0 no post-season ... 4 world
	/// champion): its row in the records (the intro's stats texts, as setRecData takes them), then a new season.
	/// </summary>
	void newSeason(int res) {
		ArrayList recs = gConfig.seasonCnt == 1 ? new ArrayList() : gConfig.recArr;
		gameUI.displayStats(gConfig.myStats[gConfig.gameMode == 5 ? 1 : 0]);
		setRecData();
		Hashtable rec = (Hashtable)gConfig.recArr[0];
		rec["res"] = res.ToString();
		recs.Add(rec);
		gConfig.recArr = recs;
		gConfig.seasonCnt++;
		gConfig.gameResult = new int[2];
		gConfig.leagueLevel[1] = 0;
		gConfig.myStats = new int[][]{new int[6], new int[6]};
		foreach(myObj t in gConfig.teams) {
			t.win = 0;
			t.lost = 0;
		}
	}

	//an achievement earned the first time: its gold, and the banner
	void achieveGet(int num) {
		if(gConfig.achieve[num] == 1)
			return;
		gConfig.achieve[num] = 1;
		int gold = int.Parse(gConfig.achieveData[num, 1].Replace(",", ""));
		gConfig.goldBall += gold;
		curGoldBall += gold;
		gameUI.achieveOK(num);
	}

	/// <summary>
	/// On the intro of a post-season game: the bracket of its round (a tap takes it away), and the opponent
	/// from it (round 1: 1st v 4th, 2nd v 3rd; 2: the other league finalist; 3: the other league's champion).
	/// </summary>
	void showMatch() {
		int lev = gConfig.leagueLevel[1];
		if(lev == 0)
			return;
		int[][] br = gConfig.bracket;
		int me = gConfig.curUniform;
		int l = me / 8;
		if(lev == 1)
			curEnemyUniform = br[l][3 - System.Array.IndexOf(br[l], me)];
		else if(lev == 2)
			curEnemyUniform = br[2 + l][br[2 + l][0] == me ? 1 : 0];
		else
			curEnemyUniform = br[4][1 - l];
		gameUI.makeMatch(lev, gConfig.seasonRank, br[0], br[1], br[2], br[3], br[4]);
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
	/// Buys the next level of the tab (prices per level from CgameData; at level 9 the buttons are gone) or the
	/// character shown (locked: only then are its buy buttons there), with gold (kind 1) or cash (2);
	/// too little shows popup 3, whose OK opens the shop.
	/// A character comes with its fire balls (price_face column 3).
	/// </summary>
	public void buyClick(int kind) {
		if(curSel == 3) {
			if(chgGoldBall(-gConfig.price_face[curFace, kind], kind)) {
				gConfig.item_face[curFace] = 0;
				gConfig.item_face_cnt[curFace] = gConfig.price_face[curFace, 3];
			}
		} else {
			int[,] price = curSel == 0 ? gConfig.price_speed : curSel == 1 ? gConfig.price_glove : gConfig.price_bat;
			int lev = curSel == 0 ? gConfig.upSpeed : curSel == 1 ? gConfig.upDefense : gConfig.upAttack;
			if(chgGoldBall(-price[lev, kind - 1], kind)) {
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
