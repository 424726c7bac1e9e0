/*
 * Runs a betting mini-game menu on top of the shared game UI. Start puts the main camera into its
 * mini-menu state and defers setup by one frame. The deferred setup builds the base UI, puts the
 * Cmini player in menu mode, then draws a four-stake menu and trims the info widgets. Pressing a
 * stake charges gold balls through chgGoldBall and disarms the buttons. After half a second
 * startMini removes the menu and hands the stake and league to Cmini before starting it. replay
 * and backBtPress reuse the stored stake and the same stage and pInfo children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.text;
using pumpkin.utils;

public class CspinMode : CgameUIView
{

	public Transform pfBat;
	public Transform pBat;
	public Transform pf_gameScene;
	public CpanelView pannel;
	public int batGold;
	public int curLeague;
	public ArrayList myBtArr;
	public int[] batGoldArr;
	private cameraLook myCam;
	public Cmini cm;
	
	public void Start ()
	{ 
		myCam = Camera.main.GetComponent<cameraLook>();
		myCam.step = 0;
		myCam.animation.Stop();
		myCam.setMiniMenu();
		StartCoroutine("wait_Start");
	}
	/// <summary>
	/// Resumes one frame after Start, then keeps this order: base UI first, then Cmini menu mode,
	/// then the stake menu and info trimming.
	/// </summary>
	IEnumerator wait_Start(){
		yield return null;
		initGameUI();
		initData();
		introUI();
	}
	public void initData(){
		Cmini cm = this.GetComponent<Cmini>();
		pannel = this.GetComponent<CpanelView>();
		cm.modeSet(1);
		cm.menuPlayer();
	}
	
	
	//minigame 메뉴판 만들기 
	public void makeMenu(){
		gConfig = CgameData.instance;
		// Index i is both the stake and the league id. With goldBall 5000, boards m0 and m1 show
		// frame 1 (affordable) and m2 and m3 show frame 2.
		batGoldArr = new int[4]{100,1000,10000,100000};
		myBtArr = new ArrayList();
		MovieClip menus = new MovieClip("horiSWF/minigame.swf:menu");
		menus.name = "menus";
		stage.addChild(menus);
		// Scales against a 768-pixel-high layout, so a 1080-high screen gives 1.40625. The origin
		// sits on the right screen edge.
		menus.scaleX = menus.scaleY = Screen.height / 768f;
		menus.x = Screen.width;
		menus.y = Screen.height * 0.48f;
		for (int i= 0; i < 4; i++){
			MovieClip mc = menus.getChildByName<MovieClip>("m"+i);
			MovieClip board = mc.getChildByName<MovieClip>("board");
			if(gConfig.goldBall >= batGoldArr[i]){
				board.gotoAndStop(1);
			}else{
				board.gotoAndStop(2);
			}
			MovieClip txt = mc.getChildByName<MovieClip>("txt");
			// Label frames are 1-based, so button i shows frame i+1.
			txt.gotoAndStop(i+1);
			TextField price = mc.getChildByName<TextField>("price");
			price.text = batGoldArr[i].ToString();
			
			// The button id is the index that menuPress uses to look up batGoldArr.
			CmyInstButton mb = new CmyInstButton(mc);
			mb.mPress += menuPress;
			mb.id = i;
			myBtArr.Add(mb);
		}
	}
	
	public override  void  introUI ()
	{
		makeMenu();
		base.introUI();
		
		//info 정리하기
		MovieClip rank = pInfo.getChildByName<MovieClip>("rank");
		pInfo.removeChild(rank);
		
		MovieClip newMark = stage.getChildByName<MovieClip>("mark");
		stage.removeChild(newMark);
		
		MovieClip playB0 = pInfo.getChildByName<MovieClip>("play0");
		pInfo.removeChild(playB0);
		
		MovieClip levels = pInfo.getChildByName<MovieClip>("levels");
		pInfo.removeChild(levels);
		
		
		MovieClip bottom = pInfo.getChildByName<MovieClip>("bottom");
		// Of b_0 to b_3, only b_1 stays visible.
		for(int i=0; i<4; i++){
			MovieClip menu_1 = bottom.getChildByName<MovieClip>("b_"+i);
			if(i==1){
				continue;
			}
			menu_1.visible = false;
		}
		
		MovieClip top = pInfo.getChildByName<MovieClip>("top");
		MovieClip don = top.getChildByName<MovieClip>("don");
		don.visible = false;
		
		MovieClip cashBox = top.getChildByName<MovieClip>("cashBox");
		cashBox.visible = false;
		
		MovieClip plus_1 = top.getChildByName<MovieClip>("plus_1");
		plus_1.visible =false;
		
		MovieClip plus_2 = top.getChildByName<MovieClip>("plus_2");
		plus_2.visible = false;
		top.x += (100f)/biY;
		
		displayStats();
	}
	//미니게임 메뉴에서  누른 버튼의 값을 가지고 시작하기 
	public void menuPress(MovieClip tMC, int id){
		// Ids 0 to 3 map to stakes 100 to 100000, and the id also becomes the league.
		batGold = batGoldArr[id];
		curLeague = id;
			
		// On a failed charge a popup is shown and the menu stays live for another press.
		if(chgGoldBall(-1*batGold, 1)){
			// The stakes are released before the wait, so a second press pays and starts no second round.
			foreach(CmyInstButton myBt in myBtArr){
				myBt.clear();
			}
			gConfig.playCnt++;
			StartCoroutine("startMini", 0.5f);
		}
	}
	// 혹시 나중에 ui 가싸 바뀌면은 판넬도 따라서 바뀌는 식으로 하자
	public void makePannel(int _score, int _gold){
			
		pannel.makeGameOver3(stage, _score, _gold, batGold, this);
	}
	
	public void replay(){
		if(chgGoldBall(-1*batGold, 1)){
			pannel.clear_mini(stage);
			cm.replay();
		}
	}
	IEnumerator startMini(float wTime){
		yield return new WaitForSeconds(wTime);
		
		MovieClip menus = stage.getChildByName<MovieClip>("menus");
		stage.removeChild(menus);
		
		MovieClip bottom = pInfo.getChildByName<MovieClip>("bottom");
		bottom.visible = false;                       
		MovieClip top = pInfo.getChildByName<MovieClip>("top");
		cm = this.GetComponent<Cmini>();
		cm.removePlayer();
		cm.modeSet(1);
		cm.batGold = batGold;
		cm.miniMain = this;
		// The value drops by 0.005 per league: league 0 gives 0.33 and league 3 gives 0.315.
		cm.setBA(0.33f-0.005f*curLeague);
		cm.curLeague = curLeague;
		cm._start();
		
	}
	
	/// <summary>
	/// Kind 1 adjusts gold balls and kind 2 adjusts cash; any other kind returns false and changes
	/// nothing. The balance is written only if the result is not negative: 500 with num -1000 gives
	/// -500, so a popup appears and 500 stays.
	/// </summary>
	public bool chgGoldBall(int num, int kind)
	{ 
		
		 
		if(kind == 1){
			int goldBall = gConfig.goldBall;
			goldBall += num;
			if(goldBall < 0){
				makePop(3, num, 1);
				return false;
			}else{
				gConfig.goldBall = goldBall;
				dspGoldBox(gConfig.goldBall);
				return true;
			}
			
		}else if(kind == 2){
			int cash = gConfig.cash;
			cash += num;
			if(cash < 0){
				makePop(3, num, 2);
				return false;
			}else{
				gConfig.cash = cash;
				dspCash(gConfig.cash);
				return true;
			}
		}else{
			return false;
		}
	}
	//stat 없애버리기
	public override void displayStats(params int[] stsArr){
		MovieClip stats = pInfo.getChildByName<MovieClip>("stats");
		stats.visible = false;
	}
	//캐릭터 보여줌이
	public void displayBat(bool res){
		//캐릭터변경 
		if(res){
			if (pBat == null) {
				pBat = GameObject.Instantiate(pfBat) as Transform;
				pBat.position  = new Vector3(0, 0, 0);
				Cplayer cp = pBat.GetComponent("Cplayer") as Cplayer;
				cp.main = main;
				cp.SetKinematic(true);
				cp.state = 1;
				cp.playAni2("idle0", 0);
				cp.changeUniform(gConfig.curUniform);
				cp.changeFace(gConfig.curFace);
				pBat.Rotate(new Vector3(0, -45, 0));
			}
		}else{
			if (pBat != null) {
				GameObject.Destroy(pBat.gameObject);
			}
		}
	}
	
	public override void backBtPress(){
		//인포창이 부활해있으면 테미널 
		MovieClip bottom = pInfo.getChildByName<MovieClip>("bottom");
		// startMini hides the bottom bar, so a visible bar means the menu is on screen and a
		// hidden one means a round is.
		if(bottom.visible == true){
			mClear();
			clearBTArr();
			
			stage.removeChild(pInfo);
			mScenenCnr.gotoTitleFromMini();
		}else{//판이 떠있으면 클리어 시켜주고 다시 돌아가기 
			cm.clear();
			makeMenu();
			pannel.clear_mini(stage);//mini clear
			bottom.visible = true;
			cm.menuPlayer();
			myCam.setMiniMenu();
		}
	}
	//모든 데이터다 날려버리기 
	public void mClear(){
		// Unsubscribing stops cleared buttons from reaching menuPress.
		foreach(CmyInstButton myBt in myBtArr){
			myBt.clear();
			myBt.mPress -= menuPress; 
		}
		myBtArr.Clear();
		MovieClip menus = stage.getChildByName<MovieClip>("menus");
		stage.removeChild(menus);
	}
}
