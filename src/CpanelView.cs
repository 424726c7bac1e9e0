/*
 * Builds and runs the end-of-game result panel: each makeGameOver variant loads the resPannel
 * clip, scales it by the smaller of the width/1024 and height/768 ratios, parks it past the right
 * edge and wires its buttons. An enter-frame handler eases the panel toward screen center; in the
 * main and double-play variants arrival starts the score count-up and the trophy sequence, which
 * reads main.missionArr and adds trophy bonuses to gData.totalPoint. chkHighScore raises the
 * stored best as the total grows, and clear or clear_mini unhook the buttons. gData is assigned
 * only in the makeGameOver variants, so one of them must run before the other methods.
 */
using UnityEngine;
using System.Collections;
using pumpkin.display;
using pumpkin.events;
using pumpkin.text;
using System.Collections.Generic;

public class CpanelView : MovieClipOverlayCameraBehaviour
{
	CgameData gData;
	public Cmain main;
	public MovieClip mPannel;
	ArrayList btArr;
	
	MovieClip gauge;
	TextField totalPoint;
	TextField lev;
	MovieClip newMC;

	MovieClip levUp;
	/// <summary>
	/// Screen width divided by 1024, used when computing the panel's off-screen starting x.
	/// </summary>
	float bi;
	TextField myRankTxt;
	
	Cpopup mPop;
	/// <summary>
	/// Panel frame and result kind; btClick uses it to pick the leaderboard (1 main, 2 double
	/// play), and 3 marks the mini-game panel.
	/// </summary>
	int mType=0;
	CspinMode spinMain;
	/// <summary>
	/// Next missionArr index onTropi examines, running from 0 up to 5.
	/// </summary>
	int tropiCnt=0;
	/// <summary>
	/// Value currently shown by the count-up in scoreAni; dScore is added to it each frame.
	/// </summary>
	int curPoint=0;
	int dScore;
	float maxGauge;
	int totalLev;
	int oldLevel;
	int hScore;
	/// <summary>
	/// True while scoreAni's loop is counting, so makeTropi knows the loop will display its bonus.
	/// </summary>
	bool isScoreAni = false;

	public CpanelView ()
	{
	}
	
	/// <summary>
	/// Needs sco with at least two entries; uniform indices are zero-based, hence the +1 for
	/// frames.
	/// </summary>
	public void dspLastScore(int[] sco,string myName,string eName){
		MovieClip scoreMC = mPannel.getChildByName<MovieClip>("score");
		TextField myScore = scoreMC.getChildByName<TextField>("score_0");
		myScore.text = sco[0].ToString();
		TextField eScore = scoreMC.getChildByName<TextField>("score_1");
		eScore.text = sco[1].ToString();
		
		MovieClip m0 = scoreMC.getChildByName<MovieClip>("left");
		MovieClip m1 = scoreMC.getChildByName<MovieClip>("right");
		m0.gotoAndStop(gData.curUniform+1);
		m1.gotoAndStop(main.curEnemyUniform+1);
		TextField t0 = scoreMC.getChildByName<TextField>("txt0");
		TextField t1 = scoreMC.getChildByName<TextField>("txt1");
		t0.text = myName;
		t1.text = eName;
		int nVal = gData.inning+1;
		MovieClip m = scoreMC.getChildByName<MovieClip>("ning");
		m.gotoAndStop(gData.inning+1);
		MovieClip th = scoreMC.getChildByName<MovieClip>("th");
		// The suffix clip has four frames: innings 1 to 3 use their own frame and every later
		// inning uses frame 4, e.g. inning index 5 gives nVal 6 and frame 4.
		if(nVal < 4){
			th.gotoAndStop(nVal);
		}else{
			th.gotoAndStop(4);
		}
	}

	/// <summary>
	/// Jumps the result clip to frame num, localizes its title, and fills res_0 to res_2, so
	/// _resArr needs at least three entries.
	/// </summary>
	public void dspResult(int num,string[] _resArr){
		MovieClip result = mPannel.getChildByName<MovieClip>("result");
		result.gotoAndStop(num);
		MovieClip title = result.getChildByName<MovieClip>("title");
		MovieClip mc = title.getChildByName<MovieClip>("mc");
		gData.chgLanguageMC(mc);

		for(int i=0;i<3;i++){
			TextField t = mPannel.getChildByName<TextField>("res_"+i);
			t.text = _resArr[i];
		}
	}

