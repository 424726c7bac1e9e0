/*
 * A scrolling list panel built from pumpkin MovieClips, used for league history rows or a ranking
 * with trophies depending on list_type. initRank builds the dim background and the panel and wires
 * the "mouseMC" child to per-frame and mouse handlers; makeList then stores the data and initList
 * creates a fixed pool of row clips that are recycled as the list scrolls. Dragging sets curSpeed,
 * and each frame calLoca turns it into a top index plus pixel offset while displayList repositions
 * and rebinds rows. clear undoes what initRank wired and removes the panel; the back button calls
 * it and raises listEvent(0).
 */
using UnityEngine;
using System.Collections;
using pumpkin.display;
using pumpkin.events;
using pumpkin.text;

public class CmyList : MovieClipOverlayCameraBehaviour {
	public Texture2D mytxt;
	private pumpkin.display.MovieClip mainMC;
	private ArrayList btArr;
	public Transform main;
	public Cmain myMain;
	public event ListEvent listEvent;
	
	private pumpkin.display.MovieClip mg;
	public Rect listRect;
	public ArrayList dataArray;
	/// <summary>
	/// Number of row clips created and recycled; rows beyond this are drawn by rebinding these
	/// clips to other data indices.
	/// </summary>
	public int view_list = 10;
	private pumpkin.display.MovieClip mParent;
	/// <summary>
	/// Scroll offset in pixels; values below 0 or above totalHeight-renderH are overscroll that
	/// _moveText pulls back.
	/// </summary>
	public float totalDis = 0;
	/// <summary>
	/// Row height, taken from the last row clip created in initList.
	/// </summary>
	private float disY;
	private int topNum = 0;
	private float revisionDis;
	private ArrayList listArray;
	private int total_list;
	private float totalHeight;
	private float renderH;
	private float topY;
	private float bottomY;
	private int oldTop = 0;
	private float curSpeed =0;
	
	private int imgTopNum = 0;
	private ArrayList imgArray;
	
	private bool isDown = false;
	private float oldY;
	/// <summary>
	/// Holds up to the last three drag deltas, averaged into dSpeed.
	/// </summary>
	private ArrayList spdArr;
	private float dSpeed;
	private pumpkin.display.MovieClip inputBox;
	public int list_type;
	
	public void Start() {
		
	}
	
	/// <summary>
	/// Only the back button (id -1) is handled: it removes the background, tears the panel down,
	/// then raises listEvent with 0.
	/// </summary>
	private void btPress(MovieClip tMC, int id){
		if(id == -1){
			MovieClip t =stage.getChildByName<MovieClip>("listBG");
			stage.removeChild(t);
			clear();
			listEvent(0);
		}
	}
	
	/// <summary>
	/// Must run before makeList, because it creates listArray and finds mg, which initList uses.
	/// </summary>
	public void initRank(string _title){
		btArr = new ArrayList();
		dataArray = new ArrayList ();
		this.view_list = 10;
		this.totalDis = 0;
		this.topNum = 0;
		this.curSpeed = 0;
		this.isDown=false;
		spdArr = new ArrayList();
		
		this.listArray = new ArrayList ();
		MovieClip bk = new MovieClip ("horiSWF/lank.swf:blackBox");
		bk.name = "listBG";
		bk.x = -5;
		bk.y=-5;
		// Stretches the background so that 128 units cover 1.2 screen widths and heights, offset
		// by -5 so the edges are covered.
		bk.scaleX = ((float)Screen.width/128f)*1.2f;
		bk.scaleY = ((float)Screen.height/128f)*1.2f;
		stage.addChild (bk);
		mainMC = new MovieClip ("horiSWF/lank.swf:rankPannel");
		// Uniform scale that fits a 1024x790 reference into the screen, then centers a 713x734
		// panel; for a 2048x790 screen the scale is 1 and x is (2048-713)/2 = 667.5.
		float scaleNum = ((float)Screen.width)/1024f;
		float scaleNum2 = ((float)Screen.height)/790f;
		scaleNum2 = Mathf.Min(scaleNum,scaleNum2);
		mainMC.x = ((float)Screen.width-713*scaleNum2)/2;
		mainMC.y = ((float)Screen.height-734*scaleNum2)/2;
		mainMC.scaleX = mainMC.scaleY=Mathf.Min(scaleNum,scaleNum2);
		
		MovieClip backMC =mainMC.getChildByName<MovieClip>("back");
		CmyInstButton ib = new CmyInstButton(backMC);
		ib.mPress += new myHnd(btPress);
		ib.noScale=true;
		ib.id=-1;
		btArr.Add(ib);
		
		pumpkin.text.TextField titleTxt =mainMC.getChildByName<pumpkin.text.TextField>("title");
		titleTxt.text =_title;
		
		
		mg = mainMC.getChildByName<MovieClip>( "listMC");
		
		stage.addChild(mainMC);
		MovieClip mouseMC =mainMC.getChildByName<MovieClip>( "mouseMC");
		// Nearly transparent, so the drag area stays invisible while its listeners drive
		// scrolling.
		mouseMC.alpha = 0.01f;
		mouseMC.addEventListener(CEvent.ENTER_FRAME, _onList);
		mouseMC.addEventListener(MouseEvent.MOUSE_DOWN, mDown);
		mouseMC.addEventListener(MouseEvent.MOUSE_MOVE, mMove);
		mouseMC.addEventListener(MouseEvent.MOUSE_UP, mUp);
		// Leaving the area ends a drag the same way a mouse-up does.
		mouseMC.addEventListener(MouseEvent.MOUSE_LEAVE, mUp);
		
	}
	
