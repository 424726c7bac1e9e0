using UnityEngine;
using System.Collections;
using pumpkin.display;
using pumpkin.events;

/// <summary>
/// The title: the logo (a touch anywhere goes on to the menu), then the title menu.
/// Its buttons set the game mode and call the scene controller.
/// </summary>
public class CtitleView : MovieClipOverlayCameraBehaviour {
	public CsceneController main;
	MovieClip logo;
	MovieClip menu;
	ArrayList btArr;

	string[] btName = new string[]{"bt_closer","bt_starter","bt_challenge","bt_mini","bt_leaderboard"};
	//closer, starter, challenge, mini game
	int[] btMode = new int[]{4, 5, 2, 6};

	void Awake(){
		btArr = new ArrayList();
	}

	public void initLogo(){
		logo = new MovieClip("horiSWF/title.swf:logo");
		logo.name = "logo";
		logo.scaleX = Screen.width/1024f;
		logo.scaleY = Screen.height/768f;
		logo.addEventListener(MouseEvent.CLICK, logoClick);
		stage.addChild(logo);
	}

	void logoClick(CEvent e){
		removeLogo();
		initUI();
	}

	void removeLogo(){
		logo.removeEventListener(MouseEvent.CLICK, logoClick);
		stage.removeChild(logo);
		logo = null;
	}

	public void initUI(){
		float biY = Screen.height/768f;
		menu = new MovieClip("horiSWF/title.swf:titleMenu");
		menu.name = "titleMenu";
		menu.scaleX = menu.scaleY = biY;
		menu.x = Screen.width/2;
		menu.y = Screen.height*0.55f;
		for(int i=0; i<btName.Length; i++){
			MovieClip bt = menu.getChildByName<MovieClip>(btName[i]);
			CmyInstButton btn = new CmyInstButton(bt);
			btn.mPress += btPress;
			btn.id = i;
			btArr.Add(btn);
		}
		stage.addChild(menu);
	}

	void btPress(MovieClip tMC, int id){
		if(id == 4){
			main.PGP_ShowLeaderboard();
			return;
		}
		CgameData.instance.gameMode = btMode[id];
		if(id == 3){
			main.startMini();
		}else{
			main.startGame();
		}
	}

	//the controller destroys the title when a game starts
	void OnDestroy(){
		foreach(CmyInstButton btn in btArr){
			btn.clear();
			btn.mPress -= btPress;
		}
		btArr.Clear();
		if(logo != null){
			removeLogo();
		}
		if(menu != null){
			stage.removeChild(menu);
		}
	}
}