	public void showHigh(){
		MovieClip high = mPannel.getChildByName<MovieClip>("high");
		high.play();
		high.visible =true;
	}

	// mini game
	public void makeGameOver3(Stage _stage, int _score ,int _gold, int _batGold, CspinMode _main){
		spinMain = _main;
		enabled = true;
		btArr = new ArrayList();
		gData = CgameData.instance;
		bi = ((float)Screen.width) / 1024f;
		float scaleH = ((float)Screen.height) / 768f;
		mPannel = new MovieClip("horiSWF/pannel.swf:resPannel");
		mPannel.scaleY = mPannel.scaleX = Mathf.Min(bi,scaleH) ;
		// At 1024x768, bi and the scale are 1, so the panel starts half its width beyond the right
		// edge and slides in from there.
		mPannel.x = ((float)Screen.width)+mPannel.width/2f/bi;
		mPannel.y = 0;
		mPannel.gotoAndStop(3);
		mType = 3;
		_stage.addChild(mPannel);
		
		// Unlike the other variants, this handler only slides the panel; no count-up or trophies
		// follow.
		mPannel.addEventListener(CEvent.ENTER_FRAME,_onEnterFrame2);

		MovieClip m = mPannel.getChildByName<MovieClip>("high");
		m.stop();
		m.visible = false;
		TextField txt = mPannel.getChildByName<TextField>("txt");
		txt.text = _score.ToString();
		TextField hscore = mPannel.getChildByName<TextField>("hscore");
		hscore.text = string.Format("{0:#,###0}", gData.miniHighScore);
		// The mini-game best is compared against and stored from _score, while the text above shows
		// the old best.
		if(_score > gData.miniHighScore){
			gData.miniHighScore = _score;
		}

		TextField gtxt = mPannel.getChildByName<TextField>("gtxt");
		gtxt.text = string.Format("{0:#,###0}", _gold);

		// Only bt1 and bt2 are wired, matching miniClick: id 1 submits the mini best to
		// leaderboard 2, and id 2 replays; bt2 also shows _batGold as its price.
		for(int i=1;i<3;i++){
			MovieClip mc = mPannel.getChildByName<MovieClip>("bt"+i);
			CmyInstButton bt = new CmyInstButton(mc);
			bt.id = i;
			bt.mPress+=miniClick;
			btArr.Add(bt);
			if(i==2){
				TextField price = mc.getChildByName<TextField>("price");
				price.text = _batGold.ToString();
			}
		}
	}
	public void clear_mini(Stage _stage){
		// Null checks let this run even when makeGameOver3 never built the panel or buttons.
		if(btArr != null){
			foreach(CmyInstButton bt in btArr){
				if(bt != null){
					bt.mPress-=miniClick;
					bt.clear();
				}
			}
		}
		if(mPannel != null){
			_stage.removeChild(mPannel);
		}
	}
	void miniClick(MovieClip tMC,int id){
		if(id==0){
		}else if(id ==1){
			spinMain.mScenenCnr.PGP_sendScore(2,gData.miniHighScore);
		}else if(id ==2){
			spinMain.replay();
		}
	}