	public void makeList(ArrayList userArray) {
		imgTopNum = -1;
		this.dataArray = userArray;
		
		this.listRect = new Rect (0, 0, 705,647);
		initList ();
	}
	
	
	private void _onList(CEvent e){
		if(isDown){
			// While dragging past either end, speed is halved every frame, giving resistance.
			if(totalDis <0 || totalDis > totalHeight-renderH){
				curSpeed *= 0.5f;
			}
		}else{
			_moveText ();
		}
		// A speed of 0 means the rows need no repositioning this frame.
		if (this.curSpeed != 0) {
			calLoca();
			displayList ();
		}
	}
	
	private void mDown(CEvent e){
		if(!isDown){
			isDown = true;
			oldY = Input.mousePosition.y;
			spdArr.Clear();
			dSpeed=0;
		}
	}
	
	private void mMove(CEvent e){
		if(isDown){
			
			// Unity's mouse y grows upward, so moving the pointer down gives a positive delta;
			// deltas 2, 4, 6 average to 4 and give dSpeed -12.
			float changeY = oldY-Input.mousePosition.y;
			oldY = Input.mousePosition.y;
			spdArr.Add(changeY);
			if(spdArr.Count >3){
				spdArr.RemoveAt(0);
			}
			float total=0;
			foreach(float t in spdArr){
				total += t;
			}
			dSpeed = -3*(total)/spdArr.Count;
			curSpeed = dSpeed;
		}
	}
	
	private void mUp(CEvent e){
		if(isDown){
			isDown=false;
			float changeY = oldY-Input.mousePosition.y;
			// The release speed is the last drag speed minus the final movement since the last
			// move event.
			curSpeed = dSpeed-changeY;
		}
	}
	
	public void displayMyInfo(userInfo uInfo){
		TextField _userName = mainMC.getChildByName<TextField>("userName");
		TextField _score = mainMC.getChildByName<TextField>("score");
		MovieClip _pic = mainMC.getChildByName<MovieClip>("pic");
		TextField _cnt = mainMC.getChildByName<TextField>("cnt");
		_userName.text = uInfo.userName;
		_cnt.text = uInfo.rank+"";
		_score.text = uInfo.score+"";
		// The picture is fetched from a URL built from the user ID and drawn when the download
		// finishes.
		StartCoroutine(getMyImg(_pic, "http://graph.facebook.com/"+uInfo.userID+"/picture?type=normal"));
	}
	
	private IEnumerator getMyImg(MovieClip pic, string url) {
		WWW www = new WWW(url);
		yield return www;
		Texture2D _imgData = www.texture;
		// Draws the whole texture (UV 0..1) into a 200x200 area.
		pic.graphics.drawRectUV(_imgData, new Rect(0, 0, 1, 1), new Rect(0, 0, 200, 200));
		pic.scaleX=pic.scaleY=1;
	}
	
