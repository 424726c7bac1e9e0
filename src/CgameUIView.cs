/*
 * Builds and drives the on-screen menus and heads-up display of a baseball pitching game on a
 * pumpkin display stage. It has four kinds of screen: the intro and locker screen rooted at pInfo,
 * the in-game overlay rooted at mg, the team-select screen, and short-lived panels placed straight
 * on the stage (shop, score board, mission, result text, match bracket). Each screen is loaded
 * from a SWF symbol, scaled by biY and filled by finding children by name. Presses reach btPress,
 * shopPress or attPress as integer ids, and popup choices reach myPopClick, myResClick or
 * levelUpClick; these pass game actions on to Cmain and the scene controller. Setup (initGameUI,
 * then introUI, comonUI through an initUI method, or teamUI) must come before the display methods
 * that read those clips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;
using pumpkin.events;

public class CgameUIView : MovieClipOverlayCameraBehaviour
{
	//-----------------------------------------------
	public CgameData gConfig;
	/// <summary>
	/// Root clip of the in-game overlay, or of the team-select screen after teamUI. comonUI and
	/// teamUI create it and clear removes it. Every in-game display method finds its parts under it
	/// by name.
	/// </summary>
	MovieClip mg;
	float bi;
	float biX;
	/// <summary>
	/// Vertical scale factor: screen height over 768, so 768 pixels gives 1 and 1536 gives 2. Root
	/// clips are scaled by it, so x and y set on their children are screen pixels divided by biY.
	/// For example, Screen.width/2/biY is the horizontal centre in child units.
	/// </summary>
	public float biY;
	float arrowScale;
	public Cmain main;
	/// <summary>
	/// Root of the intro and locker screen built by introUI. groundUI, the locker display methods,
	/// dspGoldBox and dspCash look up its children, so they need introUI to have run.
	/// </summary>
	public MovieClip pInfo;
	/// <summary>
	/// Buttons whose mPress is hooked to btPress. Each setup method replaces it with a new list,
	/// and clearBTArr, removeIntro and clear unhook its entries.
	/// </summary>
	public ArrayList btArray;
	/// <summary>
	/// Popup helper created by initGameUI. Every popup method and closePop use it, so initGameUI
	/// must run before any of them, including the tutorial popup that introUI can open.
	/// </summary>
	public Cpopup mPop;
	/// <summary>
	/// Target scaleY that increaseScale and decreaseScale move box toward.
	/// </summary>
	float tScale;
	MovieClip box;
	MovieClip ball;
	MovieClip myBG;
	MovieClip green;
	TextField timeTxt;
	MovieClip itemBT;
	int curItem;
	/// <summary>
	/// Left edge and y of the play button, saved by introUI; _onGoldAni moves coin clips toward
	/// this point.
	/// </summary>
	Vector2 startPos;
	public CsceneController mScenenCnr;
	/// <summary>
	/// Buttons of the current shop screen, hooked to shopPress. makeShop replaces the list and
	/// removeShop unhooks its entries.
	/// </summary>
	ArrayList shopBTArr;
	MovieClip shop;
	Rect gRect = new Rect(0,0,620,43);
	/// <summary>
	/// Buttons hooked to attPress; attPress unhooks all of them before it passes on the chosen id.
	/// </summary>
	ArrayList attBTArr;
	/// <summary>
	/// Running-score animation that scoreAni adds to the score board. removeAni removes this
	/// instance, while changeBoardScore and stopScoreAni find it by the name nAni.
	/// </summary>
	MovieClip nAni;
	int oldTime;
	/// <summary>
	/// Counter stepped by co_makeGold; the coroutine restarts itself until the counter passes 4.
	/// </summary>
	int mGoldCnt;
	MovieClip selTeam;

	/// <summary>
	/// Creates the popup helper. It must be called before introUI shows the tutorial help popup or
	/// before any button opens a popup.
	/// </summary>
	public void initGameUI(){
		mPop = new Cpopup();
	}

	public void pInfo_mouse(bool res){
		this.pInfo.mouseEnabled = res;
	}


	/// <summary>
	/// Unhooks shopPress from each shop button and clears the button before the shop clip leaves
	/// the stage, so no press reaches shopPress after removal. closeInapp runs even when no shop
	/// clip exists.
	/// </summary>
	public void removeShop(){
		if(this.shopBTArr != null){
			foreach( CmyInstButton btn in shopBTArr ){
				btn.clear();
				btn.mPress -= new myHnd(this.shopPress);
			}
		}
		if(this.shop != null){
			this.stage.removeChild(shop);
		}
		this.mScenenCnr.closeInapp();
	}
	/// <summary>
	/// Shows and animates the spinner inside the shop box, or stops and hides it. It reads
	/// this.shop directly, so makeShop must have built the shop. shopPress turns the spinner on
	/// just before an in-app request.
	/// </summary>
	public void playLoading(bool res){
		MovieClip shopbox = this.shop.getChildByName<MovieClip>("box");
		MovieClip loading = shopbox.getChildByName<MovieClip>("loading");
		if(res){
			loading.play();
		}else{
			loading.stop();
		}
		loading.visible = res;
	}
	
	/// <summary>
	/// Builds one of three shop pages, where num is the box frame: 1 for upgrades, 2 for the five a
	/// packages, 3 for the four b packages. In game mode 6 it returns before touching anything. It
	/// opens the in-app session and pauses sound first; removeShop closes the session again. Button
	/// ids follow the page: back is 1, upgrades 2 to 4, a packages 30 to 34, b packages 40 to 43.
	/// shopPress maps these ids back to actions.
	/// </summary>
	public void makeShop(int num){
		if(this.gConfig.gameMode == 6){ return; }
		this.mScenenCnr.initInapp();
		this.mScenenCnr.pauseSound();
		shop = new MovieClip("horiSWF/info.swf:shopScreen");
		this.stage.addChild(shop);
		MovieClip shopbox = this.shop.getChildByName<MovieClip>("box");
		MovieClip mblank = this.shop.getChildByName<MovieClip>("blank");
		// The shop clip is scaled like the other screens, and the blank backdrop is stretched
		// across the full width in the clip's units. At 1280x720, biY is 0.9375 and scaleX is
		// 1280/0.9375/128*1.2 = 12.8.
		this.biY = (float)Screen.height/768;
		this.shop.scaleY = this.shop.scaleX = this.biY;
		mblank.x = -5;
		mblank.scaleY = 7.2f;
		mblank.scaleX = ((float)Screen.width/this.biY/128)*1.2f;
		shopbox.x = (float)Screen.width/this.biY/2;
		this.shopBTArr = new ArrayList();
		// The children below are looked up after this frame change, so they are the ones on page
		// num.
		shopbox.gotoAndStop(num);
		MovieClip closeBT = shopbox.getChildByName<MovieClip>("back");
		this.makeButton(closeBT,this.shopBTArr,1);
		MovieClip loading = shopbox.getChildByName<MovieClip>("loading");
		// The spinner starts hidden and still; playLoading shows it when a purchase is requested.
		loading.stop();
		loading.visible = false;

		if(num == 1){
			for(int i=0; i<3; i++){
			MovieClip upgradeBT = shopbox.getChildByName<MovieClip>("bt_"+i);
			this.makeButton(upgradeBT,this.shopBTArr,2+i);
			}
		}else if(num == 2){
			for(int i=0; i<5; i++){
			MovieClip amc = shopbox.getChildByName<MovieClip>("a"+i);
			MovieClip aGold = amc.getChildByName<MovieClip>("gold");
			aGold.gotoAndStop(i+1);
			MovieClip abt = amc.getChildByName<MovieClip>("bt");
			this.makeButton(abt,this.shopBTArr,30+i);
			TextField priceTxt = abt.getChildByName<TextField>("price");
			TextField t_num = amc.getChildByName<TextField>("num");
			// a_price entries are used as text directly. A count of 0 shows as FREE; other counts
			// get group separators, so 1500 reads x 1,500.
			priceTxt.text = this.gConfig.a_price[i]; // Inapp
			if(this.gConfig.a_num[i] == 0){
				t_num.text = "FREE";
			}else{
				t_num.text = "x "+string.Format("{0:#,###0}", this.gConfig.a_num[i]);
			}
			}
		}else if(num == 3){
			for(int i=0; i<4; i++){
			MovieClip bmc = shopbox.getChildByName<MovieClip>("b"+i);
			MovieClip bGold = bmc.getChildByName<MovieClip>("gold");
			// Gold icons for the b packages use frames 6 to 9 (i+1+5), after the five frames used
			// by the a packages.
			bGold.gotoAndStop(i+1+5);
			MovieClip bbt = bmc.getChildByName<MovieClip>("bt");
			this.makeButton(bbt,this.shopBTArr,40+i);
			TextField bpriceTxt = bbt.getChildByName<TextField>("price");
			TextField bt_num = bmc.getChildByName<TextField>("num");
			bpriceTxt.text = this.gConfig.b_price[i].ToString();  // Inapp
			bt_num.text = "x "+string.Format("{0:#,###0}", this.gConfig.b_num[i]);
			}
		}
	}
    /// <summary>
    /// Wraps a clip in a CmyInstButton, tags it with _id and stores it in barr so removeShop can
    /// unhook it. Every button made here reports to shopPress.
    /// </summary>
    public void makeButton(MovieClip bMC, ArrayList barr, int _id)
	{
		CmyInstButton shopBtn = new CmyInstButton(bMC);
		shopBtn.mPress += new myHnd(this.shopPress);
		shopBtn.id = _id;
		barr.Add(shopBtn);
	}

	/// <summary>
	/// Maps shop button ids to actions. Id 1 resumes sound and closes the shop. Ids 30 to 33 and 40
	/// to 43 show the spinner and request item id-30 of kind 1 or item id-40 of kind 2, so id 42
	/// asks for item 2 of kind 2. Id 34 calls a separate scene-controller method instead of an
	/// in-app request. Ids 2 and 3 do nothing.
	/// </summary>
	public virtual void shopPress(MovieClip tMC, int id){
		if(id == 1){
			this.mScenenCnr.resumeSound();
			this.removeShop();
		}else if(id == 2 || id == 3){
		}else if(id >= 30 && id <34){
			this.playLoading(true);
			this.mScenenCnr.requestInapp(1,id-30);
		}else if(id == 34){
			this.mScenenCnr.openTapjoy();
		}else if(id >= 40 && id <44){
			this.playLoading(true);
			this.mScenenCnr.requestInapp(2,id-40);
		}
	}

	/// <summary>
	/// Toggles the intro screen's children when entering and leaving the locker. true shows every
	/// child except locker, shop and watch; false hides every child except top, back and watch. The
	/// stage's mark clip follows the same flag, so introUI must have added it.
	/// </summary>
	public void groundUI(bool res){
		int pSize = this.pInfo.numChildren;
		MovieClip mark = this.stage.getChildByName<MovieClip>("mark");
		if(res){
			for(int i=0; i<pSize; i++){
			MovieClip tMC = this.pInfo.getChildAt(i) as MovieClip;
			// Showing the ground UI leaves the locker, shop and watch clips as they are.
			if(tMC.name != "locker" && tMC.name != "shop" && tMC.name != "watch"){
				tMC.visible = true;
			}
			}
			mark.visible = true;
		}else{
			for(int i=0; i<pSize; i++){
			MovieClip tMC = this.pInfo.getChildAt(i) as MovieClip;
			// Hiding keeps top and back, so the currency bar and the back button stay usable while
			// the locker is open.
			if(tMC.name != "top" && tMC.name != "back" && tMC.name != "watch"){
				tMC.visible = false;
			}
			}
			mark.visible = false;
		}
	}

	public void introVisible(bool res){
		this.pInfo.visible = res;
	}
	
	/// <summary>
	/// Builds the intro screen on pInfo and hooks each button to btPress with an id: plus_1 and
	/// plus_2 get 101 and 102, stats plus 103, bottom b_0 to b_3 50 to 53, play 30, back -4, locker
	/// tabs 10 to 13, buy0 and buy1 2 and 3, sel 4, arrows 20 and 21. The mark clip is added to the
	/// stage before pInfo, so pInfo draws above it.
	/// </summary>
	public virtual void introUI(){
		this.gConfig = CgameData.instance;
		this.btArray = new ArrayList();
		this.enabled = true;
		this.bi = Screen.width/640f;
		this.biY = (float)Screen.height/768;
		MovieClip mark2 = new MovieClip("horiSWF/pannel.swf:mark");
		mark2.name = "mark";
		this.stage.addChild(mark2);
		mark2.scaleY = mark2.scaleX = this.biY*0.8f;
		// mark sits 120 units from the right edge and 100 down, both scaled by biY. It shows frame
		// curUniform+1 because frames count from 1.
		mark2.x = Screen.width-120*this.biY;
		mark2.y = 100*this.biY;
		mark2.gotoAndStop(this.gConfig.curUniform+1);

		this.pInfo = new MovieClip("horiSWF/info.swf:pInfo");
		this.pInfo.scaleY = this.pInfo.scaleX = this.biY;
		MovieClip top = this.pInfo.getChildByName<MovieClip>("top");
		// pInfo is scaled by biY, so dividing by biY places top at the screen's horizontal centre
		// in pInfo's units; bottom and locker follow the same rule.
		top.x = Screen.width/2/this.biY;
		for(int i=1; i<3; i++){
		MovieClip plus = top.getChildByName<MovieClip>("plus_"+i);
		CmyInstButton plusBtn = new CmyInstButton(plus);
		plusBtn.mPress += new myHnd(this.btPress);
		plusBtn.id = 100+i;
		this.btArray.Add(plusBtn);
		}
		MovieClip stats = this.pInfo.getChildByName<MovieClip>("stats");
		MovieClip splus = stats.getChildByName<MovieClip>("plus");
		CmyInstButton splusBtn = new CmyInstButton(splus);
		splusBtn.mPress += new myHnd(this.btPress);
		splusBtn.id = 103;
		this.btArray.Add(splusBtn);
		this.dspLeagueLevels();
		
		MovieClip riBottom = this.pInfo.getChildByName<MovieClip>("bottom");
		riBottom.x = Screen.width/2/this.biY;
		for(int i=0; i<4; i++){
		MovieClip bBT = riBottom.getChildByName<MovieClip>("b_"+i);
		bBT.gotoAndStop(1);
		CmyInstButton bottomBtn = new CmyInstButton(bBT);
		bottomBtn.mPress += new myHnd(this.btPress);
		bottomBtn.id = 50+i;
		this.btArray.Add(bottomBtn);
		}

		MovieClip play0 = this.pInfo.getChildByName<MovieClip>("play0");
		// play0 is pinned to the right edge. Its left edge and y are kept in startPos, the target
		// of the coin animation in _onGoldAni.
		play0.x = Screen.width/this.biY;
		this.startPos = new Vector2(play0.x-play0.width/2,play0.y);
		CmyInstButton play0Btn = new CmyInstButton(play0);
		play0Btn.mPress += new myHnd(this.btPress);
		play0Btn.id = 30;
		this.btArray.Add(play0Btn);
		
		MovieClip closeBT = this.pInfo.getChildByName<MovieClip>("back");
		CmyInstButton closeBTBtn = new CmyInstButton(closeBT);
		closeBTBtn.mPress += new myHnd(this.btPress);
		closeBTBtn.id = -4;
		this.btArray.Add(closeBTBtn);

		MovieClip locker = this.pInfo.getChildByName<MovieClip>("locker");
		locker.x = Screen.width/2/this.biY;
		locker.visible = false;
		// Locker tabs start on frame 1 (unselected); changeShop moves the chosen one to frame 2.
		for(int i=0; i<4; i++){
		MovieClip lock_bt = locker.getChildByName<MovieClip>("b_"+i);
		lock_bt.gotoAndStop(1);
		CmyInstButton lockBottonBT = new CmyInstButton(lock_bt);
		lockBottonBT.mPress += new myHnd(this.btPress);
		lockBottonBT.id = 10+i;
		this.btArray.Add(lockBottonBT);
		}
		//Inapp
		MovieClip price = locker.getChildByName<MovieClip>("price");
		price.gotoAndStop(1);
		for(int i=0; i<2; i++){
		MovieClip buy_mc = price.getChildByName<MovieClip>("buy"+i);
		CmyInstButton buy_btn = new CmyInstButton(buy_mc);
		buy_btn.mPress += new myHnd(this.btPress);
		buy_btn.id = 2+i;
		this.btArray.Add(buy_btn);
		}
		locker.visible = false;
		MovieClip locker_sel = price.getChildByName<MovieClip>("sel");
		CmyInstButton locker_selBTBtn = new CmyInstButton(locker_sel);
		locker_selBTBtn.mPress += new myHnd(this.btPress);
		locker_selBTBtn.id = 4;
		this.btArray.Add(locker_selBTBtn);
		MovieClip arrow = locker.getChildByName<MovieClip>("arrow");
		for(int i=0; i<2; i++){
		MovieClip arrow_mc = arrow.getChildByName<MovieClip>("a_"+i);
		CmyInstButton arrow_btn = new CmyInstButton(arrow_mc);
		arrow_btn.mPress += new myHnd(this.btPress);
		arrow_btn.id = 20+i;
		this.btArray.Add(arrow_btn);
		}

		// Currency text lives under top and is filled before pInfo joins the stage.
		this.dspGoldBox(this.gConfig.goldBall);
		this.dspCash(this.gConfig.cash);

		this.stage.addChild(this.pInfo);
		// popTuto
		if(this.gConfig.isTutorial == 0 && this.gConfig.gameMode == 4){
			this.mPop.makeHelpPop(this.stage,1);
			this.mPop.popClick += new popListener(myPopClick);
		}
	}

	/// <summary>
	/// Shows the frame for leagueLevel[0], plus one because frames start at 1.
	/// </summary>
	public void dspLeagueLevels(){
		MovieClip levels = this.pInfo.getChildByName<MovieClip>("levels");
		levels.gotoAndStop(this.gConfig.leagueLevel[0]+1);
	}
	/// <summary>
	/// Fills the upgrade stats panel. The title depends on game mode. Speed is maxSpeed truncated,
	/// so 87.9 shows 87 MPH. The fire-ball count comes from item_face_cnt for the current face; the
	/// value 10000 is shown as a dash instead of a number.
	/// </summary>
	public void dspUpStats(){
		MovieClip upstats = this.pInfo.getChildByName<MovieClip>("upstats");
		TextField title = upstats.getChildByName<TextField>("title");
		if(this.gConfig.gameMode == 4){
			title.text = "CLOSER";
		}else{
			title.text = "STARTER";
		}
		// The pitcher's top speed in MPH.
		int speed = (int)this.gConfig.maxSpeed;
		TextField speedTxt = upstats.getChildByName<TextField>("t_0");
		speedTxt.text = speed+" MPH";
		//upstat//
		int bUp = this.gConfig.item_face_cnt[this.gConfig.curFace];
		TextField bTxt = upstats.getChildByName<TextField>("t_1");
		if(bUp == 10000){
			bTxt.text = " -";
		}else{
			bTxt.text = " X "+bUp;
		}
	}
	public void dspSeasonCnt(){
	}

	/// <summary>
	/// Moves the rank panel to the right edge, then writes the league name, lName, gNum and tNum
	/// into it. myLeague 0 reads nationalName and any other value reads americanName, both at index
	/// myLeagueID.
	/// </summary>
	public void displayRank(int myLeague, int myLeagueID,string lName, int gNum, int tNum, bool refresh){
		MovieClip rank1 = this.pInfo.getChildByName<MovieClip>("rank");
		rank1.x = Screen.width/this.biY;
		TextField txt = rank1.getChildByName<TextField>("txt");
			if(myLeague == 0){
				txt.text = this.gConfig.nationalName[myLeagueID];
			}else{
				txt.text = this.gConfig.americanName[myLeagueID];
			}
		TextField txt0 = rank1.getChildByName<TextField>("txt0");
		txt0.text = lName;
		TextField txt1 = rank1.getChildByName<TextField>("txt1");
		txt1.text = gNum.ToString();
		TextField txt2 = rank1.getChildByName<TextField>("txt2");
		txt2.text = tNum.ToString();
	}

	/// <summary>
	/// Fills the eight rank rows from cRank in order and hides rows past its count, so a list of
	/// five shows rows 0 to 4. Team ids below 8 use nationalName3; others use americanName3 at
	/// id%8, so id 11 reads entry 3. The row whose id equals _myID gets its focus mark. The record
	/// reads win-lost, such as 5-3, and the place number is the row index plus one.
	/// </summary>
	public void dspRankList(ArrayList cRank, int _myID){
		MovieClip rank1 = this.pInfo.getChildByName<MovieClip>("rank");
		int rLen = cRank.Count;
		for(int i=0; i<8; i++){
		MovieClip rMC = rank1.getChildByName<MovieClip>("r"+i);
		rMC.visible = true;
			if(i < rLen){
				myObj my = (myObj)cRank[i];
				MovieClip logo_mc = rMC.getChildByName<MovieClip>("logo");
				logo_mc.gotoAndStop(my.id+1);
				TextField txt0 = rMC.getChildByName<TextField>("txt0");
				if(my.id < 8){
					txt0.text = this.gConfig.nationalName3[my.id];
				}else{
					txt0.text = this.gConfig.americanName3[my.id%8];
				}
				MovieClip focus = rMC.getChildByName<MovieClip>("focus");
				if(my.id == _myID){
					focus.visible = true;
				}else{
					focus.visible = false;
				}
				TextField txt1 = rMC.getChildByName<TextField>("txt1");
				txt1.text = my.win.ToString()+'-'+my.lost.ToString();
				TextField num = rMC.getChildByName<TextField>("num");
				num.text = (i+1).ToString();
			}else{
				rMC.visible = false;
			}
		}
	}

	/// <summary>
	/// A null stsArr hides the panel. Otherwise six fields are filled. t_0 shows main.getCYP, which
	/// also raises highCYP when larger. t_1 shows stsArr[1] labelled SAVE in game mode 4, or
	/// stsArr[0] labelled WIN otherwise. t_2 shows stsArr[5]. t_3 to t_5 are derived from
	/// stsArr[2], stsArr[3] and stsArr[4] as traced below. stsArr needs at least six entries.
	/// </summary>
	public virtual void displayStats(params int[] stsArr){
		MovieClip stats = this.pInfo.getChildByName<MovieClip>("stats");
		TextField stTxt = stats.getChildByName<TextField>("st_1");
		int[] tt = this.gConfig.leagueLevel;
		if(stsArr == null){
			stats.visible = false;
		}else{
			for(int i=0; i<6; i++){
			TextField tmc = stats.getChildByName<TextField>("t_"+i);
			if(i==0){
				float era = this.main.getCYP();
				if(era > this.gConfig.highCYP){
					this.gConfig.highCYP = era;
				}
				tmc.text = era.ToString();
			}else if(i == 1){
				if(this.gConfig.gameMode == 4){
					stTxt.text = "SAVE";
					tmc.text = stsArr[1].ToString();
				}else{
					stTxt.text = "WIN";
					tmc.text = stsArr[0].ToString();
				}
			}else if(i == 2){
				tmc.text = stsArr[5].ToString();
			}else if(i == 3){
				if(stsArr[2] == 0){
					tmc.text = "0.00";
				}else{
					// stsArr[3] counts thirds of an inning. t_3 is stsArr[2] times 9 per full
					// inning, floored to two decimals. With 4 over 27 thirds, inn is 9 and the
					// result is 4; with 3 over 18 thirds, it is 3*9/6 = 4.5.
					float inn = (float)stsArr[3]/3;
					if(inn != 0){
						float _era = ((1f*stsArr[2])*(9f/inn));
						int ttt = (int)Mathf.Floor(_era*100);
						_era = (1f*ttt)/100;
						tmc.text = _era.ToString();
					}else{
						tmc.text = "0.00";
					}
				}
			}else if(i == 4){
				// Innings are shown as whole.thirds: 20 thirds gives 6 + 2/10 = 6.2, and 21 thirds
				// gives 7.
				float innVal = Mathf.Floor((float)stsArr[3]/3) + (stsArr[3]%3)/10f;
				tmc.text = innVal.ToString();
			}else if(i == 5){
				if(stsArr[4] == 0){
					tmc.text = "0.00";
				}else{
					// t_5 is stsArr[4] per nine innings, floored to two decimals. 3 over 18 thirds
					// gives 3/6*9 = 4.5.
					int xxx = Mathf.FloorToInt((float)stsArr[4]/((float)stsArr[3]/3) * 9 * 100);
					float avgK = (float)xxx/100;
					tmc.text = avgK.ToString();
				}
			}
			}
		}
	}

	/// <summary>
	/// Adds the tap prompt, named myTouch so clearMyBG and btPress -3 can find and remove it. It
	/// sits directly on the stage, so its position is in screen pixels: centred, 65% down.
	/// </summary>
	public void makePressTxt(){
		MovieClip myTouch = new MovieClip("horiSWF/logo.swf:myTouch");
		myTouch.name = "myTouch";
		myTouch.scaleY = myTouch.scaleX = this.biY;
		myTouch.x = Screen.width/2;
		myTouch.y = Screen.height * 0.65f;
		this.stage.addChild(myTouch);
	} 
	/// <summary>
	/// Click handler that makeBlank attaches for id -3. It removes the tap catcher, the prompt, the
	/// score board and the mission panel, then starts a new game. It expects sboard and mission on
	/// the stage, since each is found by name.
	/// </summary>
	private void gameEnter(CEvent e){
		this.clearMyBG();
		this.removeSboard();
		MovieClip mission = this.stage.getChildByName<MovieClip>("mission");
		this.stage.removeChild(mission);
		this.main.newStart();
	}
	/// <summary>
	/// Reads userData, which makeBlank sets to 0 or 1, to remove whichever click listener was
	/// attached, then takes myBG off the stage. It also removes the myTouch prompt, so it expects
	/// makePressTxt to have run.
	/// </summary>
	public void clearMyBG(){
		MovieClip myTouch = this.stage.getChildByName<MovieClip>("myTouch");
		this.stage.removeChild(myTouch);
		int a = (int)this.myBG.userData;
		if(a == 0){
			this.myBG.removeEventListener(MouseEvent.CLICK, gameEnter);
		}else{
			this.myBG.removeEventListener(MouseEvent.CLICK, nextPlay);
		}
		this.stage.removeChild(myBG);
	}
	private void nextPlay(CEvent e){
		this.main.weTeamAttEnd();
	}
	/// <summary>
	/// Covers the screen with a nearly invisible clip (alpha 0.01) that catches a tap anywhere. The
	/// clip is scaled by screen size over 256, so 1024 wide gives scaleX 4. Id -3 makes the tap
	/// start a new game through gameEnter, and id -4 continues through nextPlay. userData records
	/// which one, for clearMyBG.
	/// </summary>
	public void makeBlank(int _id){
		this.myBG = new MovieClip("horiSWF/pannel.swf:bgScene2");
		this.myBG.scaleX = Screen.width/256f;
		this.myBG.scaleY = Screen.height/256f;
		this.myBG.alpha = 0.01f;
		this.stage.addChild(myBG);		
		if(_id == -3){
			this.myBG.userData = 0;
			this.myBG.addEventListener(MouseEvent.CLICK, gameEnter);
		}else if(_id == -4){
			this.myBG.userData = 1;
			this.myBG.addEventListener(MouseEvent.CLICK, nextPlay);
		}
	}
	
	/// <summary>
	/// Tears down the intro screen: unhooks and empties btArray, removes the stage mark and pInfo,
	/// and has main remove its locker. waitAndStart calls it before play begins.
	/// </summary>
	public void removeIntro(){
		foreach( CmyInstButton btn in btArray ){
				btn.clear();
				btn.mPress -= new myHnd(btPress);
			}
		this.btArray.Clear();
		MovieClip mark2 = this.stage.getChildByName<MovieClip>("mark");
		this.stage.removeChild(mark2);
		this.main.removeLocker();
		this.stage.removeChild(pInfo);
	}
	public void dspballCnt(int num){
		TextField ballCnt = this.mg.getChildByName<TextField>("ballCnt");
		ballCnt.text = num.ToString();
	}
	/// <summary>
	/// Shows the finger hint playing its fire label at a fixed spot (80, 640 in overlay units). It
	/// resets any mirroring or rotation left by playFinger.
	/// </summary>
	public void fireFinger(){
		MovieClip finger = this.mg.getChildByName<MovieClip>("finger");
		finger.gotoAndPlay("fire");
		finger.scaleX = 1;
		finger.rotation = 0;
		finger.x = 80;
		finger.y = 640;
		finger.visible = true;
	}
	/// <summary>
	/// Shows the swipe hint centred at y 612 and rotated by deg, mirrored when deg is negative.
	/// kind 0 plays from frame 1; any other kind plays from the short label. res false stops and
	/// hides the hint.
	/// </summary>
	public void playFinger(bool res, float deg, int kind){
		MovieClip finger = this.mg.getChildByName<MovieClip>("finger");
		finger.x = Screen.width/2/this.biY;
		finger.y = 612;
		if(res){
			finger.rotation = deg;
			if(deg < 0){
				finger.scaleX = -1;
			}else{
				finger.scaleX = 1;
			}
			if(kind == 0){
				finger.gotoAndPlay(1);
			}else{
				finger.gotoAndPlay("short");
			}
			finger.visible = true;
		}else{
			finger.stop();
			finger.visible = false;
		}
	}

	/// <summary>
	/// Adds the tutorial text clip for sysLang: values 2 to 5 pick language-specific guide clips,
	/// while 1 or any other value picks the plain guide. The clip is named tuto so tutoPage and
	/// tutoVisible can find it. It needs mg from comonUI.
	/// </summary>
	public void makeTutorialFont(){
		MovieClip tuto01;
		int _lang = this.gConfig.sysLang;
		if(_lang == 1){ //eng
			tuto01 = new MovieClip("horiSWF/tutoralFont.swf:guide");
		}else if(_lang == 2){ //kor
			tuto01 = new MovieClip("horiSWF/tutoralFont.swf:guide_kor");
		}else if(_lang == 3){ //jap
			tuto01 = new MovieClip("horiSWF/tutoralFont.swf:guide_jap");
		}else if(_lang == 4){ // chi
			tuto01 = new MovieClip("horiSWF/tutoralFont.swf:guide_china");
		}else if(_lang == 5){ // spi
			tuto01 = new MovieClip("horiSWF/tutoralFont.swf:guide_spn");
		}else{
			tuto01 = new MovieClip("horiSWF/tutoralFont.swf:guide");
		}
		tuto01.name = "tuto";
		tuto01.x = Screen.width/2/this.biY;
		tuto01.y = 14;
		this.mg.addChild(tuto01);
	}

	/// <summary>
	/// Shows the tutorial clip on page num; makeTutorialFont must have added it first.
	/// </summary>
	public void tutoPage(int num){
		MovieClip tuto = this.mg.getChildByName<MovieClip>("tuto");
		tuto.visible = true;
		tuto.gotoAndStop(num);
	}

	public void tutoVisible(bool res){
		MovieClip tuto = this.mg.getChildByName<MovieClip>("tuto");
		tuto.visible = res;
	}
	
	/// <summary>
	/// Sets up layout 3 of the overlay with tutorial text. The finger, pause button, item button
	/// and score are hidden, and main.fireCnt is reset to 0. The item button is still hooked with
	/// id 5, so itemVisible can reveal it later.
	/// </summary>
	public void initUI_3(){
		this.comonUI(3);
		this.makeTutorialFont();
		MovieClip finger = this.mg.getChildByName<MovieClip>("finger");
		finger.x = Screen.width/2/this.biY;
		finger.stop();
		finger.visible = false;
		MovieClip pauseBT = this.mg.getChildByName<MovieClip>("pauseBT");
		pauseBT.visible = false;
		this.main.fireCnt = 0;
		this.itemBT = this.mg.getChildByName<MovieClip>("itemBT");
		this.itemBT.visible = false;
		this.itemBT = this.mg.getChildByName<MovieClip>("itemBT");
		this.itemBT.visible = false;
		MovieClip scoreMC = this.mg.getChildByName<MovieClip>("score");
		scoreMC.visible = false;
		
		CmyInstButton itemBTBtn = new CmyInstButton(this.itemBT);
		itemBTBtn.mPress += new myHnd(this.btPress);
		itemBTBtn.id = 5;
		this.btArray.Add(itemBTBtn);
	}
	/// <summary>
	/// Sets up layout 2, which shows only the point score, at 0 and pinned to the right edge. The
	/// item button is hidden and, unlike in initUI, not hooked to btPress.
	/// </summary>
	public void initUI_2(){
		this.comonUI(2);
		MovieClip scoreMC = this.mg.getChildByName<MovieClip>("score");
		scoreMC.x = Screen.width/this.biY;
		//dspScoreForMini
		this.displayPoint(0);
		this.itemBT = this.mg.getChildByName<MovieClip>("itemBT");
		this.itemBT.visible = false;
	}
	/// <summary>
	/// Sets up layout 1, the full game overlay. Inning, team scores, points, count, outs, speed and
	/// bases are drawn from gConfig and main. The item button is hooked with id 5, the slugger and
	/// warning banners are turned off and the strike marks cleared. comonUI runs first because
	/// every step here reads mg.
	/// </summary>
	public void initUI(){
		this.comonUI(1);
		MovieClip scoreMC = this.mg.getChildByName<MovieClip>("score");
		scoreMC.x = Screen.width/this.biY;
		this.displayInning(1);
		this.displayTeamScore(0,0);
		this.displayPoint(0);
		this.displayBallCnt();
		this.displayOut(this.gConfig.outCnt);
		this.displayMPH(0);
		this.displayBase();
		
		this.itemBT = this.mg.getChildByName<MovieClip>("itemBT");
		this.itemBT.visible = false;
		
		CmyInstButton itemBTBtn = new CmyInstButton(this.itemBT);
		itemBTBtn.mPress += new myHnd(this.btPress);
		itemBTBtn.id = 5;
		this.btArray.Add(itemBTBtn);

		this.setSlugger(false);
		this.setWarning(false);
		this.setLeague();
		this.dspKKK(0);
	}
	/// <summary>
	/// Shows num mod 10 strike marks out of six, so 13 shows three and 8 shows all six. Any nonzero
	/// count also adds a kani animation centred 35% down; two seconds later removeKani takes a clip
	/// named kani off mg.
	/// </summary>
	public void dspKKK(int num){
		MovieClip kcount = this.mg.getChildByName<MovieClip>("kcount");
		num %= 10;
		for(int i=0; i<6; i++){
		MovieClip kMC = kcount.getChildByName<MovieClip>("k"+i);
		if(i<num){
			kMC.visible = true;
		}else{
			kMC.visible = false;
		}
		}
		if(num > 0){
			MovieClip kani = new MovieClip("horiSWF/gameUI.swf:kani");
		kani.x = Screen.width/2/this.biY;
		kani.y = Screen.height * 0.35f/this.biY;
		kani.name = "kani";
		this.mg.addChild(kani);
		StartCoroutine("removeKani",2f);
		}
	}
	/// <summary>
	/// When the wait ends, removes the child named kani found at that moment.
	/// </summary>
	IEnumerator removeKani(float wTime){
		yield return new WaitForSeconds(wTime);
		MovieClip kani = this.mg.getChildByName<MovieClip>("kani");
		this.mg.removeChild(kani);
	}
	/// <summary>
	/// Places the league badge at the right edge and picks its frame. When leagueLevel[1] is 0 the
	/// frame is leagueLevel[0]+1; otherwise it is leagueLevel[1]+5. So {2,0} shows frame 3 and
	/// {2,1} frame 6.
	/// </summary>
	public void setLeague(){
		MovieClip leag = this.mg.getChildByName<MovieClip>("leag");
		leag.x = Screen.width/this.biY;
		int[] arr = this.gConfig.leagueLevel;
		int _id2 = arr[1];
		if(_id2 == 0){
			leag.gotoAndStop(arr[0]+1);
		}else{
			leag.gotoAndStop(_id2+5);
		}
	}
	
	/// <summary>
	/// Shows or hides the centred slugger banner. Showing it also localises the clip and turns on
	/// the warning. Hiding it only stops the banner and leaves the warning as it was.
	/// </summary>
	public void setSlugger(bool res){
		MovieClip slugger = this.mg.getChildByName<MovieClip>("slugger");
		slugger.x = Screen.width/2/this.biY;
		slugger.visible = res;
		if(res){
			this.gConfig.chgLanguageMC(slugger);
			this.setWarning(res);
		}else{
			slugger.stop();
		}
	}
	public void setWarning(bool res){
		MovieClip warning = this.mg.getChildByName<MovieClip>("warning");
		warning.x = Screen.width/2/this.biY;
		if(res){
			warning.play();
		}else{
			warning.stop();
		}
		warning.visible = res;
	}
	
	/// <summary>
	/// Adds a new name plate to rightInfo on each call, at a fixed offset, with myName on the up
	/// line and eName on the down line.
	/// </summary>
	public void dspTeamName(string myName, string eName){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");

		MovieClip tempMC = new MovieClip("horiSWF/font.swf:temp");
		rightInfo.addChild(tempMC);
		tempMC.x = 57;
		tempMC.y = 2.3f;
		TextField t1 = tempMC.getChildByName<TextField>("up");
		TextField t2 = tempMC.getChildByName<TextField>("down");
		t1.text = myName;
		t2.text = eName;
	}

	/// <summary>
	/// Shared setup for the in-game overlay. It reloads gConfig, starts a new btArray, computes the
	/// scale factors and adds mg at frame num, which selects the layout. gConfig is set before
	/// displayArrow runs because displayArrow reads curLeague. The pause button gets id 1, which
	/// btPress uses to stop time and open the pause popup.
	/// </summary>
	public void comonUI(int num){
		this.enabled = true;
		this.gConfig = CgameData.instance;
		this.btArray = new ArrayList();
		this.bi = Screen.width/1024f;
		this.biX = (float)Screen.width/768;
		this.biY = (float)Screen.height/768;
		this.mg = new MovieClip("horiSWF/gameUI.swf:screen");
		this.mg.scaleY = this.mg.scaleX = this.biY;
		this.stage.addChild(this.mg);
		this.mg.gotoAndStop(num);

		// The direction arrow is centred on the screen in mg units and starts hidden.
		MovieClip direcArw = this.mg.getChildByName<MovieClip>("newArrow");
		direcArw.x = Screen.width/2/this.biY;
		direcArw.y = Screen.height*0.5f/this.biY;
		this.displayArrow(false);
		MovieClip mcCombo = this.mg.getChildByName<MovieClip>("combo");
		mcCombo.stop();
		mcCombo.visible = false;
		
		MovieClip pauseBT = this.mg.getChildByName<MovieClip>("pauseBT");
		pauseBT.x = Screen.width/this.biY;
		CmyInstButton ppbt = new CmyInstButton(pauseBT);
		ppbt.mPress += new myHnd(this.btPress);
		ppbt.id = 1;
		this.btArray.Add(ppbt);
	}

	/// <summary>
	/// Shows team logos by team index, on frames a+1 and b+1 because frames start at 1.
	/// </summary>
	public void dspTeamLogo(int a, int b){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");
		MovieClip t0 = rightInfo.getChildByName<MovieClip>("t0");
		MovieClip t1 = rightInfo.getChildByName<MovieClip>("t1");
		t0.gotoAndStop(a+1);
		t1.gotoAndStop(b+1);
	}

	public void displayOutTxt(int a){
		TextField out1 = this.mg.getChildByName<TextField>("out");
		out1.text = a.ToString();
	}
	
	public void displayTeamScore(int a, int b){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");
		TextField upScore = rightInfo.getChildByName<TextField>("upScore");
		TextField downScore = rightInfo.getChildByName<TextField>("downScore");

		upScore.text = a.ToString();
		downScore.text = b.ToString();
	}

	/// <summary>
	/// Only game mode 4 shows the speed readout. Zero resets it to frame 1. Any other value is
	/// floored, so 92.7 shows 92, and the clip replays from frame 1.
	/// </summary>
	public void displayMPH(float a){
		if(this.gConfig.gameMode == 4){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");
		MovieClip movie = rightInfo.getChildByName<MovieClip>("mph");
		
		if(a ==0){
			movie.gotoAndStop(1);
		}else{
			MovieClip movieTxt = movie.getChildByName<MovieClip>("txtMC");
			TextField t1 = movieTxt.getChildByName<TextField>("txt");
			a = Mathf.FloorToInt(a);
			t1.text = a.ToString();
			
			movie.gotoAndPlay(1);
		}
		}
	}

	public void displayGold(int a){

	}

	/// <summary>
	/// Formats with group separators: 12345 shows 12,345 and 0 shows 0.
	/// </summary>
	public void displayPoint(int a){
		MovieClip scoreMC = this.mg.getChildByName<MovieClip>("score");
		TextField txtA = scoreMC.getChildByName<TextField>("txt");
		txtA.text = string.Format("{0:#,###0}",a);
	}

	public void displayRemain(int a){
		TextField remain = this.mg.getChildByName<TextField>("remain");
		remain.text = a.ToString();
	}

	/// <summary>
	/// Copies balls and strikes from gConfig and the pitch total from main, so callers update those
	/// values first.
	/// </summary>
	public void displayBallCnt(){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");
		TextField ball = rightInfo.getChildByName<TextField>("ball");
		TextField strike = rightInfo.getChildByName<TextField>("strike");
		TextField pitch = rightInfo.getChildByName<TextField>("pitch");
		ball.text = this.gConfig.ballCnt.ToString();
		strike.text = this.gConfig.strikeCnt.ToString();
		pitch.text = this.main.totalPitch.ToString();
	}

	/// <summary>
	/// Lights the out lamps: frame 1 is off, frame 2 is lit, and playing from frame 3 animates the
	/// newest out. With a = 2, o_0 is lit, o_1 animates and o_2 is off. Any value other than 0, 1
	/// or 2 lights two lamps and animates the third.
	/// </summary>
	public void displayOut(int a){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");
		
		MovieClip out0 = rightInfo.getChildByName<MovieClip>("o_0");
		MovieClip out1 = rightInfo.getChildByName<MovieClip>("o_1");
		MovieClip out2 = rightInfo.getChildByName<MovieClip>("o_2");
		
		if(a == 0){
			out0.gotoAndStop(1);
			out1.gotoAndStop(1);
			out2.gotoAndStop(1);
		}else if(a == 1){
			out0.gotoAndPlay(3);
			out1.gotoAndStop(1);
			out2.gotoAndStop(1);
		}else if(a == 2){
			out0.gotoAndStop(2);
			out1.gotoAndPlay(3);
			out2.gotoAndStop(1);
		}else{
			out0.gotoAndStop(2);
			out1.gotoAndStop(2);
			out2.gotoAndPlay(3);
		}
	}
	
	/// <summary>
	/// Plays the lamp of the top half (half 0) or the bottom half (any other half) in the score
	/// board row named inn plus inning. makeScoreBoard must have added sboard.
	/// </summary>
	public void boardLight(int inning, int half){
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		MovieClip inn = sboard.getChildByName<MovieClip>("inn"+inning);
		if(half == 0){
			MovieClip upMC = inn.getChildByName<MovieClip>("up");
			upMC.play();
		}else{
			MovieClip downMC = inn.getChildByName<MovieClip>("down");
			downMC.play();
		}
	}

	/// <summary>
	/// Rewrites the score board from rArr: one row per inning, column 0 for the top half and column
	/// 1 for the bottom. Row 10 holds the totals, so rArr needs 11 rows. Rows before inning show
	/// both halves. Row inning shows nothing when half is -1, only the top when half is 0, and both
	/// otherwise. Later rows are blank. With inning 2 and half 0, rows 0 and 1 are full, row 2
	/// shows its top and rows 3 to 9 are empty. All lamps are stopped first.
	/// </summary>
	public void refreshData(int[,] rArr, int inning, int half){
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		for(int i=0; i<11; i++){
		MovieClip inn = sboard.getChildByName<MovieClip>("inn"+i);
		MovieClip upMC = inn.getChildByName<MovieClip>("up");
		MovieClip downMC = inn.getChildByName<MovieClip>("down");
		upMC.stop();
		downMC.stop();
		TextField upTxt = inn.getChildByName<TextField>("upTxt");
		TextField downTxt = inn.getChildByName<TextField>("downTxt");
			if(i< inning){
				upTxt.text = rArr[i,0].ToString();
				downTxt.text = rArr[i,1].ToString();
			}else if(i == inning){
				upTxt.text = rArr[i,0].ToString();
				if(half == -1){
					downTxt.text = string.Empty;
					upTxt.text = string.Empty;
				}else if(half == 0){
					downTxt.text = string.Empty;
				}else{
					downTxt.text = rArr[i,1].ToString();
				}
			}else{
				downTxt.text = string.Empty;
				upTxt.text = string.Empty;
			}
			
		}
		// After the loop, row 10 is rewritten with the totals, and the bigScore panel copies them.
		// bigScore must already be under sboard; makeScoreBoard ensures this by calling
		// makeScoreMC first.
		MovieClip inn2 = sboard.getChildByName<MovieClip>("inn"+10);
		MovieClip upMC2 = inn2.getChildByName<MovieClip>("up");
		MovieClip downMC2 = inn2.getChildByName<MovieClip>("down");
		upMC2.stop();
		downMC2.stop();
		TextField upTxt2 = inn2.getChildByName<TextField>("upTxt");
		TextField downTxt2 = inn2.getChildByName<TextField>("downTxt");
		upTxt2.text = rArr[10 ,0].ToString();
		downTxt2.text = rArr[10 ,1].ToString();

		MovieClip board2 = sboard.getChildByName<MovieClip>("bigScore");
		// The big panel shows frame gConfig.inning+1, so inning 0 is frame 1.
		int ningya = this.gConfig.inning+1;
		MovieClip nMC = board2.getChildByName<MovieClip>("ning");
			nMC.gotoAndStop(ningya);
		TextField _0Txt = board2.getChildByName<TextField>("score_0");
		_0Txt.text = upTxt2.text;
		TextField _1Txt = board2.getChildByName<TextField>("score_1");
		_1Txt.text = downTxt2.text;
	}

	/// <summary>
	/// Removes at most one stage child named _name. Every pass repeats the same lookup, so the
	/// first pass either removes the clip and stops or finds none, and nothing changes when no such
	/// child exists. makeScoreBoard uses it to keep a single sboard.
	/// </summary>
	public void chkNameAndRemove(string _name){
		int len = this.stage.numChildren;
		for(int i=0 ;i <len; i++){
			MovieClip tMC = this.stage.getChildByName<MovieClip>(_name);
			if(tMC != null){
				if(tMC.name.Equals(_name)){
					this.stage.removeChild(tMC);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Shows a mission-complete banner at the top centre. Korean (sysLang 2) and Japanese (3) show
	/// a drawn line on han, on frame mNum+1 or mNum+21, and leave the text blank; mission 3 uses
	/// frame 4 or 24. Other languages hide han and show _txt. _onMission removes the banner after
	/// frame 50.
	/// </summary>
	public void makeMissionOK(string _txt, string _gold, int mNum){
		MovieClip missionOk = new MovieClip("horiSWF/pannel.swf:mComplete");
		missionOk.scaleY = missionOk.scaleX = biY;
		missionOk.x = Screen.width * 0.5f;
		missionOk.y = 0;
		MovieClip mc = missionOk.getChildByName<MovieClip>("mc");
		MovieClip t_mc = mc.getChildByName<MovieClip>("title");
		t_mc.gotoAndStop(2);
		MovieClip han = mc.getChildByName<MovieClip>("han");
		TextField txt = mc.getChildByName<TextField>("txt");
		int _lang = this.gConfig.sysLang;
		if(_lang == 2){
			han.visible = true;
			han.gotoAndStop(mNum+1);
			txt.text = string.Empty;
		}else if(_lang == 3){
			han.visible = true;
			han.gotoAndStop(mNum+1+20);
			txt.text = string.Empty;
		}else{
			han.stop();
			han.visible = false;
			txt.text = _txt;
		}
		TextField gold = mc.getChildByName<TextField>("gold");
		gold.text = _gold;
		missionOk.addEventListener("ENTER_FRAME",_onMission);
		this.stage.addChild(missionOk);
	}
	/// <summary>
	/// Runs on every frame; once the banner passes frame 50 it unhooks itself and removes the
	/// banner.
	/// </summary>
	public void _onMission(CEvent e){
		MovieClip mc = e.target as MovieClip;
		int f = mc.currentFrame;
		if(f > 50){ 
			mc.removeEventListener("ENTER_FRAME",_onMission);	
			this.stage.removeChild(mc);
			}
	}
	/// <summary>
	/// Builds the mission panel at the bottom centre, named mission so removeMission, gameEnter and
	/// btPress -3 can find it. The title uses frame 2 when res is true and frame 1 otherwise.
	/// Language handling matches makeMissionOK.
	/// </summary>
	public void makeMission(string _txt, string _gold, bool res, int mNum){
		MovieClip mission = new MovieClip("horiSWF/pannel.swf:mission");
		mission.name = "mission";
		mission.scaleY = mission.scaleX = biY;
		mission.x = Screen.width * 0.5f;
		mission.y = Screen.height;
		MovieClip title_mc = mission.getChildByName<MovieClip>("title");
		if(res){
			title_mc.gotoAndStop(2);
		}else{
			title_mc.gotoAndStop(1);
		}
		MovieClip han = mission.getChildByName<MovieClip>("han");
		TextField txt = mission.getChildByName<TextField>("txt");
		this.gConfig = CgameData.instance;
		int _lang = this.gConfig.sysLang;
		if(_lang == 2){ // kor
			han.visible = true;
			han.gotoAndStop(mNum+1);
			txt.text = string.Empty;
		}else if(_lang == 3){ // jap
			han.visible = true;
			han.gotoAndStop(mNum+1+20);
			txt.text = string.Empty;
		}else{
			han.stop();
			han.visible = false;
			txt.text = _txt;
		}
		TextField gold = mission.getChildByName<TextField>("gold");
		gold.text = _gold;
		
		this.stage.addChild(mission);
	}
	public void makeAttack(){
	}
	/// <summary>
	/// Unhooks and clears every attack button before passing the chosen id to main.onAttack, so
	/// only the first press counts.
	/// </summary>
	public void attPress(MovieClip tMC, int id){
		foreach(CmyInstButton btn in this.attBTArr){
			btn.clear();
			btn.mPress -= new myHnd(this.attPress);
		}
		this.main.onAttack(id);
	}
	public void removeAtt(){
		MovieClip attack = this.stage.getChildByName<MovieClip>("attack");
		this.stage.removeChild(attack);
	}
	/// <summary>
	/// Plays the label to plus num on the score board's nAni clip; num 3 plays to3.
	/// </summary>
	public void stopScoreAni(int num){
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		MovieClip nAni = sboard.getChildByName<MovieClip>("nAni");
		nAni.gotoAndPlay("to"+num);
	}
	
	/// <summary>
	/// Replaces any existing score board and writes both team names. It then adds the big score
	/// panel 43% down in board units, with the totals from rArr row 10, and fills the inning rows.
	/// makeScoreMC must come before refreshData, which writes into bigScore.
	/// </summary>
	public void makeScoreBoard(int[,] rArr, int inning, int half, string myName,string eName){
		this.chkNameAndRemove("sboard");
		MovieClip sboard = new MovieClip("horiSWF/pannel.swf:sboard");
		sboard.name = "sboard";
		sboard.userData = "sboard";
		sboard.scaleY = sboard.scaleX = this.biY;
		sboard.x = Screen.width *0.5f;
		this.stage.addChild(sboard);
		
		TextField t0 = sboard.getChildByName<TextField>("txt0");
		TextField t1 = sboard.getChildByName<TextField>("txt1");
		t0.text = myName;
		t1.text = eName;
		
		makeScoreMC(sboard, Screen.height*0.43f/this.biY, inning, rArr[10,0], rArr[10,1], myName, eName);
		this.refreshData(rArr,inning, half);
	}

	public void sboardVisible(bool res){
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		sboard.visible = res;
	}
	
	/// <summary>
	/// Standalone version of the big score panel, placed at the screen centre on the stage at 80%
	/// of the biY scale; removeSboard2 removes it by its name, bigScore. The th badge shows frame
	/// gConfig.inning+1 up to frame 4, so inning 0 shows frame 1 and inning 5 shows frame 4.
	/// Uniforms come from gConfig.curUniform and main.curEnemyUniform.
	/// </summary>
	public void makeScoreMC2(float _y, int inning, int score_0, int score_1, string myName, string eName){
		MovieClip scoreMC = new MovieClip("horiSWF/pannel.swf:scoreMC");
		scoreMC.name = "bigScore";
		scoreMC.scaleY = scoreMC.scaleX = biY*0.8f;
		scoreMC.y = Screen.height/2;
		scoreMC.x = Screen.width/2;
		MovieClip ning = scoreMC.getChildByName<MovieClip>("ning");
		ning.gotoAndStop(this.gConfig.inning+1);
		TextField score0 = scoreMC.getChildByName<TextField>("score_0");
		score0.text = score_0.ToString();
		TextField score1 = scoreMC.getChildByName<TextField>("score_1");
		score1.text = score_1.ToString();
		MovieClip left = scoreMC.getChildByName<MovieClip>("left");
		MovieClip right = scoreMC.getChildByName<MovieClip>("right");
		left.gotoAndStop(this.gConfig.curUniform+1);
		right.gotoAndStop(this.main.curEnemyUniform+1);
		
		TextField ett0 = scoreMC.getChildByName<TextField>("txt0");
		TextField ett1 = scoreMC.getChildByName<TextField>("txt1");
		ett0.text = myName;
		ett1.text = eName;
		
		MovieClip th = scoreMC.getChildByName<MovieClip>("th");
		if(this.gConfig.inning < 4){
			th.gotoAndStop(this.gConfig.inning+1);
		}else{
			th.gotoAndStop(4);
		}
		this.stage.addChild(scoreMC);
	}

	/// <summary>
	/// Same panel as makeScoreMC2, but added to _parentMC at height _y without its own scale or x,
	/// so it takes on the parent's placement and scaling.
	/// </summary>
	public void makeScoreMC(MovieClip _parentMC, float _y, int inning, int score_0, int score_1, string myName, string eName){
		MovieClip scoreMC = new MovieClip("horiSWF/pannel.swf:scoreMC");
		scoreMC.name = "bigScore";
		scoreMC.y = _y;
		MovieClip ning = scoreMC.getChildByName<MovieClip>("ning");
		ning.gotoAndStop(this.gConfig.inning+1);
		TextField score0 = scoreMC.getChildByName<TextField>("score_0");
		score0.text = score_0.ToString();
		TextField score1 = scoreMC.getChildByName<TextField>("score_1");
		score1.text = score_1.ToString();
		MovieClip left = scoreMC.getChildByName<MovieClip>("left");
		MovieClip right = scoreMC.getChildByName<MovieClip>("right");
		left.gotoAndStop(this.gConfig.curUniform+1);
		right.gotoAndStop(this.main.curEnemyUniform+1);

		TextField tt0 = scoreMC.getChildByName<TextField>("txt0");
		TextField tt1 = scoreMC.getChildByName<TextField>("txt1");
		tt0.text = myName;
		tt1.text = eName;

		MovieClip th = scoreMC.getChildByName<MovieClip>("th");
		if(this.gConfig.inning < 4){
			th.gotoAndStop(this.gConfig.inning+1);
		}else{
			th.gotoAndStop(4);
		}
		_parentMC.addChild(scoreMC);
	}

	/// <summary>
	/// Starts the running-score animation in row inning. The row's text for the chosen half is
	/// blanked and nAni is placed over it: at the row's y for the top half, or half the row's
	/// height lower for the bottom half. Its view is clipped to 48 by 60 units from x 8. The
	/// previous row's bottom lamp is reset only when inning is 2 or more, and the top lamp plays
	/// for half 0.
	/// </summary>
	public void scoreAni(int inning, int half){
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		int prevIning = inning-1;
		if(prevIning > 0){
		MovieClip before_mc = sboard.getChildByName<MovieClip>("inn"+(inning-1));
		MovieClip downMC = before_mc.getChildByName<MovieClip>("down");
		downMC.gotoAndStop(1);
		}
		MovieClip inn_mc = sboard.getChildByName<MovieClip>("inn"+inning);
		this.nAni = new MovieClip("horiSWF/pannel.swf:nAni");
		this.nAni.name = "nAni";
		this.nAni.clipRect = new Rect(8,0,48,60);
		this.nAni.x = inn_mc.x;
		if(half == 0){
			TextField upTxt = inn_mc.getChildByName<TextField>("upTxt");
			upTxt.text = string.Empty;
			this.nAni.y = inn_mc.y;
		
			MovieClip upMC = inn_mc.getChildByName<MovieClip>("up");
			upMC.visible = true;
			upMC.play();
		}else{
			TextField downTxt = inn_mc.getChildByName<TextField>("downTxt");
			downTxt.text = string.Empty;
			this.nAni.y = inn_mc.y + inn_mc.height/2;
		}
		sboard.addChild(this.nAni);
	}
	/// <summary>
	/// Removes the nAni made by the last scoreAni call on the current board.
	/// </summary>
	public void removeAni(){
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		sboard.removeChild(this.nAni);
	}
	/// <summary>
	/// Ends the running-score animation if present, plays the bottom lamp of that row and writes a
	/// random top-half score into it.
	/// </summary>
	public void changeBoardScore(int inning,int num){ //send score
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		MovieClip nAni = sboard.getChildByName<MovieClip>("nAni");

		if(nAni != null){
			sboard.removeChild(nAni);
		}
		
		MovieClip inn_mc = sboard.getChildByName<MovieClip>("inn"+inning);
		MovieClip downMC = inn_mc.getChildByName<MovieClip>("down");
		downMC.play();
		TextField upTxt = inn_mc.getChildByName<TextField>("upTxt");
		int _score = 0;
		// Range(1,101) on ints returns 1 to 100. The chances are: 1 gives 5 runs (1%), 2 gives 4
		// (1%), 3–4 give 3 (2%), 5–7 give 2 (3%), 8–14 give 1 (7%). The remaining 86% give no
		// runs.
		int dRnd = UnityEngine.Random.Range(1,101);
		if(dRnd == 1){
			_score = 5;
		}else if(dRnd == 2){
			_score = 4;
		}else if(dRnd < 5){
			_score = 3;
		}else if(dRnd < 8){
			_score = 2;
		}else if(dRnd < 15){
			_score = 1;
		}else{
			_score = 0;
		}
		upTxt.text = _score.ToString();
	}
	public void removeSboard(){
		MovieClip sboard = this.stage.getChildByName<MovieClip>("sboard");
		this.stage.removeChild(sboard);
	}
	public void removeSboard2(){
		MovieClip bigScore = this.stage.getChildByName<MovieClip>("bigScore");
		this.stage.removeChild(bigScore);
	}
	public void removeMission(){
		MovieClip mission = this.stage.getChildByName<MovieClip>("mission");
		this.stage.removeChild(mission);
	}
	public void displayGoldBox(){
		MovieClip goldBox = this.mg.getChildByName<MovieClip>("goldBox");
		TextField txt = goldBox.getChildByName<TextField>("txt");
		txt.text = this.main.curGoldBall.ToString();
	}
	/// <summary>
	/// Grows box.scaleY by 0.025 per frame while it is at or below tScale, so it can end up to one
	/// step past the target: from 1 toward 1.1 it stops near 1.125.
	/// </summary>
	IEnumerator increaseScale(){
		while(this.box.scaleY <= this.tScale){
			this.box.scaleY += 0.025f;
			yield return null;
		}
	}
	/// <summary>
	/// Shrinks box.scaleY the same way until it drops below tScale, then returns box to frame 1.
	/// </summary>
	IEnumerator decreaseScale(){
		while(this.box.scaleY >= this.tScale){
			this.box.scaleY -= 0.025f;
			yield return null;
		}
		this.box.gotoAndStop(1);
	}
	public void progressVisible(bool res){
	}

	public void displayProgress(int[] level, int[] winArr, int cnt, int[] winLost){
	}

	/// <summary>
	/// Shows the cleared banner playing from frame 2, or hides it resting on frame 1.
	/// </summary>
	public void displayClear(bool res){
		MovieClip clrMC = this.mg.getChildByName<MovieClip>("cleared");
		if(res){
			clrMC.gotoAndPlay(2);
		}else{
			clrMC.gotoAndStop(1);
		}
		clrMC.visible = res;
	}

	/// <summary>
	/// Shows gConfig.inning+1 as text, so inning 0 reads 1; num picks the frame of the half marker.
	/// </summary>
	public void displayInning(int num){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");
		int dd = this.gConfig.inning+1;
		TextField inn = rightInfo.getChildByName<TextField>("inn");
		inn.text = dd.ToString();
		MovieClip half = rightInfo.getChildByName<MovieClip>("half");
		half.gotoAndStop(num);
	}
	
	//arrowScale
	public void displayArrow(bool res){
		// The arrow is never shown from league 3 up. When shown, a curve power of 0.5 or less in
		// size hides it. Otherwise the gauge is clipped to 226*|power|/5 units, so 2.5 gives 113,
		// and a negative power mirrors the arrow.
		if(this.gConfig.curLeague >= 3){ res = false; }
		MovieClip arrowMC = this.mg.getChildByName<MovieClip>("newArrow");
		arrowMC.visible = res;
		if(!res){ return; }
		float tVal = this.gConfig.curvePower;
		if(Mathf.Abs(tVal) <= 0.5f){
			arrowMC.visible = false;
		}else{
		MovieClip gMC = arrowMC.getChildByName<MovieClip>("gauge");
		gMC.clipRect = new Rect(0,0,(226*Mathf.Abs(this.gConfig.curvePower))/5,36);
		if(tVal < 0){
			arrowMC.scaleX = -1;
		}else{
			arrowMC.scaleX = 1;
		}
		}
	}
	
	/// <summary>
	/// Refreshes the point total and floats a +num label at pos. pos is given in screen pixels and
	/// divided by biY into mg units. A num of zero or less does nothing. _onScore removes the label
	/// after frame 30.
	/// </summary>
	public void displayScore(int num, Vector2 pos){
		if(num <= 0){ return; }
		this.displayPoint(this.gConfig.totalPoint);
		MovieClip scoreA = new MovieClip("horiSWF/gameUI.swf:nScore");
		this.mg.addChild(scoreA);
		scoreA.x = pos.x/this.biY;
		scoreA.y = pos.y/this.biY;
		scoreA.addEventListener("ENTER_FRAME",_onScore);
		MovieClip txtmc = scoreA.getChildByName<MovieClip>("mc");
		scoreA.visible = true;
		TextField t1 = txtmc.getChildByName<TextField>("txt");
		t1.text = "+"+num.ToString();
	}
	/// <summary>
	/// Removes the floating label from mg once it passes frame 30.
	/// </summary>
	public void _onScore(CEvent e){
		MovieClip tMC = e.target as MovieClip;
		int _frame = tMC.currentFrame;
		if(_frame > 30){ 
			this.mg.removeChild(tMC);
		}
	}
	public void clearScore(){
	}

	/// <summary>
	/// Three runner markers follow gConfig.baseArr: 0 rests on frame 1, and any other value plays
	/// from frame 2.
	/// </summary>
	public void displayBase(){
		MovieClip rightInfo = this.mg.getChildByName<MovieClip>("rightInfo");
		for(int i=0;i<3;i++){
		MovieClip bs = rightInfo.getChildByName<MovieClip>("ru_"+i);
			if(this.gConfig.baseArr[i] == 0){
				bs.gotoAndStop(1);
			}else{
				bs.gotoAndPlay(2);
			}
		}
	}
	
	/// <summary>
	/// Shows a banner with the inning number (gConfig.inning+1) 35% down and removes it after three
	/// seconds through removeMC.
	/// </summary>
	public void displayNextInn(){
		MovieClip innings = new MovieClip("horiSWF/gameUI.swf:innings");
		MovieClip mc = innings.getChildByName<MovieClip>("mc");
		TextField txt2 = mc.getChildByName<TextField>("txt");
		txt2.text = (this.gConfig.inning+1).ToString();
		innings.x = Screen.width/2/this.biY;
		innings.y = Screen.height*0.35f/this.biY;
		this.mg.addChild(innings);
		StartCoroutine(removeMC(innings,3f));
	}
	
	/// <summary>
	/// Removes any earlier result text, then plays a new one whose inner clip stops on the label
	/// flag. sysLang 2 loads the Korean asset. The clear label sits at 70% of the screen height,
	/// others at 66%. The clip is named resTxt so clearResult can find it, and _onResult removes it
	/// at frame 35.
	/// </summary>
	public void displayResult(string flag){
		this.clearResult();
		MovieClip resTCE;
		if(this.gConfig.sysLang == 2){
			resTCE = new MovieClip("horiSWF/result_kor.swf:txtAni");
		}else{
			resTCE = new MovieClip("horiSWF/result.swf:txtAni");
		}
		MovieClip resText = resTCE.getChildByName<MovieClip>("txt");
		resText.gotoAndStop(flag);
		resTCE.scaleX = resTCE.scaleY = this.biY;
		resTCE.x = Screen.width/2;
		if(flag.Equals("clear")){
			resTCE.y = Screen.height*0.7f;
		}else{
			resTCE.y = Screen.height*0.66f;
		}
		this.stage.addChild(resTCE);
		resTCE.play();
		
		resTCE.name = "resTxt";
		resTCE.addEventListener(CEvent.ENTER_FRAME, _onResult);
	}
	/// <summary>
	/// Uses currentTarget, the clip the listener was added to, and removes it from the stage at
	/// frame 35 or later.
	/// </summary>
	private void _onResult(CEvent e){
		MovieClip tMC = e.currentTarget as MovieClip;
		if(tMC.currentFrame >= 35){
			this.stage.removeChild(tMC);
		}
	}
	/// <summary>
	/// Scans the stage's direct children and removes those named resTxt.
	/// </summary>
	public void clearResult(){
		for(int i=0;i<this.stage.numChildren; i++){
			MovieClip pMC = this.stage.getChildAt(i) as MovieClip;
			if(pMC != null && pMC.name == "resTxt"){
				this.stage.removeChild(pMC);
			}
		}
	}
	/// <summary>
	/// Removes tMC from mg after sTime seconds, so tMC is expected to still be a child of mg then.
	/// </summary>
	IEnumerator removeMC(MovieClip tMC, float sTime){
		yield return new WaitForSeconds(sTime);
		this.mg.removeChild(tMC);
	}
	
	public void setVisible(bool res){
		this.mg.visible = res;
	}
	
	/// <summary>
	/// Unhooks and clears every button in btArray but keeps the list's entries. Callers that reuse
	/// the list also call Clear, as btPress -2 does.
	/// </summary>
	public void clearBTArr(){
		foreach( CmyInstButton btn in this.btArray ){
				btn.clear();
				btn.mPress -= new myHnd(this.btPress);
			}
	}
	/// <summary>
	/// Back button (id -4). With the locker open, it closes the locker and restores the intro
	/// screen. Otherwise it unhooks the buttons, removes pInfo and returns to the main screen.
	/// listClear(0) runs in both cases.
	/// </summary>
	public virtual void backBtPress(){
			this.main.listClear(0);
			MovieClip tMC = this.pInfo.getChildByName<MovieClip>("locker");
			if(tMC.visible == true){
				this.main.goLocker(false);
				tMC.visible = false;
				this.groundUI(true);
			}else{
				this.clearBTArr();
				this.stage.removeChild(this.pInfo);
				this.main.gotoMain();
			}
	}
    /// <summary>
    /// Single handler for every button hooked to btPress; the id set by each setup method picks the
    /// action. Ids -5, 0 and 40 do nothing, and ids with no branch are ignored.
    /// </summary>
    public void btPress(MovieClip tMC, int id){
		if(id == -5){
			return;
		}else if(id == -4){
			this.backBtPress();
		}else if(id == -3){
			// -3 repeats gameEnter's teardown for a button press and also unhooks the buttons. It
			// expects myBG, myTouch, sboard and mission to be present.
			this.clearBTArr();
			this.stage.removeChild(this.myBG);
			MovieClip myTouch = this.stage.getChildByName<MovieClip>("myTouch");
			this.stage.removeChild(myTouch);
			this.removeSboard();
			MovieClip mission = this.stage.getChildByName<MovieClip>("mission");
			this.stage.removeChild(mission);
			this.main.newStart();
		}else if(id == -2){ //park
			// -2 is the team-select button from teamUI. It unhooks and empties the buttons and
			// removes mg before main moves on.
			this.clearBTArr();
			this.btArray.Clear();
			this.stage.removeChild(this.mg);
			this.main.clearMap();
			this.main.teamSelectOK();
		}else if(id == 0){ //Gold
		}else if(id == 1){ //pause
			// Pausing stops game time; closePop and myResClick set timeScale back to 1.
			UnityEngine.Time.timeScale = 0;
			this.makePop(1,0,0);
		}else if(id == 2){
			this.main.buyClick(1);
		}else if(id == 3){
			this.main.buyClick(2);
		}else if(id == 4){
			this.main.selItem();
		}else if(id == 5){
			this.main.makeFire();
		}else if(id == 10){
			// Locker tabs tell main which shop page is selected, then redraw the locker through
			// changeShop.
			this.main.selectShop(0);
			this.changeShop(0);
		}else if(id == 11){
			this.main.selectShop(1);
			this.changeShop(1);
		}else if(id == 12){
			this.main.selectShop(2);
			this.changeShop(2);
		}else if(id == 13){
			this.main.selectShop(3);
			this.changeShop(3);
		}else if(id == 14){
			this.main.selectShop(4);
			this.changeShop(4);
		}else if(id == 50){
			// Opening the locker hides the intro parts and shows the locker. It copies the current
			// face into main before drawing the speed page, since changeShop's page 3 reads
			// main.curFace.
			this.groundUI(false);
			MovieClip locker = this.pInfo.getChildByName<MovieClip>("locker");
			locker.visible = true;
			this.main.goLocker(true);
			this.main.curFace = this.gConfig.curFace;
			this.changeShop(0);
		}else if(id == 51){
			// In game mode 4 this opens popup 9; in mode 6 it sends miniHighScore through
			// PGP_sendScore with first argument 2.
			if(this.gConfig.gameMode == 4){
			this.makePop(9,0,0);
			}else if(this.gConfig.gameMode == 6){
			this.mScenenCnr.PGP_sendScore(2,this.gConfig.miniHighScore );
			}
		}else if(id == 52){
			
			this.pInfo.visible = false;
			this.main.makeAchieve();
		}else if(id == 53){
			
			// Help hides the intro screen; myPopClick id 2002 shows it again when help closes.
			this.pInfo.visible = false;
			this.mPop.makeHelpPop(this.stage,1);
			this.mPop.popClick += new popListener(myPopClick);
		}else if(id == 20){
			this.main.leftRight(-1);
		}else if(id == 21){
			this.main.leftRight(1);
		}else if(id == 30){
			// The play button plays a sound and counts the play. It unhooks every button so
			// nothing else can be pressed, and after one second waitAndStart removes the intro and
			// begins. Meanwhile the pitcher plays its ready animation once.
			this.main.mSndManager.playSnd(this.main.mSndManager.s_yap);
			this.gConfig.playCnt++;
			this.clearBTArr();
			StartCoroutine("waitAndStart",1f);
			this.main.myPitcher.animation.wrapMode = WrapMode.Once;
				this.main.myPitcher.animation.Play("ready");
		}else if(id == 40){
		}else if(id == 101){
			this.makeShop(2);
		}else if(id == 102){
			this.makeShop(3);
		}else if(id == 103){
			// When seasonCnt is 1, main records its data before the list is built.
			if(this.gConfig.seasonCnt == 1){
				this.main.setRecData();
			}
			this.main.makeList();
		}else if(id == 1000){
			//Game START
			MovieClip tempMC = this.stage.getChildByName<MovieClip>("myBG");
			// Id 1000 comes from the match panel made by makeMatch; the panel and its backdrop are
			// both found by name and removed.
			this.stage.removeChild(tempMC);
			MovieClip match = this.stage.getChildByName<MovieClip>("match");
			this.stage.removeChild(match);
		}
	}
	private void makeGold(int num){
		
	}
	/// <summary>
	/// Calls makeGold with the current count and waits wTime. It then counts up and restarts itself
	/// every 0.2 seconds while the count is at most 4. Starting from 0, this makes five calls, with
	/// 0 to 4.
	/// </summary>
	IEnumerator co_makeGold(float wTime){
		makeGold(mGoldCnt);
		yield return new WaitForSeconds(wTime);
		mGoldCnt++;
		if(mGoldCnt <= 4){ 
			StartCoroutine("co_makeGold",0.2f);
		}
	}
	/// <summary>
	/// Frame handler for a coin clip on pInfo. While the clip is on frame 5, it moves halfway to
	/// startPos each frame, with any step toward larger x or y capped at 45. It plays on once both
	/// steps are under 1. From x 100 toward 300, the steps are 45, 45, 45, 32.5 and then halve. At
	/// frame 12 it unhooks itself and removes the clip; when userData is 4, it also starts
	/// waitAndStart after 0.1 seconds.
	/// </summary>
	public void _onGoldAni(CEvent e){
		MovieClip tMC = e.currentTarget as MovieClip;
		if(tMC.currentFrame == 5){
			float stepX = (startPos.x - tMC.x)*0.5f;
			float stepY = (startPos.y-tMC.y)*0.5f;
			stepX = Mathf.Min(45f, stepX);
			stepY = Mathf.Min(45f, stepY);
			tMC.x += stepX;
			tMC.y += stepY;
			if(stepX < 1 && stepY < 1){ 
				tMC.play();
			}
		}else if(tMC.currentFrame == 12){
			tMC.removeEventListener("ENTER_FRAME",_onGoldAni);
			int _chk = (int)tMC.userData;
			if(_chk == 4){
				StartCoroutine("waitAndStart",0.1f);
			}
			this.pInfo.removeChild(tMC);
		}
	}
	/// <summary>
	/// After wTime seconds, removes the intro screen, then runs the tutorial when isTutorial is 0
	/// and the real game otherwise.
	/// </summary>
	IEnumerator waitAndStart(float wTime){
		yield return new WaitForSeconds(wTime);
		this.removeIntro();
		if(this.gConfig.isTutorial == 0){
			this.main.sceneController.playTuto();
		}else{
			this.main.realStart();
		}
	}
	private void upPress(MovieClip tMC, int id){
	}
	
	/// <summary>
	/// Draws an upgrade page of the locker. The green bar is num/9 wide, so level 3 fills a third;
	/// at 0 it is hidden. The text reads num/ 9. Korean uses title frames kind+2 (2 to 4), Japanese
	/// kind+6 (6 to 8), and other languages frame 1 with _title. Buy buttons show the gold price
	/// (kind frame 1) and the cash price (kind frame 2), each hidden when its price is 0.
	/// </summary>
	public void dspUpgrade(int kind, int num, int _lock, string _title, string _txt1, string _txt2, int _pGold, int _pCash){
		MovieClip locker = this.pInfo.getChildByName<MovieClip>("locker");
		//////////////Inapp
		MovieClip price = locker.getChildByName<MovieClip>("price");
		MovieClip gauge = price.getChildByName<MovieClip>("gauge");
		MovieClip green = gauge.getChildByName<MovieClip>("green");
		if(num == 0){
			green.visible = false;
		}else{
			green.visible = true;
			green.scaleX = num/9f;
		}
		//////////
		MovieClip indi = price.getChildByName<MovieClip>("indi");
		MovieClip @lock = price.getChildByName<MovieClip>("lock");
		MovieClip sel_bt = price.getChildByName<MovieClip>("sel");
		indi.visible = false;
		@lock.visible = false;
		sel_bt.visible = false;
		MovieClip title_mc = price.getChildByName<MovieClip>("titleMC");
		TextField t2 = price.getChildByName<TextField>("txt1");
		int _lang = this.gConfig.sysLang;
		if(_lang == 2){
			// For Korean, kind 0 keeps _txt1, kind 1 clears both detail lines, and other kinds
			// clear only the first line.
			title_mc.gotoAndStop(kind+2);
			if(kind == 0){
				t2.text = _txt1;
			}else if(kind == 1){
				t2.text = string.Empty;
				_txt2 = string.Empty;
			}else{
				t2.text = string.Empty;
			}
		}else if(_lang == 3){
			title_mc.gotoAndStop(kind+2+4);
			if(kind == 0){
				t2.text = _txt1;
			}else{
				t2.text = string.Empty;
			}
		}else{
			title_mc.gotoAndStop(1);
			TextField title = title_mc.getChildByName<TextField>("title");
			title.text = _title;
			t2.text = _txt1;
		}
			TextField txt = price.getChildByName<TextField>("txt");
			txt.text = num+"/ 9";
			TextField txt2 = price.getChildByName<TextField>("txt2");
			txt2.text = _txt2;
		//Buy button change///
		MovieClip buy0 = price.getChildByName<MovieClip>("buy0"); // gold, [isp, addict]
		MovieClip buy1 = price.getChildByName<MovieClip>("buy1"); // cash, ballaim..
		MovieClip bk0 = buy0.getChildByName<MovieClip>("kind");
		bk0.gotoAndStop(1);
		MovieClip bk1 = buy1.getChildByName<MovieClip>("kind");
		bk1.gotoAndStop(2);
		if(_pGold == 0){
			buy0.visible = false;
		}else{
			buy0.visible = true;
		TextField price0 = buy0.getChildByName<TextField>("price");
		price0.text = _pGold.ToString();
		}
		///////////////////////
		if(_pCash == 0){
			buy1.visible = false;
		}else{
		TextField price1 = buy1.getChildByName<TextField>("price");
		price1.text = _pCash.ToString();
		buy1.visible = true;
		}
		/////////////////////
	}

	/// <summary>
	/// Draws the character page of the locker. The indicator row shows only when main.curSel is 3,
	/// and marks entry num of ten with frame 2. _lock 0 shows the select button, hides the lock and
	/// then hides both buy buttons. A locked item shows the lock and the gold and cash buy buttons,
	/// each hidden at price 0. Korean and Japanese use title frames 5 and 9, next to the ranges
	/// dspUpgrade uses. The gold icon hides when _txt2 is empty.
	/// </summary>
	public void dspPrice(int num, int _lock, string _title, string _txt1, string _txt2, int _pGold, int _pCash){
		MovieClip locker = this.pInfo.getChildByName<MovieClip>("locker");
		MovieClip price = locker.getChildByName<MovieClip>("price");
		MovieClip indi = price.getChildByName<MovieClip>("indi");
		MovieClip lock_mc = price.getChildByName<MovieClip>("lock");
		MovieClip sel = price.getChildByName<MovieClip>("sel");
		//Inapp//
		int lenCnt = 10;
		if(this.main.curSel == 3){
			indi.visible = true;
		}else{
			indi.visible = false;
		}
		if(_lock == 0){
			lock_mc.visible = false;
			sel.visible = true;
		}else{
			lock_mc.visible = true;
			sel.visible = false;
		}
		/////////
		for(int i=0; i<lenCnt; i++){
		MovieClip ss = indi.getChildByName<MovieClip>("indi"+i);
			if(i == num){
				ss.gotoAndStop(2);
			}else{
				ss.gotoAndStop(1);
			}
		}
		MovieClip upTitle = price.getChildByName<MovieClip>("titleMC");
		if(this.gConfig.sysLang == 2){
			upTitle.gotoAndStop(5);
		}else if(this.gConfig.sysLang == 3){
			upTitle.gotoAndStop(9);
		}else{
		upTitle.gotoAndStop(1);
			TextField title = upTitle.getChildByName<TextField>("title");
			title.text = _title;
		}
		TextField txt2 = price.getChildByName<TextField>("txt1");
		txt2.text = _txt1;
		TextField txt3 = price.getChildByName<TextField>("txt2");
		txt3.text = _txt2;
		MovieClip gmc = price.getChildByName<MovieClip>("gold");
		if(_txt2.Equals(string.Empty)){
			gmc.visible = false;
		}else{
			gmc.visible = true;
		}
		///Hide Buy
		MovieClip buy0 = price.getChildByName<MovieClip>("buy0"); // gold, [isp, addict]
		MovieClip buy1 = price.getChildByName<MovieClip>("buy1"); // cash, ballaim..
		if(sel.visible){
			buy0.visible = false;
			buy1.visible = false;
		}else{
			buy0.visible = true;
			buy1.visible = true;
			MovieClip bk0 = buy0.getChildByName<MovieClip>("kind");
			bk0.gotoAndStop(1);
			MovieClip bk1 = buy1.getChildByName<MovieClip>("kind");
			bk1.gotoAndStop(2);
			if(_pGold == 0){
				buy0.visible = false;
			}else{
				buy0.visible = true;
			TextField price0 = buy0.getChildByName<TextField>("price");
			price0.text = _pGold.ToString();
			}
			/////////////////////
			if(_pCash == 0){
				buy1.visible = false;
			}else{
			TextField price1 = buy1.getChildByName<TextField>("price");
			price1.text = _pCash.ToString();
			buy1.visible = true;
			}
		}
	}

	/// <summary>
	/// Redraws the locker for tab num: the tab button num goes to frame 2 and the others to frame
	/// 1, then the page is filled. Prices come from two-column tables indexed by the current level,
	/// with column 0 for gold and column 1 for cash, as dspUpgrade expects. Only the character page
	/// (3) shows the arrows.
	/// </summary>
	public void changeShop(int num){
		MovieClip locker = this.pInfo.getChildByName<MovieClip>("locker");
		
		MovieClip price = locker.getChildByName<MovieClip>("price");
		MovieClip indi = price.getChildByName<MovieClip>("indi");

		MovieClip arrow = locker.getChildByName<MovieClip>("arrow");
		for(int i=0; i<4; i++){
		MovieClip bbu = locker.getChildByName<MovieClip>("b_"+i);
			if(i == num){
				bbu.gotoAndStop(2);
			}else{
				bbu.gotoAndStop(1);
			}
		}
		if(num == 0){ // Speed
			price.gotoAndStop(2);
			// Speed level 3 gives 65+15 = 80, so the line reads 80MPH > 85MPH; at level 9 it reads
			// Full Upgrade and 110 MPH.
			float ttt = 65+(this.gConfig.upSpeed*5);
			float ttt2 = ttt + 5;
			string item = "+5 MPH";
			string value = ttt.ToString()+"MPH > "+ttt2.ToString()+"MPH";
			if(this.gConfig.upSpeed == 9){ 
				item = "Full Upgrade";
				value = ttt+" MPH";
			}
			this.dspUpgrade(0,this.gConfig.upSpeed,0, "Upgrade a ball speed",
				item,
				value,
				this.gConfig.price_speed[this.gConfig.upSpeed,0], this.gConfig.price_speed[this.gConfig.upSpeed,1] );
			arrow.visible = false;
		}else if(num == 1){ // G
			price.gotoAndStop(2);
			string item = "+10% Defender's running speed";
			string value = "-5% Reduce errors";
			// At level 9 the defense page shows Full Upgrade with an empty second line.
			if(this.gConfig.upDefense == 9){ 
				item = "Full Upgrade"; 
				value = string.Empty;
			}
			this.dspUpgrade(1,this.gConfig.upDefense,0, "Upgrade team's defense",
				item,
				value,
				this.gConfig.price_glove[this.gConfig.upDefense,0], this.gConfig.price_glove[this.gConfig.upDefense,1]);
			arrow.visible = false;
		}else if(num == 2){ // BA
			price.gotoAndStop(2);
			// Batting level 2 gives BA 0.32, rising to 0.33.
			float value = 0.3f+(0.01f*this.gConfig.upAttack);
			float value2 = value + 0.01f;
			string item = "+ 0.01 Team batting average";
			string value3 = "BA:"+value+" > BA:"+value2;
			if(this.gConfig.upAttack == 9){
				item = "Full Upgrade";
				value3 = "BA:"+value;
			}
			this.dspUpgrade(2,this.gConfig.upAttack,0, "Upgrade team batting AVG",
				item,
				value3,
				this.gConfig.price_bat[this.gConfig.upAttack,0], this.gConfig.price_bat[this.gConfig.upAttack,1]);
			arrow.visible = false;
		}else if(num == 3){
			indi.visible = true;
			price.gotoAndStop(1);
			indi.gotoAndStop(1);
			string item = string.Empty;
			// The character page reads price_face for main.curFace. Column 3 is the fire-ball
			// count in the item line. Column 0 is shown as xN GOLD only when above 1. Columns 1
			// and 2 are the gold and cash prices. item_face gives the lock flag for dspPrice.
			int priceIsp = this.gConfig.price_face[this.main.curFace,3];
			item = "FIRE BALL x"+priceIsp.ToString();
			string value = string.Empty;
			int _gold = this.gConfig.price_face[this.main.curFace,0];
			if(_gold > 1){
				value = "x"+_gold.ToString()+" GOLD";
			}
			this.dspPrice(this.main.curFace,this.gConfig.item_face[this.main.curFace],"Character change",item, value,this.gConfig.price_face[this.main.curFace,1], this.gConfig.price_face[this.main.curFace,2]);
			arrow.visible = true;
		}
	}
	
	/// <summary>
	/// Writes num and clips the gauge to 177*num/100 units wide, so 50 gives 88.5; num 0 or less
	/// hides the gauge.
	/// </summary>
	public void dspUpGage(MovieClip tMC, int num){
		TextField txt = tMC.getChildByName<TextField>("txt");
		txt.text = num.ToString();
		MovieClip gauge = tMC.getChildByName<MovieClip>("gauge");
			if(num > 0){
				gauge.visible = true;
				float w = (177f*num)/100;
				gauge.clipRect = new Rect(0,0,w,32);
			}else{
				gauge.visible = false;
			}
	}

	public void dspInfoPage(){
	
	}

	public void dspShop(){
		

	}
	public void dspBall(){
		
	}

	/// <summary>
	/// Fills the bottom panel: + and _per, the gold bonus mark when _gold is above 1, and the buy
	/// button with _price unless _lock is 1.
	/// </summary>
	public void dspBallPage(int _lock, int _per, int _gold, int _price){
		MovieClip bottom = this.pInfo.getChildByName<MovieClip>("bottom");
		MovieClip goldBonus = bottom.getChildByName<MovieClip>("goldBonus");
		TextField perTxt = bottom.getChildByName<TextField>("per");
		perTxt.text = "+ "+_per.ToString();
		if(_gold > 1){
			goldBonus.visible = true;
		}else{
			goldBonus.visible = false;
		}
		MovieClip buyBT = bottom.getChildByName<MovieClip>("buyBT");
		if(_lock == 1){
			buyBT.visible = false;
		}else{
			buyBT.visible = true;
		TextField priceTxt = buyBT.getChildByName<TextField>("txt");
		priceTxt.text = _price.ToString();
		}
		
	}

	//--------------------------
	public void dspFace(){
	}
	/// <summary>
	/// Same buy-button rule as dspBallPage: _lock 1 hides the button, and any other value shows
	/// _price.
	/// </summary>
	public void dspFacePage(int _lock, int _price){
		MovieClip bottom = this.pInfo.getChildByName<MovieClip>("bottom");
		MovieClip buyBT = bottom.getChildByName<MovieClip>("buyBT");
		if(_lock == 1){
			buyBT.visible = false;
		}else{
			buyBT.visible = true;
		TextField priceTxt = buyBT.getChildByName<TextField>("txt");
		priceTxt.text = _price.ToString();
		}
	}
	//--------------------------
	public void dspUniformPage(int _level, int _lock, int _price){
	}

	public void dspStaminaInGame(){
	}
	/// <summary>
	/// A combo of 2 or more shows the count and replays the combo clip; 1 or less hides it.
	/// </summary>
	public void dspCombo(int num){
		MovieClip combo = this.mg.getChildByName<MovieClip>("combo");
		if(num > 1){
			MovieClip incombo = combo.getChildByName<MovieClip>("incombo");
			TextField ctxt = incombo.getChildByName<TextField>("txt");
			ctxt.text = num.ToString();
			combo.gotoAndPlay(1);
			combo.visible = true;
		}else{
			combo.visible = false;
		}
	}
	/// <summary>
	/// Formats with group separators, so 2500 shows 2,500; needs pInfo from introUI.
	/// </summary>
	public void dspGoldBox(int num){ // PLUS
		MovieClip top = this.pInfo.getChildByName<MovieClip>("top");
		MovieClip goldMC = top.getChildByName<MovieClip>("goldBox");
		TextField txt = goldMC.getChildByName<TextField>("txt");
		txt.text = string.Format("{0:#,###0}",num);
	}
	public void dspCash(int num){ // PLUS
		MovieClip top = this.pInfo.getChildByName<MovieClip>("top");
		MovieClip goldMC = top.getChildByName<MovieClip>("cashBox");
		TextField txt = goldMC.getChildByName<TextField>("txt");
		txt.text = string.Format("{0:#,###0}",num);
	}

	/// <summary>
	/// Closes the current popup. It resumes game time stopped by the pause button, removes the
	/// mission panel when mType is 1, unhooks myPopClick and clears the popup.
	/// </summary>
	public void closePop(){
			UnityEngine.Time.timeScale = 1;
			if(this.mPop.mType == 1){
				this.removeMission();
			}
			this.mPop.popClick -= new popListener(this.myPopClick);
			this.mPop.clear();
			// In game mode 4 or 5 with status 100, the mini game paused by the popup resumes.
			if((this.gConfig.gameMode == 4 || this.gConfig.gameMode == 5) && this.main.mainStats == 100){ this.main.myMini.resume(); }
	}
	/// <summary>
	/// Handles choices in popups hooked to myPopClick. Most ids close the popup first. 100 (sound)
	/// and 2000/2001 (help pages) keep it open, and 4000 to 4002 close it only when the purchase
	/// succeeds. Unknown ids just close it.
	/// </summary>
	public void myPopClick(int id){
		if(id == 0){ // Cancel
			this.closePop();
		}else if(id == 1){ // Go Main
			this.closePop();
			// Go Main returns to the main screen in game mode 2. In other modes it ends a running
			// mini game (status 100) and replays.
			if(this.gConfig.gameMode == 2){
				this.main.gotoMain();
			}else{
				if(this.main.mainStats == 100){ this.main.miniOver(); }
				this.main.replay();
			}
		}else if(id == 100){ // sound
			// Sound toggles soundEffect between 1 and 0, stopping or restarting audio, and
			// refreshes the popup's sound button.
			if(this.gConfig.soundEffect == 1){
				this.gConfig.soundEffect = 0;
				this.mScenenCnr.stopSound();
			}else{
				this.gConfig.soundEffect = 1;
				this.mScenenCnr.playAudi();
			}
			this.mPop.refreshSound();
		}else if(id == 10){ // goUpgrade
			this.closePop();
			this.makeShop(1);
		}else if(id == 11){
			this.closePop();
			this.makeShop(2);
		}else if(id == 12){ // 3. pop
			this.closePop();
			this.makeShop(3);
		}else if(id == 1002){ // 7.Tuto
			// The tutorial choice marks the tutorial done and forces game mode 4 before the scene
			// replays.
			this.gConfig.isTutorial = 1;
			this.closePop();
			this.gConfig.gameMode = 4;
			this.main.sceneController.replay();
		}else if(id == 2000){ //Help
			this.mPop.helpPage(-1);
		}else if(id == 2001){
			this.mPop.helpPage(1);
		}else if(id == 2002){
			this.pInfo.visible = true;
			this.closePop();
		}else if(id == 3000){
			//Closer(speed), Starter(int)
			this.mScenenCnr.PGP_sendScore(3, Mathf.FloorToInt(this.gConfig.highCYP*1000) );
			this.closePop();
		}else if(id == 3001){
			// Ids 3000 and 3001 send a score and close the popup. 3000 sends highCYP times 1000,
			// floored, with first argument 3, so 2.345 becomes 2345. 3001 sends highPoint with
			// first argument 0.
			this.mScenenCnr.PGP_sendScore(0, this.gConfig.highPoint );
			this.closePop();
		}else if(id == 4000){
			// Pinch hitter choices 0 to 2: getPinchPrice returns an array; entry 1 is charged as a
			// negative change and entry 0 is passed alongside. The popup closes only when
			// chgGoldBall returns true, so a failed charge leaves it open.
			int[] priceArr = this.gConfig.getPinchPrice(0);
			if(this.main.chgGoldBall(-1*priceArr[1],priceArr[0])){
				this.main.myMini.pinchHitter(0);
				this.closePop();
			}
		}else if(id == 4001){
			int[] priceArr = this.gConfig.getPinchPrice(1);
			if(this.main.chgGoldBall(-1*priceArr[1],priceArr[0])){
				this.main.myMini.pinchHitter(1);
				this.closePop();
			}
		}else if(id == 4002){
			int[] priceArr = this.gConfig.getPinchPrice(2);
			if(this.main.chgGoldBall(-1*priceArr[1],priceArr[0])){
				this.main.myMini.pinchHitter(2);
				this.closePop();
			}
		}else if(id == 4003){ // CANCEL_MINI
			this.closePop();
			this.main.myMini.closePop();
		}else if(id == 5000){
			this.closePop();
			// The rate choice closes the popup, opens a fixed address with Application.OpenURL and
			// sets isRate to 1.
			Application.OpenURL("https://apps.example/app/id000000000");
			this.gConfig.isRate = 1;
		}else{
			this.closePop();
		}
	}
	
	/// <summary>
	/// Result popup handler: restores game time, unhooks itself, clears the popup and passes every
	/// id to main.resPopClick.
	/// </summary>
	private void myResClick(int id){
			// Cancel : Close
			UnityEngine.Time.timeScale = 1;
			this.mPop.popClick -= new popListener(this.myResClick);
			this.mPop.clear();
			this.main.resPopClick(id);
	}
	/// <summary>
	/// Opens a pause-style popup of the given type and routes its clicks to myPopClick. Type 1 in
	/// game mode 4 also shows the current mission panel from main.mission, which closePop removes.
	/// </summary>
	public void makePop(int type, int num = 0, int kind = 0){
		this.mPop.makePausePop(this.stage,type, num, kind);
		this.mPop.popClick += new popListener(this.myPopClick);
		if(type == 1 && this.gConfig.gameMode == 4){
			//Mission
			this.makeMission(this.main.mission.getMissionTxt(),this.main.mission.getMissionGold().ToString(),this.main.mission.isMission,this.main.mission.m_missionNum);
		}
	}
	
	/// <summary>
	/// Adds the reward _gold to goldBall and refreshes the display before showing the result popup,
	/// whose clicks go to myResClick.
	/// </summary>
	public void makeResPop(int type, int _id, string _title, int left, int right, int _gold){
		this.gConfig.goldBall += _gold;
		this.dspGoldBox(this.gConfig.goldBall);
		this.mPop.makeResPop(this.stage,type, _id, _title, left, right, _gold);
		this.mPop.popClick += new popListener(this.myResClick);
	}
	
	public void makeSkillUp(){
		this.mPop.popClick += new popListener(this.levelUpClick);
		this.mPop.makeLevelUp(this.stage,2);
	}
	
	/// <summary>
	/// -1 closes the level-up popup. Any other id is an upgrade that costs 200 through
	/// chgGoldBall(-200, 1) and applies only when that call returns true; the popup stays open
	/// either way.
	/// </summary>
	public void levelUpClick(int id){
		if(id == -1){
			this.mPop.popClick -=
				new popListener(this.levelUpClick);
			this.mPop.clear();
		}else{
			if(this.main.chgGoldBall(-200,1)){
				this.mPop.upGrade(id);
			}
		}
	}
	
	/// <summary>
	/// Clears the popup after wTime seconds.
	/// </summary>
	IEnumerator waitAndRemove(float wTime){
		yield return new WaitForSeconds(wTime);
		this.mPop.clear();
	}
	
	/// <summary>
	/// Shows the bracket screen over a 60% dimmed backdrop named myBG. Both clips are named so
	/// btPress 1000 can remove them, and the whole bracket is one button with id 1000, so any tap
	/// closes it. Team ids below 8 use nationalName3; others use americanName3 at id%8. lev 1 draws
	/// line0 or line1 from seasonRank (rank 0 or 3 gives line0), replacing the rank argument. lev 2
	/// adds the division winners and line2; lev 3 also adds the world pair and line3.
	/// </summary>
	public void makeMatch(int lev, int rank, int[] ateam, int[] bteam, int[] adivi, int[] bdivi, int[] world){//afc, nfc, world
		MovieClip blankBG = new MovieClip("horiSWF/pannel.swf:bgScene2");
		blankBG.name = "myBG";
		blankBG.scaleX = Screen.width/256f;
		blankBG.scaleY = Screen.height/256f;
		blankBG.alpha = 0.6f;
		this.stage.addChild(blankBG);
		MovieClip dzMC = new MovieClip("horiSWF/pannel.swf:dezin");
		dzMC.name = "match";
		// The bracket uses its own scale, screen width over 1024, and is centred vertically by its
		// height times that scale.
		this.biX = (float)Screen.width/1024f;
		dzMC.scaleY = dzMC.scaleX = this.biX;
		dzMC.y = (Screen.height-dzMC.height*this.biX)/2;

		//natioinal
		for(int i=0;i<4;i++){
			MovieClip ndzMC = dzMC.getChildByName<MovieClip>("nd_"+i);
			ndzMC.gotoAndStop(ateam[i]+1);
			TextField ttt = dzMC.getChildByName<TextField>("txt"+i);
			if(ateam[i] < 8){
				ttt.text = this.gConfig.nationalName3[ateam[i]];
			}else{
				ttt.text = this.gConfig.americanName3[ateam[i]%8];
			}
		}
		//amecian
		for(int i=0;i<4;i++){
			MovieClip adzMC = dzMC.getChildByName<MovieClip>("ad_"+i);
			adzMC.gotoAndStop(bteam[i]+1);
			TextField att = dzMC.getChildByName<TextField>("t"+i);
			if(bteam[i] < 8){
				att.text = this.gConfig.nationalName3[bteam[i]];
			}else{
				att.text = this.gConfig.americanName3[bteam[i]%8];
			}
		}
		MovieClip ncDZMC = dzMC.getChildByName<MovieClip>("nc_0");
		MovieClip ncDZMC2 = dzMC.getChildByName<MovieClip>("nc_1");
		MovieClip acDZMC = dzMC.getChildByName<MovieClip>("ac_0");
		MovieClip acDZMC2 = dzMC.getChildByName<MovieClip>("ac_1");
		MovieClip worldDZMC = dzMC.getChildByName<MovieClip>("w0");
		MovieClip worldDZMC2 = dzMC.getChildByName<MovieClip>("w1");
		ncDZMC.visible = false;	ncDZMC2.visible = false;
		acDZMC.visible = false;	acDZMC2.visible = false;
		worldDZMC.visible = false;	worldDZMC2.visible = false;
		MovieClip l0 = dzMC.getChildByName<MovieClip>("line0");
		MovieClip l1 = dzMC.getChildByName<MovieClip>("line1");
		MovieClip l2 = dzMC.getChildByName<MovieClip>("line2");
		MovieClip l3 = dzMC.getChildByName<MovieClip>("line3");
		l0.visible = false; l1.visible = false; l2.visible = false; l3.visible = false;
		if(lev == 1){ // St Pual
			rank = this.gConfig.seasonRank;
			if(rank == 0 || rank == 3){
			l0.visible = true;
			}else{
			l1.visible = true;
			}
		}else if(lev == 2){ // NFC
			ncDZMC.gotoAndStop(adivi[0]+1);
			ncDZMC2.gotoAndStop(adivi[1]+1);
			acDZMC.gotoAndStop(bdivi[0]+1);
			acDZMC2.gotoAndStop(bdivi[1]+1);
			ncDZMC.visible = true;	ncDZMC2.visible = true;
			acDZMC.visible = true;	acDZMC2.visible = true;
			l2.visible = true;
		}else if(lev == 3){ // World
			ncDZMC.gotoAndStop(adivi[0]+1);
			ncDZMC2.gotoAndStop(adivi[1]+1);
			acDZMC.gotoAndStop(bdivi[0]+1);
			acDZMC2.gotoAndStop(bdivi[1]+1);
			worldDZMC.gotoAndStop(world[0]+1);
			worldDZMC2.gotoAndStop(world[1]+1);
			ncDZMC.visible = true;	ncDZMC2.visible = true;
			acDZMC.visible = true;	acDZMC2.visible = true;
			worldDZMC.visible = true;	worldDZMC2.visible = true;
			l3.visible = true;
		}
		
		MovieClip dzMC2 = dzMC.getChildByName<MovieClip>("levels");
		dzMC2.gotoAndStop(lev);
		this.stage.addChild(dzMC);
		CmyInstButton closeBT = new CmyInstButton(dzMC);
		closeBT.mPress += new myHnd(this.btPress);
		closeBT.id = 1000;
		closeBT.noScale = true;
		this.btArray.Add(closeBT);
	}
	//Team Select
	public void teamUI(){
		// Builds the team-select screen on mg, centred horizontally. The arrows report ids 20 and
		// 21 and the select button reports -2. changeTeam(0) shows team 0 and makes the select
		// button visible, but the button is then hidden again, so it appears only once changeTeam
		// is called again.
		this.gConfig = CgameData.instance;
		this.btArray = new ArrayList();
		this.enabled = true;
		this.biY = (float)Screen.height/768;
		this.mg = new MovieClip("horiSWF/team.swf:pSelect"); //pSelect
		this.mg.scaleY = this.mg.scaleX = this.biY;
		this.mg.x = Screen.width/2;
		MovieClip tArrow = this.mg.getChildByName<MovieClip>("arrow");
		for(int i=0; i<2; i++){
		MovieClip btn = tArrow.getChildByName<MovieClip>("a_"+i);
		CmyInstButton tBTBtn = new CmyInstButton(btn);
		tBTBtn.mPress += new myHnd(this.btPress);
		tBTBtn.id = 20+i;
		this.btArray.Add(tBTBtn);
		}

		MovieClip goBT = this.mg.getChildByName<MovieClip>("selectBT");
		CmyInstButton goBTBtn = new CmyInstButton(goBT);
		goBTBtn.mPress += new myHnd(this.btPress);
		goBTBtn.id = -2;
		this.btArray.Add(goBTBtn);
		this.gConfig.chgLanguageMC(goBT);

		MovieClip title = this.mg.getChildByName<MovieClip>("title");
		this.gConfig.chgLanguageMC(title);

		MovieClip mark2 = new MovieClip("horiSWF/pannel.swf:mark");
		mark2.name = "mark";
		// Here the mark lives inside mg at fixed mg coordinates, so changeTeam finds it under mg
		// rather than on the stage.
		mark2.x = -132;
		mark2.y = 543;
		mark2.gotoAndStop(1);
		this.mg.addChild(mark2);

		this.stage.addChild(this.mg);
		this.changeTeam(0);
		goBT.visible = false;
	}
	
	/// <summary>
	/// Ids below 8 read nationalName[id] and others read americanName[id-8], so id 10 reads entry
	/// 2. The mark shows frame id+1 and the select button becomes visible.
	/// </summary>
	public void changeTeam(int num){
		int _id = num;
		TextField txt = this.mg.getChildByName<TextField>("txt");
		if(_id < 8){
			txt.text = this.gConfig.nationalName[_id];
		}else{
			txt.text = this.gConfig.americanName[_id-8];
		}
		MovieClip mark = this.mg.getChildByName<MovieClip>("mark");
		mark.gotoAndStop(_id+1);
		MovieClip selBT = this.mg.getChildByName<MovieClip>("selectBT");
		selBT.visible = true;
	}
	
	/// <summary>
	/// The item button appears only while main.fireCnt is above 0, and shows that count. With none
	/// left it is hidden whatever res is. It needs itemBT set by an initUI method.
	/// </summary>
	public void itemVisible(bool res){
		if(this.main.fireCnt > 0){
		this.itemBT.visible = res;
			if(res){
				TextField ballCnt = this.itemBT.getChildByName<TextField>("ballCnt");
				ballCnt.text = this.main.fireCnt.ToString();
			}
		}else{
		this.itemBT.visible = false;
		}
	}

	/// <summary>
	/// Clips the item gauge to its remaining height. Below 1 it is full (126), 3 or more hides it,
	/// and 1 or 2 give (3-num)/3 of 126, which is 84 or 42. In the middle case visibility is left
	/// as earlier calls set it.
	/// </summary>
	public void setFireRect(int num){
		MovieClip gauge = this.itemBT.getChildByName<MovieClip>("gauge");
		if(num < 1){
			gauge.visible = true;
			gauge.clipRect = new Rect(0,0,126,126);
		}else if(num >= 3){
			gauge.visible = false;
		}else{
			float sVal = (3-num)/3f;
			float hVal = sVal*126;
			gauge.clipRect = new Rect(0,0,126,hVal);
		}
	}
	
	/// <summary>
	/// Shows a slide-up notice for achievement num: the name and gold come from row num of
	/// achieveData, the trophy uses frame num+1, and the notice is shown checked and fully opaque.
	/// _onAchieve removes it after frame 81.
	/// </summary>
	public void achieveOK(int num){
		MovieClip achieveMC = new MovieClip("horiSWF/lank.swf:achieve");
		MovieClip item = achieveMC.getChildByName<MovieClip>("item");
		MovieClip tropi = item.getChildByName<MovieClip>("tropi");
		tropi.gotoAndStop(num+1);
		TextField userTxt = item.getChildByName<TextField>("userName");
		userTxt.text = this.gConfig.achieveData[num,0];
		TextField goldTxt = item.getChildByName<TextField>("gold");
		goldTxt.text = this.gConfig.achieveData[num,1];
		MovieClip chk = item.getChildByName<MovieClip>("chk");
		chk.gotoAndStop(2);
		tropi.alpha = 1;
		MovieClip backMC = item.getChildByName<MovieClip>("back");
		backMC.alpha = 0.8f;
		achieveMC.x = Screen.width/2;
		achieveMC.y = Screen.height;
		this.stage.addChild(achieveMC);
		achieveMC.addEventListener("ENTER_FRAME",_onAchieve);
	}
	public void _onAchieve(CEvent e){
		MovieClip tMC = e.target as MovieClip;
		int _frame = tMC.currentFrame;
		if(_frame > 81){ 
			tMC.removeEventListener("ENTER_FRAME",_onAchieve);	
			this.stage.removeChild(tMC);
		}
	}
	/// <summary>
	/// Final teardown of the overlay or team screen: unhooks and empties btArray, removes mg and
	/// disables this behaviour. The setup methods enable it again.
	/// </summary>
	public void clear(){ 
		foreach( CmyInstButton btn in this.btArray ){
			btn.clear();
			btn.mPress -= new myHnd(this.btPress);
		}
		this.btArray.Clear();
		this.stage.removeChild(this.mg);
		this.enabled = false;
	}
}