	// trpDoubleplay
	public void makeGameOver2(int type){
		enabled = true;
		btArr = new ArrayList();
		gData = CgameData.instance;
		bi = ((float)Screen.width) / 1024f;
		float scaleH = ((float)Screen.height) / 768f;
		mPannel = new MovieClip("horiSWF/pannel.swf:resPannel");
		mPannel.scaleY = mPannel.scaleX = Mathf.Min(bi,scaleH) ;
		mPannel.x = ((float)Screen.width)+mPannel.width/2f/bi;
		mPannel.y = 0;
		mPannel.gotoAndStop(2);
		mType = 2;
		stage.addChild(mPannel);

		mPannel.addEventListener(CEvent.ENTER_FRAME,_onEnterFrame);

		MovieClip m = mPannel.getChildByName<MovieClip>("high");
		m.stop();
		m.visible = false;
		TextField txt = mPannel.getChildByName<TextField>("txt");
		txt.text = "0";
		TextField hscore = mPannel.getChildByName<TextField>("hscore");
		hscore.text = string.Format("{0:#,###0}", gData.trHighScore);

		TextField rs = mPannel.getChildByName<TextField>("res_0");
		TextField rb = mPannel.getChildByName<TextField>("res_1");
		rs.text = gData.strikeCnt.ToString();
		rb.text = gData.ballCnt.ToString();


		curPoint = 0;
		// Count-up step is about a thirtieth of the total, clamped to at least 500: a total of
		// 60000 steps 2000 per frame (30 frames), while 6000 is raised to 500 (12 frames).
		dScore = Mathf.CeilToInt( gData.totalPoint/30);
		dScore = Mathf.Clamp(dScore,500,10000000);
		
		// Trophy slots a0 to a4 rest on their first frame until makeTropi flips one to frame 2.
		for(int i=0;i<5;i++){
			MovieClip mc = mPannel.getChildByName<MovieClip>("a"+i);
			mc.stop();
		}

		// Buttons bt0 to bt2 get ids 0 to 2, which btClick maps to submit score, main menu and
		// replay.
		for(int i=0;i<3;i++){
			MovieClip mc = mPannel.getChildByName<MovieClip>("bt"+i);
			CmyInstButton bt = new CmyInstButton(mc);
			bt.id = i;
			bt.mPress+=btClick;
			btArr.Add(bt);
		}

	}

		
	public void makeGameOver(int type){
		enabled = true;
		btArr = new ArrayList();
		gData = CgameData.instance;
		bi = ((float)Screen.width) / 1024f;
		float scaleH = ((float)Screen.height) / 768f;
		mPannel = new MovieClip("horiSWF/pannel.swf:resPannel");
		mPannel.scaleY = mPannel.scaleX = Mathf.Min(bi,scaleH) ;
		mPannel.x = ((float)Screen.width)+mPannel.width/2f/bi;
		mPannel.y = 0;
		stage.addChild(mPannel);

		mPannel.addEventListener(CEvent.ENTER_FRAME,_onEnterFrame);
		
		// type serves both as the panel frame and as mType, which later chooses the leaderboard.
		mType = type;
		mPannel.gotoAndStop(type);

		TextField txt = mPannel.getChildByName<TextField>("txt");
		MovieClip goldBox = mPannel.getChildByName<MovieClip>("goldBox");
		TextField goldTxt = goldBox.getChildByName<TextField>("txt");

		txt.text = "0";
		goldTxt.text = main.curGoldBall.ToString();
		for(int i=0;i<3;i++){
			TextField t = mPannel.getChildByName<TextField>("res_"+i);
			t.text = "0";
		}

		curPoint = 0;
		dScore = Mathf.CeilToInt( gData.totalPoint/30);
		// Same step rule as makeGameOver2, but clamped to 1000 to 10000 per frame.
		dScore = Mathf.Clamp(dScore,1000,10000);
		
		int num =0;
		num = gData.gameResult[0];

		// bt0 submits (id 0) and bt1 replays (id 2); the main-menu id 1 has no button on this
		// panel.
		for(int i=0;i<2;i++){
			MovieClip mc = mPannel.getChildByName<MovieClip>("bt"+i);
			CmyInstButton bt = new CmyInstButton(mc);
			if(i==0){
				bt.id = 0;
			}else if(i==1){
				bt.id = 2;
			}
			bt.mPress+=btClick;
			btArr.Add(bt);
		}
		
		for(int i=0;i<5;i++){
			MovieClip mc = mPannel.getChildByName<MovieClip>("a"+i);
			mc.stop();
		}

		MovieClip m = mPannel.getChildByName<MovieClip>("high");
		m.visible = false;
		TextField hscore = mPannel.getChildByName<TextField>("hscore");
		hscore.text = string.Format("{0:#,###0}", gData.highPoint);

		// Frames of "gop" are one below the face's gold multiplier; a multiplier of 1 or less hides it.
		int uVal = gData.price_face[gData.curFace,0];
		MovieClip pMC = mPannel.getChildByName<MovieClip>("gop");
		if(uVal >1){
			pMC.gotoAndStop(uVal-1);
		}else{
			pMC.visible = false;
		}
	}