	public void initList(){
		topY = listRect.yMin;
		bottomY = listRect.yMax;
		mg.clipRect = this.listRect;
		
		total_list = dataArray.Count;
		renderH = bottomY - topY;
		
		// Rows are stacked disY apart from topY and bound to data indices 0..view_list-1; indices
		// past the data are hidden.
		for (int i=0;i<view_list;i++) {
			MovieClip _m = new MovieClip("horiSWF/lank.swf:listItem_"+list_type);
			disY =_m.height;
			mg.addChild(_m);
			
			listItem _li= new listItem();
			_li.mc = _m;
			_li.id = i;
			
			_m.x =  listRect.xMin;
			_m.y = topY + i  * disY;
			listArray.Add(_li);
			updateList(_li,i);
		}
		
		// Clamped to at least the visible height so the scroll range never goes negative; 3 rows
		// of 60 give 180, raised to 647, so the list cannot scroll.
		totalHeight =  disY*total_list;
		
		if(totalHeight < renderH){
			totalHeight = renderH;
		}
	}
	
	/// <summary>
	/// Replaces the data but keeps the existing row clips, so initList must have run first to set
	/// disY and renderH.
	/// </summary>
	public void updateList(ArrayList userArray){
		dataArray = userArray;
		total_list = dataArray.Count;
		
		
		totalHeight =  disY*total_list;
		
		if(totalHeight < renderH){
			totalHeight = renderH;
		}
		displayList ();
	}
	
	public void debugLog(string txt){
		TextField debugTxt = mainMC.getChildByName<TextField>("dTxt");
		debugTxt.text = txt;
	}
	
	public void displayUserName(string _uName){
		TextField _userName= mainMC.getChildByName<TextField>("userName");
		_userName.text = _uName;
	}
	
	/// <summary>
	/// Binds a row clip to data index num; indices outside 0..total_list-1 hide the clip.
	/// </summary>
	public void updateList(listItem tMC, int num) {
		tMC.id = num;
		MovieClip lMC = tMC.mc;
		if (num < 0 || num > total_list-1) {
			lMC.visible = false;
		}else{
			lMC.visible = true;
			if(list_type==0){
				MovieClip _league =lMC.getChildByName<MovieClip>("league");
				TextField _txt1 = lMC.getChildByName<TextField>("txt1");
				TextField _txt2 = lMC.getChildByName<TextField>("txt2");
				TextField _txt3 = lMC.getChildByName<TextField>("winsave");
				if(myMain.gConfig.gameMode == 5){
					_txt3.text = "WIN";
				}
				
				Hashtable _myData = (Hashtable)dataArray[num];
				
				int _leaNum = System.Convert.ToInt32(_myData["league"]);
				
				// MovieClip frames start at 1, so a league value of 0 shows frame 1.
				_league.gotoAndStop(_leaNum+1);
				_txt1.text = _myData["season"] as string;
				
				
				string _resnum = _myData["res"] as string;
				// Codes other than "0" to "4" leave the previous text in place.
				if(_resnum.Equals("0")){
					_txt2.text =string.Empty;
				}else if(_resnum.Equals("1")){
					_txt2.text ="DIVISION";
				}else if(_resnum.Equals("2")){
					_txt2.text ="CHAMPIONSHIP";
				}else if(_resnum.Equals("3")){
					_txt2.text ="WORLD SERIES";
				}else if(_resnum.Equals("4")){
					_txt2.text ="WORLD CHAMPION";
				}
				
				for(int i=0; i<7;i++){
					TextField _myText = lMC.getChildByName<TextField>("t"+i);
					
					_myText.text = _myData["t"+i] as string;
				}
				
			}else if(list_type==1){
				MovieClip _rank =lMC.getChildByName<MovieClip>("tropi");
				// The trophy frame follows the row position, so the first row shows frame 1.
				_rank.gotoAndStop(num+1);
				
				Hashtable _myData = (Hashtable)dataArray[num];
				
				TextField _userName= lMC.getChildByName<TextField>("userName");
				_userName.text = _myData["name"] as string;
				
				TextField _gold= lMC.getChildByName<TextField>("gold");
				_gold.text = _myData["gold"] as string;
				
				MovieClip _check= lMC.getChildByName<MovieClip>("chk");
				// An unchecked entry shows frame 1 and dims the trophy to half alpha.
				if(_myData["check"].Equals("0") ){
					_check.gotoAndStop(1);
					_rank.alpha = 0.5f;
				}else{
					_check.gotoAndStop(2);
					_rank.alpha =1f;
				}
			}
		}
	}
	
