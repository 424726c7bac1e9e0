/*
 * Runs a slot-machine batting minigame: pressing the swing button rolls one outcome from odds
 * based on the batting average, spins three reels to show it, then applies it as an out, a hit
 * that moves runners, a score multiplier or a prize. Mode 0 runs inside the main game, with a team
 * scoreboard, pinch hitter, bunt and pause buttons, and rewards sent to gameMain and gConfig. Mode
 * 1 stands alone, with its own sound manager, a gold counter and a cycle bonus. modeSet and setBA
 * must run before _start, which builds the camera, sound, UI, batter and fielders. Each at-bat
 * then flows btPress → spin (or buntBall) → initSpin over the shared state, outCnt, score, gop and
 * baseArr, until three outs start threeOut.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;

public class Cmini:MovieClipOverlayCameraBehaviour{
	/// <summary>
	/// Root SWF clip holding all minigame UI; every child lookup by name goes through it, and clear
	/// removes it from the stage.
	/// </summary>
	public MovieClip tool;
	
	/// <summary>
	/// Button wrappers registered in initGame, kept so clear can detach btPress from each one.
	/// </summary>
	ArrayList btArr;
	/// <summary>
	/// Screen height divided by 768; tool is scaled by it, so screen pixel positions are divided by
	/// it to become tool-local units.
	/// </summary>
	float biY;
	float bi;
	
	/// <summary>
	/// 0 while waiting for input, 1 while a swing or bunt is resolving; btPress ignores the swing
	/// button unless this is 0.
	/// </summary>
	int state;
	/// <summary>
	/// Outcome rolled by spin: 0 out, 1–4 single to homerun, 5 multiplier, 6 prize.
	/// </summary>
	int result;
	
	int outCnt;
	int score;
	
	/// <summary>
	/// Runner flags for first, second and third base at indices 0–2, each 0 or 1.
	/// </summary>
	int[] baseArr;
	/// <summary>
	/// Cumulative thresholds on a 0–100 scale, built by setBA and checked in order by spin.
	/// </summary>
	float[] probArr;
	
	
	
	public int batGold;
	
	public Transform hitter_pf;
	public Transform myBall;
	public Transform effect_1;
	public Transform pfSubi;
	
	
	public Cmain gameMain;
	public CspinMode miniMain;
	
	/// <summary>
	/// Score multiplier that starts at 1, doubles on result 5 and is multiplied by 10 once when the
	/// cycle completes; gold and the final score use score*gop.
	/// </summary>
	int gop;
	
	/// <summary>
	/// One flag per hit type at index result-1, set only by upCycling in mode 1.
	/// </summary>
	int[] cycle;
	bool isCycling;
	
	Transform tSubi;
	
	int playerNum;//spin한명씩
	
	
	
	/// <summary>
	/// Gold currently shown; coGoldAni counts it up toward gameGold+score*gop*batGold.
	/// </summary>
	int miniGold;
	int gameGold;
	
	public int curLeague;
	
	public int gameMode;
	
	/// <summary>
	/// Team scores passed to makeRightInfo; mode 0 shows mScores[0]+score for the batting side.
	/// </summary>
	public int[] mScores;
	
	//UniForm
	public Material[] myUniform;
	public Material[] myFace;
	
	public CgameData gConfig;
	
	public CsndManager mSndManager;
	
	public AudioClip s_score;
	public AudioClip s_end;
	public AudioClip s_end2;

	
	cameraLook myCam;
	
	/// <summary>
	/// Must run before _start, because initGame and later methods read gConfig. It also clears the
	/// pinch flags, which initInning leaves alone, so usePinch stays set across replays until
	/// modeSet runs again.
	/// </summary>
	public void modeSet(int num){
		gConfig = CgameData.instance;
		gameMode = num;
		
		isPinchHitter = false;
		usePinch = false;
	}
	/// <summary>
	/// Returns at once, so setup waits for _start and modeSet and setBA can be called first.
	/// </summary>
	public void Start(){
		return;
	}
	/// <summary>
	/// Mode 1 creates its own sound manager under this object, while mode 0 reuses gameMain's.
	/// loadPlayer and makeTusu create cpr and tSubi, which initSpin and btPress use, so both must
	/// finish before the first button press.
	/// </summary>
	public void _start(){
		myCam = Camera.main.GetComponent<cameraLook>();
		myCam.step = 0;
		myCam.animation.Stop();
		myCam.setMiniCam();
		
		if(gameMode==1){
			GameObject tSound = (GameObject)Instantiate(Resources.Load("sndManager"));
			tSound.transform.parent = this.transform;
			mSndManager = (CsndManager)tSound.GetComponent("CsndManager");
			mSndManager.init();
		}else{
			mSndManager = gameMain.mSndManager;
		}
		mSndManager.playSnd(mSndManager.s_player);
		
		initData();
		initGame();
		
		loadPlayer();
		makeTusu();
		
		
	}
	
	MovieClip prize;
	
	bool usePinch;
	float myAvg;
	
	/// <summary>
	/// Builds cumulative thresholds from num taken as a percent. Example: num 0.3 gives 30, so the
	/// thresholds are 2.4 (homerun), 6.9, 14.4 and 28.5 (single). Mode 1 adds 1.5 to reach 30.0
	/// (multiplier), then 0.9 to reach 30.9 (prize). Mode 0 sets probArr[4] to 0, so the multiplier
	/// can never be rolled, and its prize threshold becomes 29.4. Any roll above the last threshold
	/// is an out.
	/// </summary>
	public void setBA(float num){
		myAvg = num;
		
		float baPercent = num*100;
		
		float[] per = {
			
			0.08f,
			0.15f,
			0.25f,
			0.47f,
			0.05f,
			0.03f,
		};
		
		probArr = new float[6];
		
		// Local accumulator that shadows the field gop; the multiplier itself is not touched here.
		float gop = 0;
		for(int i=0;i<4;i++){
			gop += baPercent*per[i];
			probArr[i] = gop;
		}
		if(gameMode==0){
			probArr[4] = 0;
		}else{
			gop += baPercent*per[4];
			probArr[4] = gop;
		}
		gop += baPercent*per[5];
		probArr[5] = gop;
	}
	
	/// <summary>
	/// True when the first four entries sum to exactly 3, which with 0/1 flags means three of the
	/// four hit types.
	/// </summary>
	bool chkSemiCycle(int[] semi){
		int sum = 0;
		for(int i=0;i<4;i++){
			sum += semi[i];
		}
		if(sum==3){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Entries are only ever set to 1, so a sum of 4 means a single, double, triple and homerun
	/// have all been hit.
	/// </summary>
	bool chkCycle(){
		int sum = 0;
		for(int i=0;i<4;i++){
			sum += cycle[i];
		}
		if(sum==4){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Picks a random starting face index from 0 to 9 and zeroes the per-inning counters, without
	/// touching any display because tool does not exist yet when _start calls this.
	/// </summary>
	public void initData(){
		playerNum = Random.Range(0,10);
		gameGold = 0;
		miniGold = 0;
		gop = 1;
		outCnt = 0;
		score = 0;
		baseArr = new int[3];
		cycle = new int[4];
		isCycling = false;
	}
	
	/// <summary>
	/// Same reset as initData but keeps playerNum, redraws every counter and opens a new at-bat
	/// through initSpin; replay calls it.
	/// </summary>
	public void initInning(){
		miniGold = 0;
		gameGold = 0;
		isCycling = false;
		gop = 1;
		outCnt = 0;
		score = 0;
		baseArr = new int[3];
		cycle = new int[4];
		
		dspOutCnt();
		dspScore();
		dspBase();
		dspGold();
		dspCycling();
		
		initSpin();
		mSndManager.playSnd(mSndManager.s_player);
	}
	
	/// <summary>
	/// Mode 0 dresses the pitcher and two fielders in gameMain's enemy uniform; mode 1 picks one of
	/// 16 at random, excluding the player's own. Every figure goes into mySubi so clear can destroy
	/// it.
	/// </summary>
	public void makeTusu(){
		mySubi = new ArrayList();
		
		int uniNum = 0;
		if(gameMode==0){
			uniNum = gameMain.curEnemyUniform;
		}else{
			ArrayList uniList = new ArrayList();
			for(int i=0;i<16;i++){
				uniList.Add(i);
			}
			// The list holds 0–15 in order, so removing at index curUniform removes that same
			// value; curUniform 3 leaves 15 choices without 3.
			uniList.RemoveAt(gConfig.curUniform);
			int tRan = Random.Range(0,uniList.Count);
			uniNum = (int)uniList[tRan];
		}
		
		tSubi = (Transform)Instantiate(pfSubi);
		Csubi cSubi = tSubi.GetComponent<Csubi>();
		cSubi.changeUniform2(myUniform[uniNum]);
		cSubi.enabled = false;
		// The pitcher stands at the origin in a looping idle until shotBall or buntBall switches
		// it to a single pitch.
		tSubi.animation.wrapMode = WrapMode.Loop;
		tSubi.animation.Play("pichIdle");
		tSubi.position = new Vector3(0,0,0);
		tSubi.parent = this.transform;
		mySubi.Add(tSubi);
		
		for(int i=0;i<2;i++){
			Transform fielder = (Transform)Instantiate(pfSubi);
			Csubi cFielder = fielder.GetComponent<Csubi>();
			cFielder.changeUniform2(myUniform[uniNum]);
			cFielder.enabled = false;
			fielder.animation.wrapMode = WrapMode.Once;
			fielder.animation.Play("subi_idle_2");
			
			if(i==0){
				fielder.position = new Vector3(-40,0,-10);
			}else if(i==1){
				fielder.position = new Vector3(40,0,-10);
			}
			// Both fielders stand at z -10, 40 units to either side, turned toward the batting
			// area near z 45.
			fielder.LookAt(new Vector3(0,0,45));
			fielder.parent = this.transform;
			mySubi.Add(fielder);
		}
	}
	
	ArrayList mySubi;
	float oldAVG;
	bool isPinchHitter;
	
	Cplayer cpr;
	
	
	/// <summary>
	/// Visual only, since spin rolls the outcome separately. The ball spawns near the batter at z
	/// 43.5 and flies up toward negative z with random sideways drift. Its Cball and CuiBall
	/// scripts are disabled so only the rigidbody moves it, and the ball and hit effect are
	/// destroyed after 1.5 seconds.
	/// </summary>
	public void shotBall(){
		
		
		tSubi.animation.wrapMode = WrapMode.Once;
		tSubi.animation.Play("pitch0");
		tSubi.LookAt(new Vector3(0,0,1));
		
		Vector3 tarPos = new Vector3(0.0f,2.3f,43.5f);
		Transform bulletObj = (Transform)Instantiate(myBall, tarPos, Quaternion.identity);
		bulletObj.parent = this.transform;
		
		bulletObj.rigidbody.velocity = new Vector3(Random.Range(-10.0f,10.0f),15,-50);
		bulletObj.gameObject.layer = 11;
		Cball bMove = (Cball)bulletObj.GetComponent("Cball");
		bMove.enabled = false;
		CuiBall bMove2 = (CuiBall)bulletObj.GetComponent("CuiBall");
		bMove2.enabled = false;
		
		Destroy(bulletObj.gameObject, 1.5f);
		
		Transform effect = (Transform)Instantiate(effect_1, tarPos, Quaternion.identity);
		effect.parent = this.transform;
		
		Destroy(effect.gameObject, 1.5f);
		
		// The loop keeps playing until playSnd stops the audio source, which spin does after the
		// second reel.
		playLoop(s_score);

		mSndManager.playSnd(mSndManager.s_hit);
		mSndManager.playSnd(mSndManager.s_wow);
	}
	/// <summary>
	/// Waits wTime so the bunt animation started in btPress leads, then rolls a slow, flat ball.
	/// After 1.5 seconds it moves runners up one base and records an out. No reels spin, and no run
	/// can score because chkCanBunt offers the bunt only when third is empty.
	/// </summary>
	IEnumerator buntBall(float wTime){
		
		yield return new WaitForSeconds(wTime);
		
		
		tSubi.animation.wrapMode = WrapMode.Once;
		tSubi.animation.Play("pitch0");
		tSubi.LookAt(new Vector3(0,0,1));
		
		
		
		Vector3 tarPos = new Vector3(0.0f,2.3f,43.5f);
		Transform bulletObj = (Transform)Instantiate(myBall, tarPos, Quaternion.identity);
		bulletObj.parent = this.transform;
		
		bulletObj.rigidbody.velocity = new Vector3(Random.Range(-10.0f,10.0f),0,-20);
		bulletObj.gameObject.layer = 11;
		// Removing the scripts leaves the ball to physics alone, as in shotBall.
		Destroy(bulletObj.GetComponent("Cball"));
		Destroy(bulletObj.GetComponent("CuiBall"));
		Destroy(bulletObj.gameObject, 1.5f);
		
		Transform effect = (Transform)Instantiate(effect_1, tarPos, Quaternion.identity);
		effect.parent = this.transform;
		Destroy(effect.gameObject, 1.5f);
		
		mSndManager.playSnd(mSndManager.s_hit);
		mSndManager.playSnd(mSndManager.s_wow);
		
		yield return new WaitForSeconds(1.5f);
		
		// Walks second, then first, so a runner moved from first onto second is not moved again;
		// {1,1,0} becomes {0,1,1}. Third is skipped because a bunt is only offered with third
		// empty, which keeps i+1 inside the array.
		for(int i =1;i>=0;i--){
			if(baseArr[i]>0){
				baseArr[i+1] = 1;
				//방출용 
				baseArr[i] = 0;
			}
		}
		displayBase();
		// A bunt is offered only with fewer than two outs, so this count stays below three and
		// threeOut is never needed here.
		outCnt+=1;
		displayOut(outCnt);
		displayResult("bunt");
		
		yield return new WaitForSeconds(1.5f);

		initSpin();
	}
	
	/// <summary>
	/// true plays the win line and background; false hides the line and rests the background on
	/// frame 1.
	/// </summary>
	public void bingo(bool res){
		
		MovieClip tools = tool.getChildByName<MovieClip>("tools");
		MovieClip line = tools.getChildByName<MovieClip>("line");
		MovieClip back = tools.getChildByName<MovieClip>("back");
		
		if(res){
			line.play();
			line.visible = true;
			back.play();
		}else{
			line.stop();
			line.visible = false;
			back.gotoAndStop(1);
		}
		
	}
	
	/// <summary>
	/// Loads tool, scales it to the screen height, and registers buttons with the ids btPress
	/// switches on: 0 swing, 1 pinch, 2 bunt, 3 pause. Mode 0 hides the mode-1 panels and drops the
	/// league clip. Mode 1 hides pause and pinch and shows the league frame and batGold.
	/// </summary>
	public void initGame(){
		
		btArr = new ArrayList();
		
		biY = Screen.height/768.0f;
		
		tool = new MovieClip("horiSWF/minigame.swf:tool");
		
		tool.scaleY = tool.scaleX = biY;
		tool.x = 0;
		
		stage.addChild(tool);
		
		
		
		// On screens narrower than 1.46:1, each top-level child shrinks by a tenth of the
		// shortfall. For 4:3 (about 1.333), 1-0.127×0.1 gives about 0.987, clamped to 0.8–1.0.
		float RATIO = ((float)Screen.width)/((float)Screen.height);
		if(RATIO<1.46f){
			
			RATIO = 1.46f-RATIO;
			RATIO = 1-RATIO*0.1f;
			RATIO = Mathf.Clamp(RATIO, 0.8f,1.0f);
			
			for(int i =0;i<tool.numChildren;i++){
				MovieClip tmc = tool.getChildAt(i) as MovieClip;
				tmc.scaleY = tmc.scaleX = RATIO;
			}
			
		}
		
		
		
		MovieClip tools = tool.getChildByName<MovieClip>("tools");
		// Dividing by biY turns half the screen width into tool units, since tool itself is scaled
		// by biY.
		tools.x = Screen.width/2.0f/biY;
		
		bingo(false);
		
		MovieClip anis = tools.getChildByName<MovieClip>("anis");
		// clipRect masks the reel strips to their window.
		anis.clipRect = new Rect(0,3,397,184);
		
		for(int i =0;i<3;i++){
			MovieClip ani  = anis.getChildByName<MovieClip>("ani"+i);
			ani.stop();
		}
		
		MovieClip info = tool.getChildByName<MovieClip>("info");
		info.x = Screen.width/biY;
		
		
		
		MovieClip bt = tool.getChildByName<MovieClip>("bt");
		bt.x = Screen.width/2.0f/biY;
		
		
		CmyInstButton btInst = new CmyInstButton(bt);
		btInst.mPress+= new myHnd(btPress);
		btInst.id=0;
		btArr.Add(btInst);
		
		state = 0;
		
		MovieClip pinch = tool.getChildByName<MovieClip>("pinch");
		gConfig.chgLanguageMC(pinch);
		
		
		MovieClip bunt = tool.getChildByName<MovieClip>("bunt");
		bunt.visible = false;
		
		MovieClip pauseBT = tool.getChildByName<MovieClip>("pauseBT");
		
		MovieClip league = tool.getChildByName<MovieClip>("league");
		
		if(gameMode==0){
			MovieClip info2 = tool.getChildByName<MovieClip>("info");
			info2.visible = false;
			
			MovieClip scoreMC = tool.getChildByName<MovieClip>("scoreMC");
			scoreMC.visible = false;
			MovieClip cycling = tool.getChildByName<MovieClip>("cycling");
			cycling.visible = false;
			
			pinch.x = Screen.width/biY;
			
			CmyInstButton btInst2 = new CmyInstButton(pinch);
			btInst2.mPress+= new myHnd(btPress);
			btInst2.id=1;
			btArr.Add(btInst2);
			
			CmyInstButton btInst3 = new CmyInstButton(bunt);
			btInst3.mPress+= new myHnd(btPress);
			btInst3.id=2;
			btArr.Add(btInst3);
			bunt.x = bt.x+200/biY;
			
			
			
			CmyInstButton btInst4 = new CmyInstButton(pauseBT);
			btInst4.mPress+= new myHnd(btPress);
			btInst4.id=3;
			btArr.Add(btInst4);
			
			
			tool.removeChild(league);
		}else if(gameMode==1){
			pauseBT.visible = false;
			pinch.visible = false;
			
			scoreOn(false);
			dspOutCnt();
			dspBase();
			dspScore();
			dspCycling();
			
			
			MovieClip mc = league.getChildByName<MovieClip>("mc");
			mc.gotoAndStop(curLeague+1);
			
			TextField txt = league.getChildByName<TextField>("txt");
			txt.text = string.Format("{0:#,###0}", batGold);
		}	
		
		goldLight (false);
		dspGold();
		
		dspAvg(myAvg);
		
		
	}
	
	/// <summary>
	/// Mode 1 only. Maps result 1–4 to index 0–3 and lights that slot the first time it is hit. On
	/// the first completion of all four it sets isCycling, so the ×10 applies only once per inning.
	/// </summary>
	void upCycling(int num){
		if(gameMode==1){
			num-=1;
			
			MovieClip cycling = tool.getChildByName<MovieClip>("cycling");
			
			if(cycle[num]==0){
				cycle[num] = 1;
				MovieClip cyc = cycling.getChildByName<MovieClip>("cyc"+num);
				cyc.gotoAndPlay(3);
			}
			
			if( (!isCycling)&&chkCycle() ){
				isCycling = true;
				gop*=10;
				
				MovieClip title = cycling.getChildByName<MovieClip>("title");
				title.play();
				
				myCam.showColorPaper();
				mSndManager.playSnd(mSndManager.s_fanfare);
			}
		}
	}
	
	/// <summary>
	/// Resets each slot to its unlit frame 1 and labels it through inner frame i+1.
	/// </summary>
	public void dspCycling(){
		if(gameMode!=0){
			MovieClip cycling = tool.getChildByName<MovieClip>("cycling");
			MovieClip title = cycling.getChildByName<MovieClip>("title");
			title.stop();
			
			cycling.x = Screen.width/biY;
			
			for(int i=0;i<4;i++){
				MovieClip cyc = cycling.getChildByName<MovieClip>("cyc"+i);
				MovieClip tmc = cyc.getChildByName<MovieClip>("tmc");
				cyc.gotoAndStop(1);
				tmc.gotoAndStop(i+1);
			}
		}
	}
	
	/// <summary>
	/// Adds num to gConfig.totalPoint, pops "+num" near the top centre and refreshes the total; it
	/// needs the gameScore clip that makeScoreBoard adds.
	/// </summary>
	public void displayPoint(int num){
		MovieClip gameScore = tool.getChildByName<MovieClip>("gameScore");
		TextField txt = gameScore.getChildByName<TextField>("txt");
		
		gConfig.totalPoint += num;
		
		displayScore(num, new Vector2(Screen.width/2.0f, Screen.height*0.2f));
		
		txt.text = string.Format("{0:#,###0}", gConfig.totalPoint);
	}
	
	/// <summary>
	/// displayPoint(0) only fills in the total text, since displayScore skips amounts of zero or
	/// less.
	/// </summary>
	public void makeScoreBoard(){
		MovieClip gameScore = new MovieClip("horiSWF/gameUI.swf:goldBox");
		gameScore.name = "gameScore";
		gameScore.x = Screen.width/biY;
		gameScore.y = 33;
		
		tool.addChild(gameScore);
		
		displayPoint(0);
	}
	
	/// <summary>
	/// Builds the mode-0 scoreboard. displayOut, displayTeamScore, dspTeamName and displayBase all
	/// look up "rightInfo", so this must run before any of them. The ball, strike and pitch texts
	/// are blanked and the speed clip is hidden.
	/// </summary>
	public void makeRightInfo(string tName0, string tName1, int team0, int team1, int score0, int score1){
		MovieClip rightInfo = new MovieClip("horiSWF/gameUI.swf:rightInfo2");
		rightInfo.name = "rightInfo";
		tool.addChild(rightInfo);
		
		dspTeamName(tName0, tName1);
		
		MovieClip half = rightInfo.getChildByName<MovieClip>("half");
		half.gotoAndStop(2);
		
		TextField ball = rightInfo.getChildByName<TextField>("ball");
		TextField strike = rightInfo.getChildByName<TextField>("strike");
		TextField pitch = rightInfo.getChildByName<TextField>("pitch");
		ball.text = "";
		strike.text = "";
		pitch.text = "";
		
		MovieClip mph = rightInfo.getChildByName<MovieClip>("mph");
		mph.visible = false;
		
		MovieClip t0 = rightInfo.getChildByName<MovieClip>("t0");
		MovieClip t1 = rightInfo.getChildByName<MovieClip>("t1");
		t0.gotoAndStop(team0+1);
		t1.gotoAndStop(team1+1);
		
		mScores = new int[]{score0,score1};
		displayTeamScore(score0,score1);
		
		dspOutCnt();
		dspBase();
		dspScore();
	}
	
	/// <summary>
	/// Frame 1 is unlit, frame 2 lit, and frame 3 plays the lighting animation used for the newest
	/// out; with num 2, the first light stays lit and the second animates. Three or more lights all
	/// three.
	/// </summary>
	public void displayOut(int num){
		MovieClip rightInfo = tool.getChildByName<MovieClip>("rightInfo");
		MovieClip o_0 = rightInfo.getChildByName<MovieClip>("o_0");
		MovieClip o_1 = rightInfo.getChildByName<MovieClip>("o_1");
		MovieClip o_2 = rightInfo.getChildByName<MovieClip>("o_2");
		
		if(num==0){
			o_0.gotoAndStop(1);
			o_1.gotoAndStop(1);
			o_2.gotoAndStop(1);
		}else if(num==1){
			o_0.gotoAndPlay(3);
			o_1.gotoAndStop(1);
			o_2.gotoAndStop(1);
		}else if(num==2){
			o_0.gotoAndStop(2);
			o_1.gotoAndPlay(3);
			o_2.gotoAndStop(1);
		}else{
			o_0.gotoAndStop(2);
			o_1.gotoAndStop(2);
			o_2.gotoAndPlay(3);
		}
	}
	
	public void displayTeamScore(int upNum, int downNum){
		MovieClip rightInfo = tool.getChildByName<MovieClip>("rightInfo");
		TextField upScore = rightInfo.getChildByName<TextField>("upScore");
		TextField downScore = rightInfo.getChildByName<TextField>("downScore");
		
		upScore.text = upNum.ToString();
		downScore.text = downNum.ToString();
	}
	
	public void dspTeamName(string myName, string eName){
		MovieClip rightInfo = tool.getChildByName<MovieClip>("rightInfo");
		
		MovieClip names = new MovieClip("horiSWF/font.swf:temp");
		rightInfo.addChild(names);
		names.x = 57;
		names.y = 2.3f;
		
		TextField up = names.getChildByName<TextField>("up");
		TextField down = names.getChildByName<TextField>("down");
		up.text = myName;
		down.text = eName;
	}
	
	/// <summary>
	/// An occupied base plays from frame 2; an empty one rests on frame 1.
	/// </summary>
	public void displayBase(){
		MovieClip rightInfo = tool.getChildByName<MovieClip>("rightInfo");
		
		for(int i=0;i<3;i++){
			MovieClip tMC = rightInfo.getChildByName<MovieClip>("ru_"+i);
			if(baseArr[i]==0){
				tMC.gotoAndStop(1);
			}else{
				tMC.gotoAndPlay(2);
			}
		}
	}
	
	/// <summary>
	/// Restores the time scale that the pause and pinch popups set to 0, which also halts
	/// WaitForSeconds in every running coroutine.
	/// </summary>
	public void closePop(){
		Time.timeScale = 1;
		tool.mouseEnabled = true;
	}
	
	/// <summary>
	/// The state check blocks a second swing while one resolves. A swing starts the reels,
	/// schedules spin after 1 second, hides the buttons, plays the swing animation and launches
	/// shotBall. Pinch and pause freeze time, disable input and open popups, leaving closePop or
	/// resume to re-enable it. Bunt sets state 1 and starts buntBall after 0.3 seconds.
	/// </summary>
	public void btPress(MovieClip tMC, int id){
		
		if(id==0 ){
			if(state == 0){
				state = 1;
				
				MovieClip tools = tool.getChildByName<MovieClip>("tools");
				MovieClip anis = tools.getChildByName<MovieClip>("anis");
				anis.clipRect = new Rect(0,3,397,184);
				
				for(int i =0;i<3;i++){
					MovieClip ani  = anis.getChildByName<MovieClip>("ani"+i);
					ani.gotoAndPlay("ani");
				}
				
				
				// Started by name with a 1-second delay so the ball is in flight before the first
				// reel stops.
				StartCoroutine("spin", 1.0f);
				
				MovieClip bt = tool.getChildByName<MovieClip>("bt");
				bt.visible = false;
				
				MovieClip bunt = tool.getChildByName<MovieClip>("bunt");
				bunt.visible = false;
				
				MovieClip pinch = tool.getChildByName<MovieClip>("pinch");
				pinch.visible = false;
				
				cpr.playAni2("swing1",1);
			
				shotBall();
			}
			
		}else if(id==1){
			tool.mouseEnabled = false;
			Time.timeScale = 0;
			gameMain.gameUI.makePop(10,0,0);
			
			
		}else if(id==2){
			state = 1;
			
			MovieClip tools = tool.getChildByName<MovieClip>("tools");
				
			MovieClip bt = tool.getChildByName<MovieClip>("bt");
			bt.visible = false;
				
			MovieClip bunt = tool.getChildByName<MovieClip>("bunt");
			bunt.visible = false;
				
			MovieClip pinch = tool.getChildByName<MovieClip>("pinch");
			pinch.visible = false;
				
			cpr.playAni2("bunt",1);
			StartCoroutine("buntBall", 0.3f);
		}else if(id==3){
			Time.timeScale = 0;
			gameMain.gameUI.makePop(1,0,0);
			tool.mouseEnabled = false;
			
		}

	}
	
	public void resume(){
		tool.mouseEnabled = true;
	}
	
	
	/// <summary>
	/// num 0–2 picks a stronger average for the next at-bat only: oldAVG is saved, and
	/// isPinchHitter makes initSpin restore it. The odds use baArr while the display uses tbaArr,
	/// so num 0 rolls at 0.65 but shows "0.555". usePinch keeps the pinch button hidden afterwards.
	/// </summary>
	public void pinchHitter(int num){
		isPinchHitter = true;
		oldAVG = myAvg;
		
		float[] baArr = new float[]{0.65f,0.75f,0.9f};
		
		float[] tbaArr = new float[]{0.555f,0.666f,0.777f};
		
		setBA(baArr[num]);
		
		
		
		tool.mouseEnabled = true;
		
		MovieClip pinch = tool.getChildByName<MovieClip>("pinch");
		pinch.visible = false;
		
		
		dspAvg(tbaArr[num]);
		
		usePinch = true;
		mSndManager.playSnd(mSndManager.s_slugger);
	}
	/// <summary>
	/// Jumps the reel to the label "to"+num, whose animation ends on symbol num.
	/// </summary>
	void playAni(MovieClip ani,int num){
		ani.gotoAndPlay("to"+num);
	}
	
	/// <summary>
	/// Rolls the outcome first, then stops the reels 1.1 seconds apart and applies the result.
	/// After 1 more second it opens the next at-bat, unless there are three outs (threeOut takes
	/// over) or a prize (it waits 2 more seconds, then removes the popup).
	/// </summary>
	IEnumerator spin(float wTime){
		
		float mRand = Random.Range(0.0f,100.0f);
		
		int[] rarr;
		// Thresholds are cumulative and checked in order, so each band is the gap from the one
		// before; with a 0.3 average, a roll from 2.4 to 6.9 is a triple.
		if(mRand<probArr[0]){
			result = 4;
			rarr = new int[]{4,4,4};
		}else if(mRand<probArr[1]){
			result = 3;
			rarr = new int[]{3,3,3};
		}else if(mRand<probArr[2]){
			result = 2;
			rarr = new int[]{2,2,2};
		}else if(mRand<probArr[3]){
			result = 1;
			rarr = new int[]{1,1,1};
		}else if(mRand<probArr[4]){
			result = 5;
			rarr = new int[]{5,5,5};
		}else if(mRand<probArr[5]){
			result = 6;
			rarr = new int[]{6,6,6};
		}else{
			// A miss shows three mismatched symbols; mode 0 leaves out symbol 5 because the
			// multiplier is not in play there.
			result = 0;
			
			ArrayList tArr = new ArrayList();
			
			for(int i =0;i<6;i++){
				
				if( (gameMode==0)&&(i==4) ){
					continue;
				}
				
				tArr.Add(i+1);
			}
			
			int tRan = Random.Range(0,tArr.Count);
			int first = (int)tArr[tRan];
			
			int zRan = Random.Range(0,tArr.Count);
			int second = (int)tArr[zRan];
			// second is removed before last is drawn, so last always differs from second and the
			// reels never show three of a kind; first may repeat either one.
			tArr.RemoveAt(zRan);
			
			
			zRan = Random.Range(0,tArr.Count);
			int last = (int)tArr[zRan];
			
			rarr =  new int[]{first,second,last};
			
		}
		
		
		MovieClip tools = tool.getChildByName<MovieClip>("tools");
		MovieClip anis = tools.getChildByName<MovieClip>("anis");
		
		yield return new WaitForSeconds(wTime);
		
		MovieClip ani0 = anis.getChildByName<MovieClip>("ani0");
		playAni(ani0,rarr[0]);
		
		yield return new WaitForSeconds(1.1f);
		mSndManager.playSnd(mSndManager.s_type);
		
		MovieClip ani1 = anis.getChildByName<MovieClip>("ani1");
		playAni(ani1,rarr[1]);
		
		yield return new WaitForSeconds(1.1f);
		mSndManager.playSnd(mSndManager.s_type);
		// playSnd stops the loop started in shotBall before the end sound plays.
		playSnd(s_end);
		
		MovieClip ani2 = anis.getChildByName<MovieClip>("ani2");
		playAni(ani2,rarr[2]);
		
		yield return new WaitForSeconds(1.1f);
		mSndManager.playSnd(mSndManager.s_type);
		
		
		yield return new WaitForSeconds(0.5f);
		
		state = 0;
		
		MovieClip bt = tool.getChildByName<MovieClip>("bt");
		
		// Outs and hits 1–4 each count as an at-bat in gConfig; results 5 and 6 count as neither.
		if(result==0){
			gConfig.miniTasu+=1;
			
			outCnt+=1;
			dspOutCnt();
			displayResult("out");
			mSndManager.playSnd(mSndManager.s_out);
			
			if(outCnt==3){
				StartCoroutine("threeOut", 1.0f);
			}
		}else if(result>0&&result<5){
			
			gConfig.miniTasu+=1;
			gConfig.miniHit+=1;
			bingo(true);
			
			upCycling(result);
			
			if(gameMode==0){
				displayPoint(result*1000);
			}
			
			// Gold per hit is tenths of batGold, multiplied before the integer division; batGold
			// 150 gives 15, 30 and 45. A homerun adds gold only through its runs, in coGoldAni.
			if(result==1){
				displayResult("single");
				gameGold += batGold/10;
			}else if(result==2){
				displayResult("double");
				gameGold += 2*batGold/10;
			}else if(result==3){
				displayResult("triple");
				gameGold += 3*batGold/10;
			}else if(result==4){
				displayResult("homerun");
				mSndManager.playSnd(mSndManager.s_homerun);
			}
			
			// Must precede dspBase and dspScore, because it moves the runners and adds the runs.
			calBase(result);
			
			dspBase();
			dspScore();
			
			mSndManager.playSnd(mSndManager.s_wow2);
			mSndManager.playSnd(mSndManager.s_clear);
			
			StartCoroutine("coGoldAni");
		}else if(result==5){
			
			bingo(true);
			
			// Multipliers stack: two ×2 results make gop 4, and a cycle afterwards makes it 40.
			gop*=2;
			
			dspScore();
			
			mSndManager.playSnd(mSndManager.s_wow2);
			mSndManager.playSnd(mSndManager.s_clear);
			
			scoreOn(true);
			
			StartCoroutine("coGoldAni");
		}else if(result==6){
			
			mSndManager.playSnd(mSndManager.s_fanfare);
			
			prize = new MovieClip("horiSWF/minigame.swf:prize");
			prize.x = Screen.width/2.0f/biY;
			prize.y = Screen.height/2.0f/biY;
			
			tool.addChild(prize);

			MovieClip item = prize.getChildByName<MovieClip>("item");
			
			int iKind = 0;
			int money = 0;
			
			// Ran from 0 to 100 is checked against cumulative bands. Mode 0: 40% 500 gold balls,
			// 15% 1000, 5% 3000; 20/7/3% fire ×1/×2/×3; 6/3/1% cash 5/10/20. Mode 1: 45% batGold,
			// 15% ×5, 5% ×10; 25/7/3% cash 5/10/20.
			float Ran = Random.Range(0.0f,100.0f);
			
			if(gameMode==0){
				if(Ran<40.0f){
					iKind = 1;
					money = 500;
				}else if(Ran<55.0f){
					iKind = 1;
					money = 1000;
				}else if(Ran<60.0f){
					iKind = 1;
					money = 3000;
				}else if(Ran<80.0f){
					iKind = 2;
					money = 1;
				}else if(Ran<87.0f){
					iKind = 2;
					money = 2;
				}else if(Ran<90.0f){
					iKind = 2;
					money = 3;
				}else if(Ran<96.0f){
					iKind = 3;
					money = 5;
				}else if(Ran<99.0f){
					iKind = 3;
					money = 10;
				}else{
					iKind = 3;
					money = 20;
				}
				
				
				
				
			}else{
				
				if(Ran<45.0f){
					iKind = 1;
					money = batGold;
				}else if(Ran<60.0f){
					iKind = 1;
					money = batGold*5;
				}else if(Ran<65.0f){
					iKind = 1;
					money = batGold*10;
				}else if(Ran<90.0f){
					iKind = 3;
					money = 5;
				}else if(Ran<97.0f){
					iKind = 3;
					money = 10;
				}else{
					iKind = 3;
					money = 20;
				}
				
				
				
			}
			
			
			// iKind doubles as the item frame: 1 gold, 2 multiplier, 3 cash.
			item.gotoAndStop(iKind);
			TextField price = item.getChildByName<TextField>("price");
			
			if(iKind==1){
				price.text = string.Format("{0:#,###0}", money);
			}else if(iKind==2){
				price.text = "X"+money;	
			}else if(iKind==3){
				price.text = money.ToString();	
			}
			
			if(gameMode==0){
				if(iKind==1){
					gConfig.goldBall += money;
					
				}else if(iKind==2){
					gameMain.fireCnt += money;
				}else{
					
					//cash
					gConfig.cash+= money;
					
				}
			}else{
				
				if(iKind==1){
					
					gameGold += money;
					StartCoroutine("coGoldAni");
				}else if(iKind==2){
					
					
				}else{
					
					
					//cash
					gConfig.cash+= money;
					
				}
				
			}
			
				 
		}
		
		
		
		
		yield return new WaitForSeconds(1.0f);
		// On the third out the buttons stay hidden, and the threeOut already scheduled ends the
		// inning.
		if( (result==0)&&(outCnt==3) ){
			
		}else if(result==6){
			yield return new WaitForSeconds(2.0f);
			tool.removeChild(prize);
			initSpin();
		}else{
			initSpin();
		}
		
		
		
		
		
	}
	
	/// <summary>
	/// Mode 0 hands control back to gameMain. Mode 1 shows the final panel with score*gop and gold
	/// equal to hit gold plus score*gop*batGold, the same total coGoldAni counts toward.
	/// </summary>
	IEnumerator threeOut(float wTime){
		yield return new WaitForSeconds(wTime);
		if(gameMode==0){
			gameMain.miniOver();
		}else{
			miniMain.makePannel(score*gop,gameGold+score*gop*batGold);
			playSnd(s_end2);
		}
	}
	/// <summary>
	/// Starting lighOff by name lets a call with false cancel a pending one before hiding the
	/// light.
	/// </summary>
	void scoreOn(bool res){
		MovieClip scoreMC = tool.getChildByName<MovieClip>("scoreMC");
		MovieClip light = scoreMC.getChildByName<MovieClip>("light");
		
		if(res){
			light.play();
			
			light.visible = true;
			StartCoroutine("lighOff",2.0f);
		}else{
			StopCoroutine("lighOff");
			light.stop();
			light.visible = false;
		}
		
	}
	IEnumerator lighOff(float wTime){
		yield return new WaitForSeconds(wTime);
		scoreOn(false);	
	}
	
	/// <summary>
	/// In mode 0 without a pinch hitter, num is ignored and the shown average is 0.300 plus 0.01
	/// per upAttack. The value is floored to thousandths and split into digits: 0.35 → 350 →
	/// "0.350", while 1.0 → 1000 has hundreds 10 and shows "1.00".
	/// </summary>
	void dspAvg(float num){
		MovieClip avg = tool.getChildByName<MovieClip>("avg");
		TextField tScore = avg.getChildByName<TextField>("tScore");
		
		float tNum = 0;
		
		if(gameMode==0){
			if(isPinchHitter){
				tNum = num;
			}else{
				tNum = 0.300f+0.01f*gConfig.upAttack;
			}
		}else{
			tNum = num;
		}
		
		tNum = Mathf.Floor(tNum*1000);
		
		int hundreds = Mathf.FloorToInt(tNum/100);
		int tens = Mathf.FloorToInt(tNum/10)%10;
		int ones = Mathf.FloorToInt(tNum)%10;
		
		
		if(hundreds==10){
			tScore.text = "1.00";
		}else{
			tScore.text = "0."+hundreds+ tens + ones;
		}
		
	}
	
	/// <summary>
	/// Prepares the next at-bat. It restores the average after a pinch hitter and clears the win
	/// line. It gives the batter the next face, cycling 0–9, shows the swing button and idles the
	/// batter and pitcher. It re-offers pinch (mode 0, if unused) and bunt, then returns state to
	/// 0.
	/// </summary>
	void initSpin(){
		
		if(isPinchHitter){
			isPinchHitter = false;
			setBA(oldAVG);
			dspAvg(oldAVG);
		}
		
		bingo(false);
		
		cpr.changeFace2(myFace[playerNum]);
		playerNum+=1;
		if(playerNum>9){
			playerNum = 0;
		}
		
		MovieClip bt = tool.getChildByName<MovieClip>("bt");
		bt.visible = true;
		
		cpr.playAni2("idle0",0);
		
		tSubi.animation.wrapMode = WrapMode.Loop;
		
		tSubi.animation.Play("pichIdle");
		tSubi.LookAt(new Vector3(0,0,1));
		
		if( ( gameMode==0 )&&(!usePinch) ){
			MovieClip pinch = tool.getChildByName<MovieClip>("pinch");
			pinch.visible = true;
		}
		
		chkCanBunt();
		
		
		state = 0;
	}
	/// <summary>
	/// Mode 0 only: bunt needs fewer than two outs, third base empty and a runner on first or
	/// second. These limits keep buntBall's advance inside baseArr and its out count below three.
	/// </summary>
	public void chkCanBunt(){
		
		if(gameMode==1){
			return;
		}
		
		MovieClip bunt = tool.getChildByName<MovieClip>("bunt");
		if( (outCnt<2)&&(baseArr[2]==0) ){
			if( ( baseArr[0]==1 )||(baseArr[1]==1) ){
				bunt.visible = true;
			}else{
				bunt.visible = false;
			}
		}else{
			bunt.visible = false;
		}
		
	}
	
	public void replay(){
		initInning();
	}
	
	
	/// <summary>
	/// Mode 0 adds the inning's runs to the batting team's starting score; mode 1 shows runs and,
	/// from 2 up, the multiplier as "x"+gop.
	/// </summary>
	public void dspScore(){
		
		if(gameMode==0){
			displayTeamScore(mScores[0]+score,mScores[1]);
		}else{
			MovieClip scoreMC = tool.getChildByName<MovieClip>("scoreMC");
		
			TextField tScore = scoreMC.getChildByName<TextField>("tScore");
			tScore.text = score.ToString();
		
			TextField tgop = scoreMC.getChildByName<TextField>("tgop");
			if(gop<2){
				tgop.text = "";
			}else{
				tgop.text = "x"+gop;
			}
			
		}
		
	}
	
	public void dspOutCnt(){
		if(gameMode==0){
			displayOut(outCnt);
		}else{
			MovieClip info = tool.getChildByName<MovieClip>("info");
			MovieClip o_0 = info.getChildByName<MovieClip>("out0");
			MovieClip o_1 = info.getChildByName<MovieClip>("out1");
			MovieClip o_2 = info.getChildByName<MovieClip>("out2");
			
			if(outCnt==0){
				o_0.gotoAndStop(1);
				o_1.gotoAndStop(1);
				o_2.gotoAndStop(1);
			}else if(outCnt==1){
				o_0.gotoAndPlay(3);
				o_1.gotoAndStop(1);
				o_2.gotoAndStop(1);
			}else if(outCnt==2){
				o_0.gotoAndStop(2);
				o_1.gotoAndPlay(3);
				o_2.gotoAndStop(1);
			}else{
				o_0.gotoAndStop(2);
				o_1.gotoAndStop(2);
				o_2.gotoAndPlay(3);
			}
		}
	}
	
	
	/// <summary>
	/// Mode 0 draws on the rightInfo scoreboard; mode 1 uses the info panel, with static frames
	/// instead of played ones.
	/// </summary>
	public void dspBase(){
		if(gameMode==0){
		   	displayBase();
		}else{
			MovieClip info = tool.getChildByName<MovieClip>("info");
			MovieClip base1 = info.getChildByName<MovieClip>("base");
			
			for(int i=0;i<3;i++){
				MovieClip tMC = base1.getChildByName<MovieClip>("ru_"+i);
				if(baseArr[i]==0){
					tMC.gotoAndStop(1);
				}else{
					tMC.gotoAndStop(2);
				}
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Same runner logic as calBase. It differs in scaling mode-0 points by curLeague+1 and in
	/// skipping the confetti when gameMode is 2.
	/// </summary>
	public void calBase_test(int num){
		int runs = 0;
		
		for(int i =2;i>=0;i--){
			if(baseArr[i]>0){
				int need = i+num;
				if(need>2){
					runs+=1;
				}else{
					baseArr[need] = 1;
				}
				baseArr[i] = 0;
			}
		}
		if(num==4){
			runs+=1;
		}else{
			baseArr[num-1] = 1;
		}
		
		if(runs>0){
			if(gameMode!=2){
				
				
				myCam.showColorPaper();
			}
			
			score+=runs;
			
			if(gameMode==0){
				displayPoint(runs*10000*(gConfig.curLeague+1));
				gameMain.attPoint += runs;
				
				gameMain.scores[8,0] += runs;
				gameMain.scores[10,0] += runs;
				gameMain.addScore_res = 0;
				
				gameMain.StartCoroutine("addScore",0.5f);
				
			}else if(gameMode==1&&gameMode!=2){
				scoreOn(true);
				
			}
			
		}
	}
	
	
	/// <summary>
	/// num is the batter's bases, 1–4. Runners are visited from third to first so a runner moved
	/// ahead is not visited again, and any move past index 2 scores. Example: {1,1,0} with a
	/// double: second scores, first goes to third and the batter to second, giving {0,1,1} and one
	/// run. A homerun clears the bases and adds the batter's run.
	/// </summary>
	public void calBase(int num){
		
		int runs = 0;
		
		for(int i =2;i>=0;i--){
			if(baseArr[i]>0){
				int need = i+num;
				if(need>2){
					runs+=1;
				}else{
					baseArr[need] = 1;
				}
				
				//방출용 
				baseArr[i] = 0;
			}
		}
		if(num==4){
			runs+=1;
		}else{
			baseArr[num-1] = 1;
		}
		
		
		
		
		if(runs>0){
			
			myCam.showColorPaper();
			
			score+=runs;
			
			// Mode 0 pays 10000 points per run, adds the runs to gameMain's tallies (rows 8 and
			// 10, column 0), then starts gameMain's addScore after 0.5 seconds.
			if(gameMode==0){
				displayPoint(runs*10000);
				
				gameMain.attPoint += runs;
				
				gameMain.scores[8,0] += runs;
				gameMain.scores[10,0] += runs;
				gameMain.addScore_res = 0;
				
				gameMain.StartCoroutine("addScore",0.5f);
			}else if(gameMode==1){
				scoreOn(true);				
			}
		}
	}
	
	/// <summary>
	/// Counts the shown gold from miniGold up to the target every 0.03 seconds, then snaps to it
	/// and reports the gain to miniMain. The step is a thirtieth of the gain, rounded down to tens
	/// and at least 10, all in integer maths: a gain of 1000 gives 33, then 30, so about 34 ticks.
	/// Nothing happens when the gain is zero or less.
	/// </summary>
	IEnumerator coGoldAni(){
		
		
		int targetGold = gameGold+score*gop*batGold;
		
		int plusGold =  targetGold-miniGold;
		
		if(plusGold>0){
			
			int dGold = Mathf.FloorToInt(plusGold/30);
			
			
			dGold = Mathf.FloorToInt(Mathf.Floor(dGold/10)*10);
			
			if(dGold<10){
				dGold = 10;
			}
			
			goldLight(true);
			
			while(miniGold<targetGold){
				
				miniGold += dGold;
				
				dspGold();
				yield return new WaitForSeconds(0.03f);
			}
			
			// The last step can overshoot, so the value is set exactly before the final redraw.
			miniGold = targetGold;
		
			dspGold();
			goldLight(false);
			miniMain.chgGoldBall(plusGold,1);
			
		}
		
		
	}
	
	/// <summary>
	/// Mode 1 only: true plays the gold bar animation; false rests it on frame 1.
	/// </summary>
	public void goldLight(bool res){
		if(gameMode==1){
			MovieClip goldBar = tool.getChildByName<MovieClip>("goldBar");
			MovieClip ani = goldBar.getChildByName<MovieClip>("goldAni");
			
			if(res){
				ani.play();
			}else{
				ani.gotoAndStop(1);
			}
			
		}
	}
	/// <summary>
	/// Mode 0 stops the gold animation and hides the whole bar; mode 1 prints miniGold with
	/// thousands separators.
	/// </summary>
	public void dspGold(){
		MovieClip goldBar = tool.getChildByName<MovieClip>("goldBar");
		
		if(gameMode==0){
			MovieClip ani = goldBar.getChildByName<MovieClip>("goldAni");
			ani.stop();
			
			goldBar.visible = false;
		}else if(gameMode==1){
			TextField txt = goldBar.getChildByName<TextField>("txt");
			
			txt.text = string.Format("{0:#,###0}", miniGold);
		}
		
		
	}
	/// <summary>
	/// flag is a frame label in the text clip, and language 2 loads a separate SWF. The clip goes
	/// on the stage rather than tool, so positions are raw screen pixels and the scale is biY×1.2;
	/// _onResult removes it at frame 35.
	/// </summary>
	public void displayResult(string flag){
		
		MovieClip result;
		if(gConfig.sysLang==2){
		    result= new MovieClip("horiSWF/result_kor.swf:txtAni");
		}else{
		    result= new MovieClip("horiSWF/result.swf:txtAni");
		}
		
		MovieClip txt = result.getChildByName<MovieClip>("txt");
		txt.gotoAndStop(flag);
		
		result.scaleY = result.scaleX = biY*1.2f;
		result.x = Screen.width/2.0f;
		result.y = Screen.height*0.5f;

		stage.addChild(result);
		result.play();
		result.name = "resTxt";
		result.addEventListener(CEvent.ENTER_FRAME,_onResult);
	}
	
	void _onResult(CEvent e){
		MovieClip tMC = e.currentTarget as MovieClip;
		if( tMC.currentFrame >= 35 ){
			stage.removeChild(tMC);
		}
	}
	
	
	/// <summary>
	/// Like loadPlayer, but turned 287 degrees about Y, and it neither advances playerNum nor links
	/// gameMain.
	/// </summary>
	public void menuPlayer(){
		
		Quaternion tQt = Quaternion.Euler(new Vector3(0,287,0));
		
		Vector3 tarPos = new Vector3(3.2f,0,45.0f);//45이 타격존...
		Transform hitter = (Transform)Instantiate(hitter_pf,tarPos,tQt);
		hitter.parent = this.transform;
		
		cpr = (Cplayer)hitter.GetComponent("Cplayer");
		
		cpr.state = -1;
		cpr.SetKinematic(true);
		
		cpr.changeUniform2(myUniform[gConfig.curUniform]);
		cpr.changeFace2(myFace[playerNum]);
		
		cpr.playAni2("idle0",0);
		
	}
	
	public void removePlayer(){
		Destroy(cpr.gameObject);
	}
	
	/// <summary>
	/// Places the batter at (3.2,0,45) facing -z toward the pitcher, kinematic so physics does not
	/// move it. Mode 0 links gameMain and sets the bat level. It advances playerNum so the next
	/// at-bat shows the next face.
	/// </summary>
	public void loadPlayer(){
		
		Quaternion tQt = Quaternion.LookRotation(new Vector3(0,0,-1));
		
		Vector3 tarPos = new Vector3(3.2f,0,45.0f);//45이 타격존...
		Transform hitter = (Transform)Instantiate(hitter_pf,tarPos,tQt);
		hitter.parent = this.transform;
		
		cpr = (Cplayer)hitter.GetComponent("Cplayer");
		
		
		cpr.state = -1;
		cpr.SetKinematic(true);
		
		cpr.changeUniform2(myUniform[gConfig.curUniform]);
		cpr.changeFace2(myFace[playerNum]);
		
		if(gameMode==0){
		    cpr.main = gameMain;
			cpr.changeBat(gConfig.upAttack);
		}
		
		playerNum+=1;
		if(playerNum>9){
			playerNum = 0;
		}
		
		cpr.playAni2("idle0",0);
		
	}
	
	/// <summary>
	/// Plays only when sound effects are on; the loop runs until playSnd or clear stops the source.
	/// </summary>
	public void playLoop(AudioClip sName){
		if(gConfig.soundEffect==1){
			audio.loop = true;
			audio.clip = sName;
			audio.Play();
		}
	}
	
	/// <summary>
	/// Stops the source before checking the setting, so a loop from playLoop ends even with sound
	/// off.
	/// </summary>
	public void playSnd(AudioClip sName){
		audio.Stop();
		if(gConfig.soundEffect==1){
			audio.PlayOneShot(sName);
		}
		
	}
	
	/// <summary>
	/// Amounts of zero or less draw nothing. pos is in screen pixels and is divided by biY because
	/// the popup lives inside the scaled tool.
	/// </summary>
	public void displayScore(int num, Vector2 pos){
		
		if(num<=0){
			
			return;
		}
		
		MovieClip popup = new MovieClip("horiSWF/gameUI.swf:nScore");
		
		tool.addChild(popup);
		popup.x = pos.x/biY;
		popup.y = pos.y/biY;
		popup.addEventListener("ENTER_FRAME", _onScore);
		
		MovieClip mc = popup.getChildByName<MovieClip>("mc");
		popup.visible = true;
		
		
		TextField txt = mc.getChildByName<TextField>("txt");
		txt.text = "+"+num.ToString();
		
	}
	/// <summary>
	/// Removes the popup from tool once its animation passes frame 30.
	/// </summary>
	public void _onScore(CEvent e){
		MovieClip tMC = e.target as MovieClip;
		
		if(tMC.currentFrame>30){
			tool.removeChild(tMC);
		}
	}
	
	
	/// <summary>
	/// Detaches the button handlers, destroys the batter and every figure in mySubi, and stops the
	/// sound and every coroutine so none of them touches destroyed objects. Removing tool also
	/// removes the scoreboards added to it.
	/// </summary>
	public void clear(){
		
		foreach(CmyInstButton btInst in btArr){
			btInst.clear();
			btInst.mPress -= new myHnd(btPress);
		}
		
		Destroy(cpr.gameObject);
		
		for(int i =0;i<mySubi.Count;i++){
			Transform t = (Transform)mySubi[i];
			Destroy(t.gameObject);
		}
		
		
		
		audio.Stop();
		StopAllCoroutines();
		stage.removeChild(tool);
		
		return;
	}
}