	/// <summary>
	/// num is the filled fraction of a 177-pixel bar: 0.5 clips it to 88.5 wide, and 0 hides the
	/// bar entirely.
	/// </summary>
	void dspLevelGauge(float num,int _score,int _curLevel){
		MovieClip mc = mPannel.getChildByName<MovieClip>("levels");
		MovieClip g = mc.getChildByName<MovieClip>("gauge");
		TextField t_gauge = g.getChildByName<TextField>("txt");
		MovieClip m = g.getChildByName<MovieClip>("gauge");
		TextField t_level = mc.getChildByName<TextField>("txt");
		t_level.text = _curLevel.ToString();
		t_gauge.text = _score.ToString();
		if(num == 0){
			m.visible = false;
		}else{
			m.visible = true;
			float val = 177*num;
			m.clipRect = new Rect(0, 0, val, 32);
		}
	}
	/// <summary>
	/// Score submission happens only for mType 1 or 2; menu and replay run as coroutines delayed
	/// 0.3 s.
	/// </summary>
	void btClick(MovieClip tMC,int id){
		if(id == 0){
			if(mType ==1){
				main.sceneController.PGP_sendScore(0,gData.highPoint);
			}else if(mType ==2){
				main.sceneController.PGP_sendScore(1,gData.trHighScore);
			}
		}else if(id == 1){
			//mainMenu
			StartCoroutine("goMain",0.3f);
		}else if(id == 2){
			StartCoroutine("replay",0.3f);
		}
	}
	
	/// <summary>
	/// Buttons are unhooked and the panel removed before main takes over; disabling stops this
	/// behaviour's updates.
	/// </summary>
	IEnumerator goMain(float time){
		yield return new WaitForSeconds(time);
		clear();
		stage.removeChild(mPannel);
		main.gotoMain();
		enabled = false;
	}

	IEnumerator replay(float time){
		yield return new WaitForSeconds(time);
		clear();
		stage.removeChild(mPannel);
		main.replay();
		enabled = false;
	}

	/// <summary>
	/// Each frame closes 60% of the remaining gap to center: 1000 px away becomes 400, then 160,
	/// then 64, until within 1 px, when the listener removes itself.
	/// </summary>
	void _onEnterFrame2(CEvent e){
		MovieClip target = e.currentTarget as MovieClip;
		float dest = Screen.width / 2f;
		float dis = dest - target.x;
		if(Mathf.Abs(dis) > 1){
			target.x += dis*0.6f;
		}else{
			target.removeEventListener(CEvent.ENTER_FRAME,_onEnterFrame2);
		}
	}
	void _onEnterFrame(CEvent e){
		MovieClip target = e.currentTarget as MovieClip;
		float dest = Screen.width / 2f;
		float dis = dest - target.x;
		if(Mathf.Abs(dis) > 1){
			target.x += dis*0.6f;
		}else{			
			// Because the listener is removed in the same step, the count-up and trophy sequence
			// start only once.
			StartCoroutine("scoreAni");
			tropiCnt=0;
			StartCoroutine("onTropi",0.5f);
			target.removeEventListener(CEvent.ENTER_FRAME,_onEnterFrame);
		}
	}

	/// <summary>
	/// Skips missionArr entries at or below 0 and makes a trophy for the next positive one, then
	/// reschedules itself every 0.5 s. With {0,3,0,0,2}: the first call awards index 1, the second
	/// skips 2 and 3 and awards 4, leaving tropiCnt at 5 and calling main.tropiEnd. All zeros reach
	/// 5 with no trophy. missionArr needs at least five entries.
	/// </summary>
	IEnumerator onTropi(float wTime){
		yield return new WaitForSeconds(wTime);
		bool res = true;
		if(tropiCnt < 5){
			while(res){
				if(main.missionArr[tropiCnt] > 0){
					res = false;
					break;
				}else{
					tropiCnt++;
					if(tropiCnt > 4){
						res = false;
						break;
					}
				}
			}
			if(tropiCnt < 5){
				makeTropi(tropiCnt,main.missionArr[tropiCnt]);
				tropiCnt++;
			}
			if(tropiCnt == 5){
				main.tropiEnd();
			}else{
				StartCoroutine("onTropi",0.5f);
			}
		}
	}

	public void displayScore(int num, Vector2 pos){
		// Zero or negative amounts show no label; shown labels are removed by _onScore.
		if(num <= 0){return;}
		MovieClip mc = new MovieClip("horiSWF/gameUI.swf:nScore");
		mPannel.addChild(mc);
		mc.x = pos.x;
		mc.y = pos.y;
		mc.addEventListener(CEvent.ENTER_FRAME,_onScore);
		MovieClip m = mc.getChildByName<MovieClip>("mc");
		mc.visible = true;
		TextField t = m.getChildByName<TextField>("txt");
		t.text = "+"+num.ToString();
	}
	public void _onScore(CEvent e){
		MovieClip tMC = e.target as MovieClip;
		int frame = tMC.currentFrame;
		// Removes the floating "+score" label, and this listener, once its animation passes frame 30.
		if(frame > 30){
			tMC.removeEventListener(CEvent.ENTER_FRAME,_onScore);
			mPannel.removeChild(tMC);
		}
	}