	private void upDateImage(){
		if(list_type==1){
			return;
		}

	}
	
	private void refreshImg(int id){
		
	}
	
	/// <summary>
	/// With totalDis 150 and disY 60, topNumF is 2.5, topNum 2 and revisionDis 30; a totalDis of
	/// -30 gives topNum -1 and revisionDis 30.
	/// </summary>
	public void calLoca() {
		totalDis += this.curSpeed;
		
		float topNumF = totalDis /disY;
		topNum = Mathf.FloorToInt (topNumF);
		
		
		revisionDis = Mathf.FloorToInt(disY *(topNumF - topNum));
	}
	
	public void displayList() {
		float loc = topY - revisionDis;
		// Picks which pooled clip sits at the top; topNum 12 with 10 clips starts at clip 2 and
		// wraps from 9 to 0. C# % keeps the sign, so overscroll above the top gives a negative
		// value.
		int firstNum = topNum%view_list;
		for (int i=0; i<view_list; i++) {
			// With a negative index the clip at listArray.Count+firstNum is moved view_list rows
			// lower without rebinding.
			if(firstNum < 0){
				int _allNum = listArray.Count + firstNum;
				listItem tMC = listArray[_allNum] as listItem;
				tMC.mc.y = loc + disY * (i+view_list);
			}else{
				listItem tMC = listArray[firstNum] as listItem;
				
				// Rebinds only when the clip's data index changed, so unchanged rows are not
				// refilled each frame.
				if(tMC.id != topNum+i){
					updateList(tMC,topNum+i);
				}
				tMC.mc.y = loc + disY* i;
			}
			
			if(firstNum ==view_list-1){
				firstNum = 0;
			}else{
				firstNum++;
			}
		}
		oldTop = topNum;
		
	}
	
	
	public void _moveText() {
		// Overscroll is pulled back at half the distance per frame: totalDis -40 sets curSpeed 20.
		if (totalDis < 0) {
			this.curSpeed = -1*totalDis*0.5f;
		} else if (totalDis > totalHeight-renderH){
			float tHeight = totalDis - (totalHeight-renderH);
			this.curSpeed = -1 * tHeight * 0.5f;
		} else {
			// Inside the range, speed decays by 10% per frame and stops below 0.1.
			this.curSpeed = this.curSpeed * 0.9f;
		}
		
		if (Mathf.Abs (this.curSpeed) < 0.1f) {
			this.curSpeed =0;
		}
	}
	
	

	
	private void itemClick(CEvent e){
		clear ();
	}
	// 메모리관리
	public void clear(){
		// Stopping coroutines keeps a pending picture download from drawing onto the removed
		// panel; the listener removals mirror the ones added in initRank.
		StopAllCoroutines ();
		MovieClip mouseMC = mainMC.getChildByName<MovieClip>("mouseMC");
		mouseMC.removeEventListener(CEvent.ENTER_FRAME, _onList);
		mouseMC.removeEventListener(MouseEvent.MOUSE_DOWN, mDown);
		mouseMC.removeEventListener(MouseEvent.MOUSE_MOVE, mMove);
		mouseMC.removeEventListener(MouseEvent.MOUSE_UP, mUp);
		mouseMC.removeEventListener(MouseEvent.MOUSE_LEAVE, mUp);
		
		foreach(CmyInstButton bt in btArr){
			bt.clear();
			bt.mPress -= new myHnd(btPress);
		}
		btArr.Clear();
		
		// The row clips are children of mg inside mainMC, so they leave the stage when mainMC is
		// removed below.
		listArray.Clear ();
		spdArr.Clear();
		
		stage.removeChild (mainMC);
	}
}