	public void makeTropi(int num,int _gold){
		MovieClip m = new MovieClip("horiSWF/pannel.swf:tropiAni");
		MovieClip tropi = m.getChildByName<MovieClip>("tropi");
		mPannel.addChild(m);

		// Modes 4 and 5 show a numbered trophy with its gold and award 10000 times (league + 1)
		// points, e.g. league 0 gives 10000; trophy 2 sits at x = -305 + 2*143 = -19.
		if(gData.gameMode == 4 || gData.gameMode ==5){
			tropi.gotoAndStop(num+1);
			TextField txt = tropi.getChildByName<TextField>("txt");
			txt.text = _gold.ToString();
			m.x = -305+num*143;
			m.y = 620;
			int score = 10000*(gData.curLeague+1);
			displayScore(score,new Vector2(m.x,m.y - 50));
			// While scoreAni is counting, its loop reaches the raised total on its own; otherwise
			// the text is updated here directly.
			if(isScoreAni){
				gData.totalPoint += score;
			}else{
				gData.totalPoint += score;
				TextField t = mPannel.getChildByName<TextField>("txt");
				t.text = string.Format("{0:#,###0}", gData.totalPoint);
			}
			chkHighScore();
		}else{
			// Other modes use trophy frame 6 at a different row and add no points.
			tropi.gotoAndStop(6);
			m.x = -285+num*143;
			m.y = 475;
		}
		MovieClip a = mPannel.getChildByName<MovieClip>("a"+num);
		a.gotoAndStop(2);
		main.mSndManager.playSnd(main.mSndManager.s_tropi);
	}
	public void displayRank(int _rank){
		// Does nothing while myRankTxt is null.
		if(myRankTxt != null){
			myRankTxt.text = string.Format("{0:#,###0}", _rank);
		}
	}

	IEnumerator moveDone(float wTime){
		yield return new WaitForSeconds(wTime);
		StartCoroutine("scoreAni");
	}
	/// <summary>
	/// curPoint may step past the total (total 2500, step 1000 shows 1000, 2000, 3000); the final
	/// line then writes the exact total.
	/// </summary>
	IEnumerator scoreAni(){
		TextField txt = mPannel.getChildByName<TextField>("txt");
		isScoreAni = false;
		while(curPoint < gData.totalPoint ){
			isScoreAni = true;
			curPoint+=dScore;
			txt.text = string.Format("{0:#,###0}", curPoint);
			chkHighScore();
			yield return null;
		}
		isScoreAni = false;
		chkHighScore();
		txt.text = string.Format("{0:#,###0}", gData.totalPoint);
	}
	/// <summary>
	/// Game mode 2 compares against trHighScore, others against highPoint. Once exceeded, the new
	/// total is stored as the best, so later calls compare against the raised value.
	/// </summary>
	public void chkHighScore(){
		int bVal = gData.highPoint;
		if(gData.gameMode == 2){
			bVal = gData.trHighScore;
		}
		
		if(gData.totalPoint >bVal){
			MovieClip m = mPannel.getChildByName<MovieClip>("high");
			m.visible =true;
			TextField t = mPannel.getChildByName<TextField>("hscore");
			t.text = string.Format("{0:#,###0}", gData.totalPoint);
			if(gData.gameMode == 2){
				gData.trHighScore = gData.totalPoint;
			}else{
				gData.highPoint = gData.totalPoint;
			}
		}
	}

	public void levelUpClick(int id){
		// Unsubscribing first means one click is handled; the popup is cleared 0.5 s later.
		mPop.popClick -= levelUpClick;
		mPop.clearBT();
		StartCoroutine("waitAndRemove",0.5f);
	}
	IEnumerator waitAndRemove(float wTime){
		yield return new WaitForSeconds(wTime);
		mPop.clear();
	}
	void nextClick(int id){
	}

	/// <summary>
	/// Removes btClick from every stored button; miniClick buttons are released by clear_mini
	/// instead.
	/// </summary>
	void clear(){
		foreach(CmyInstButton b in btArr){
			if(b != null){
				b.mPress-=btClick;
				b.clear();
			}
		}
	}
}
