/*
 * Builds full-screen popups from clips in popup.swf on a pumpkin Stage, turns their named child
 * clips into CmyInstButton objects, and reports each press through the popClick event as an
 * integer id. Each make method first calls clear, which removes the previous popup and background
 * and drops every popClick listener, so callers must subscribe after the make call returns. The
 * button list btArray, the stage and the two clips are shared between building, refreshing and
 * teardown. Every popup is scaled by screen height over 768 on both axes, centred, and placed
 * above a translucent background.
 */
using UnityEngine;
using pumpkin.swf;
using System.Collections;
using pumpkin.display;
using pumpkin.events;
using pumpkin.geom;
using pumpkin.text;

public class Cpopup {
	/* 클래스의 변수는 여기서 선언합니다. */

	/* finds */
	private CgameData				gConfig;

	/* movie clips */
	private Stage 			mStage;
	private MovieClip		myPop;	
	private MovieClip		myBG;

	/// <summary>
	/// Buttons of the popup now shown; each is hooked to btPress and must be unhooked before the
	/// list is replaced, or old buttons keep raising popClick.
	/// </summary>
	private ArrayList		btArray;

	private int	kind;

	/* etc */
	private float 	bi;
	private float 	biY;

	/* 클래스의 주요 함수들은 여기서 선언합니다. */

	public Cmain	main;
	/// <summary>
	/// Popup type of the last makePausePop call; no other method sets it.
	/// </summary>
	public int mType;

	public Cpopup() {
		gConfig = CgameData.instance;		


		// Starts empty so the first clear call has a list to iterate before any popup exists.
		btArray = new ArrayList();
	}

	/*
	 * 클래스의 주멘뉴의 모든 버튼은 click을 이용하면 됩니다.
	 * main process를 참조하면 됩니다.
	 */
	public event popListener popClick;
	
	/// <summary>
	/// type picks both the frame and the button set; num is the text shown by types 2 and 3, and
	/// _kind picks the icon and id of type 3. Button ids by type: 1 gives 0, 1, 100 for the sound
	/// toggle and 1000; 2 gives 10; 4 gives 100, 101 and 1000; 5 gives 1001; 6 and 7 give 1000; 8
	/// gives 1002. A type outside 1 to 11 builds no buttons.
	/// </summary>
	public void makePausePop(Stage _stage,int type,int num,int _kind) {
		clear();

		mType      = type;
		bi      = (float)Screen.width/640f;
		biY      = (float)Screen.height/768f;
		    
		mStage = _stage; 

		//BG 팝업
		myPop = new MovieClip("horiSWF/popup.swf:popScene");
		
		myPop.scaleY = biY;
		// Both axes use biY so the clip keeps its proportions; on a 1280 by 720 screen the scale
		// is 720/768 = 0.9375.
		myPop.scaleX = biY;
		
		myPop.x = Screen.width/2f;
		myPop.y = Screen.height/2f;
		

		MovieClip tPop = myPop.getChildByName<MovieClip>("pop");
		// With sysLang 2, types 3 and 8 go to frames 33 and 38; every other case shows frame
		// number type.
		if( gConfig.sysLang == 2 ) {
			if( type == 3 || type == 8 ) {
				tPop.gotoAndStop(30+type);
			} else {
				tPop.gotoAndStop(type);
			}
		} else {
			tPop.gotoAndStop(type);
		}
	
		if( type == 1 ) {
			MovieClip tBT = tPop.getChildByName<MovieClip>("bt0");				
			MovieClip tBT2 = tPop.getChildByName<MovieClip>("bt1");				

			MovieClip tBT3 = tPop.getChildByName<MovieClip>("bt2");			
			// The sound toggle shows frame 1 when soundEffect is 1 and frame 2 otherwise;
			// refreshSound repeats this check later.
			if( gConfig.soundEffect == 1 )
				tBT3.gotoAndStop(1);
			else
				tBT3.gotoAndStop(2);

			btArray = new ArrayList();
			CmyInstButton tbutton = new CmyInstButton(tBT);
			tbutton.mPress += btPress;
			tbutton.id    = 0;
			btArray.Add(tbutton);
			
			CmyInstButton tbutton1 = new CmyInstButton(tBT2);
			tbutton1.mPress += btPress;
			tbutton1.id    = 1;
			btArray.Add(tbutton1);

			CmyInstButton tbutton2 = new CmyInstButton(tBT3);
			tbutton2.mPress += btPress;
			tbutton2.id    = 100;
			btArray.Add(tbutton2);
        	
			/* OK 버튼을 구성합니다. */
			MovieClip tBTni = tPop.getChildByName<MovieClip>("no");
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			noBut.id    = 1000;
			btArray.Add(noBut);

			if( gConfig.gameMode == 2 ) {
				MovieClip tLost = tPop.getChildByName<MovieClip>("lost");
				tLost.visible = false;
			}
		} else if( type == 2 ) {	//경고문
			//내용을 구성합니다. 
			MovieClip tLostIcon = tPop.getChildByName<MovieClip>("icon");
			tLostIcon.gotoAndStop(1);

			TextField tLostText = tPop.getChildByName<TextField>("txt");
			tLostText.text = num.ToString();

			// OK 버튼을 구성합니다. 
			MovieClip tBTok = tPop.getChildByName<MovieClip>("ok");

			btArray = new ArrayList();
			CmyInstButton tbutton1 = new CmyInstButton(tBTok);
			tbutton1.mPress += btPress;
			tbutton1.id    = 10;
			btArray.Add(tbutton1);
        } else if ( type == 3 ) {
			// 내용을 구성합니다.
			MovieClip tLostIcon = tPop.getChildByName<MovieClip>("icon");
			// Icon frame is _kind+1, and _kind 1 makes the ok button report 11 while any other
			// value reports 12.
			tLostIcon.gotoAndStop(_kind+1);

			Debug.Log("num:"+num);
			TextField tLostText = tPop.getChildByName<TextField>("txt");
			tLostText.text = num.ToString();

			// OK 버튼을 구성합니다. 
			MovieClip tBTok = tPop.getChildByName<MovieClip>("ok");

			btArray = new ArrayList();
			CmyInstButton tbutton1 = new CmyInstButton(tBTok);
			tbutton1.mPress += btPress;
			if(_kind == 1)
				tbutton1.id    = 11;
			else
				tbutton1.id    = 12;
			btArray.Add(tbutton1);
		} else if( type == 4 ) {
			MovieClip tBT2 = tPop.getChildByName<MovieClip>("bt2");				
			MovieClip tBT1 = tPop.getChildByName<MovieClip>("bt1");				

			if( gConfig.soundEffect == 1 )
				tBT2.gotoAndStop(1);
			else
				tBT2.gotoAndStop(2);

			btArray = new ArrayList();
			CmyInstButton tb2 = new CmyInstButton(tBT2);
			tb2.mPress += btPress;
			tb2.id    = 100;
			btArray.Add(tb2);

			CmyInstButton tb1 = new CmyInstButton(tBT1);
			tb1.mPress += btPress;
			tb1.id    = 101;
			btArray.Add(tb1);
        	
			/* OK 버튼을 구성합니다. */
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			noBut.id    = 1000;
			btArray.Add(noBut);
		} else if( type == 5 ) {
			/* OK 버튼을 구성합니다. */
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			btArray = new ArrayList();
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			noBut.id    = 1001;
			btArray.Add(noBut);
		} else if( type == 6 ) {	
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			btArray = new ArrayList();
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			noBut.id    = 1000;
			btArray.Add(noBut);
		} else if( type == 7 ) {	
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			btArray = new ArrayList();
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			noBut.id    = 1000;
			btArray.Add(noBut);
		} else if( type == 8 ) {	
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			btArray = new ArrayList();
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			noBut.id    = 1002;
			btArray.Add(noBut);
		} else if( type == 9 ) {
			btArray = new ArrayList();
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			// The ok button of type 9 reports -1, the same id as the no button of type 11; bt0 and
			// bt1 then report 3000 and 3001.
			noBut.id    = -1;
			btArray.Add(noBut);

			TextField cypTxt = tPop.getChildByName<TextField>("cyp"); 
			cypTxt.text = gConfig.highCYP.ToString();
			TextField scoreTxt = tPop.getChildByName<TextField>("score"); 
			scoreTxt.text = gConfig.highPoint.ToString();

			for( int i = 0 ; i < 2 ; i++ ) {
				MovieClip tMC = tPop.getChildByName<MovieClip>("bt"+i);
				CmyInstButton but = new CmyInstButton(tMC);
				but.mPress += btPress;
				but.id    = 3000+i;
				btArray.Add(but);
			}
		} else if( type == 10 ) {
			btArray = new ArrayList();
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			
			CmyInstButton noBut = new CmyInstButton(tBTni);
			noBut.mPress += btPress;
			noBut.id    = 4003;
			btArray.Add(noBut);

			TextField tGold = tPop.getChildByName<TextField>("tgold");
			// The format adds group separators and keeps one digit for zero, so 1234567 shows as
			// 1,234,567 and 0 as 0.
			tGold.text = string.Format("{0:#,###0}", gConfig.goldBall);		//골드공 계산
			TextField tCash = tPop.getChildByName<TextField>("tcash");
			tCash.text = string.Format("{0:#,###0}", gConfig.cash);	

			for( int i = 0 ; i < 3 ; i++ ) {
				MovieClip tMC = tPop.getChildByName<MovieClip>("bt"+i);
				CmyInstButton but = new CmyInstButton(tMC);
				but.mPress += btPress;
				but.id    = 4000+i;
				btArray.Add(but);

				TextField tText = tMC.getChildByName<TextField>("txt");
				// getPinchPrice(i) gives the icon frame in element 0 and the price text in element
				// 1; buttons bt0 to bt2 report 4000 to 4002 and ok reports 4003.
				int[] tArray = gConfig.getPinchPrice(i);
				tText.text = tArray[1].ToString();
				
				MovieClip tGCIcon = tMC.getChildByName<MovieClip>("gc");
				tGCIcon.gotoAndStop(tArray[0]);
			}

		} else if( type == 11 ) {
			btArray = new ArrayList();
			MovieClip tBTni = tPop.getChildByName<MovieClip>("ok");
			
			CmyInstButton okBut = new CmyInstButton(tBTni);
			okBut.mPress += btPress;
			okBut.id    = 5000;
			btArray.Add(okBut);

			MovieClip tno = tPop.getChildByName<MovieClip>("no");
			CmyInstButton noBut = new CmyInstButton(tno);
			noBut.mPress += btPress;
			noBut.id    = -1;
			btArray.Add(noBut);
		}


		// The background is added before the popup so it sits beneath it in the stage's child
		// order.
		makeBG();
    	// 스테이지에 추가
   	 	_stage.addChild(myPop);   		
	}

	/// <summary>
	/// Re-reads soundEffect into bt2 of the popup now shown, so its frame must hold a bt2 clip, as
	/// types 1 and 4 do.
	/// </summary>
	public void refreshSound() {
		MovieClip tPop = myPop.getChildByName<MovieClip>("pop");
		MovieClip tBT3 = tPop.getChildByName<MovieClip>("bt2");			
		if( gConfig.soundEffect == 1 )
			tBT3.gotoAndStop(1);
		else
			tBT3.gotoAndStop(2);		
	}

	/// <summary>
	/// Turns the popup already shown into frame 5, or 35 for sysLang 2, with ok reporting 102 and
	/// no reporting 1000. Old buttons are unhooked first so they no longer raise popClick.
	/// </summary>
	public void dataRest() {
		foreach (CmyInstButton _obt in btArray) {
			_obt.clear();
			_obt.mPress -= btPress;
		}


		MovieClip tPop = myPop.getChildByName<MovieClip>("pop");
		if( gConfig.sysLang == 2 ) {
			tPop.gotoAndStop(35);
		} else {
			tPop.gotoAndStop(5);
		}

		btArray = new ArrayList();
		MovieClip tBTok = tPop.getChildByName<MovieClip>("ok");
		CmyInstButton okBut = new CmyInstButton(tBTok);
		okBut.mPress += btPress;
		okBut.id    = 102;
		btArray.Add(okBut);

		MovieClip tBTni = tPop.getChildByName<MovieClip>("no");
		CmyInstButton noBut = new CmyInstButton(tBTni);
		noBut.mPress += btPress;
		noBut.id    = 1000;
		btArray.Add(noBut);
	}


	/// <summary>
	/// The help pop-up has three buttons, b_0 to b_2, reporting 2000 to 2002. btArray is
	/// renewed here, so it holds only these.
	/// </summary>
	public void makeHelpPop(Stage _stage,int type) {
		clear();
		btArray = new ArrayList();
		
		bi      = (float)Screen.width/640f;
		biY      = (float)Screen.height/768f;
		
		mStage = _stage; 
		
		myPop = new MovieClip("horiSWF/popup.swf:help");
		
		myPop.scaleY = biY;
		myPop.scaleX = biY;
		
		myPop.x = Screen.width/2f;
		myPop.y = Screen.height/2f;
		
		MovieClip tPop = myPop.getChildByName<MovieClip>("pop");

		tPop.gotoAndStop(type);
		for( int i = 0 ; i < 3 ; i++ ) {
			MovieClip tBT = tPop.getChildByName<MovieClip>("b_"+i);
		
			CmyInstButton tButton = new CmyInstButton(tBT);

			tButton.mPress += btPress;
			tButton.id    = 2000+i;
			btArray.Add(tButton);
		}

		// Pages 2 and 3 set the han clip by language: sysLang 2 shows frame 2, sysLang 3 frame 3,
		// any other frame 1.
		if( type == 2 || type == 3 ) {
			MovieClip tH = tPop.getChildByName<MovieClip>("han");
			switch( gConfig.sysLang ) {
			case 2:
				tH.gotoAndStop(2);
				break;
			case 3:
				tH.gotoAndStop(3);
				break;
			default:
				tH.gotoAndStop(1);
				break;
			}
		}
		
		makeBG();

		// 스테이지에 추가
		_stage.addChild(myPop);   		
	}

	/// <summary>
	/// Steps the help page by num and wraps past either end: from 4 with +1 the frame becomes 5 and
	/// is reset to 1, from 1 with -1 it becomes 0 and is set to 4. Overshoot is not taken modulo,
	/// so from 3 with +3 the result is 1.
	/// </summary>
	public void helpPage(int num) {
		MovieClip tPop = myPop.getChildByName<MovieClip>("pop");
		int tFrame = tPop.currentFrame;
		tFrame += num;
		if( tFrame > 4 ) {
			tFrame = 1;
		} else if( tFrame < 1 ) {
			tFrame = 4;
		}
		tPop.gotoAndStop(tFrame);

		// On pages 2 to 4, sysLang 3 shows han frame 3 only on page 4 and frame 1 on the others.
		if( tFrame == 2 || tFrame == 3 || tFrame == 4 ){
			MovieClip tH = tPop.getChildByName<MovieClip>("han");
			switch( gConfig.sysLang ) {
			case 2:
				tH.gotoAndStop(2);
				break;
			case 3:
				if( tFrame == 4 ) 
					tH.gotoAndStop(3);
				else
					tH.gotoAndStop(1);
				break;
			default:
				tH.gotoAndStop(1);
				break;
			}
		}
	}

	/// <summary>
	/// Shows a result popup whose single ok button reports the caller's id. With sysLang 2 the
	/// title is frame id+2; otherwise frame 1 shows _title as text.
	/// </summary>
	public void makeResPop(Stage _stage,int type,int id,string _title,int left,int right,int _gold) {
		clear();
		
		bi      = (float)Screen.width/640f;
		biY      = (float)Screen.height/768f;
		
		mStage = _stage; 
		
		myPop = new MovieClip("horiSWF/popup.swf:resultPop");
		
		myPop.scaleY = biY;
		myPop.scaleX = biY;
		
		myPop.x = Screen.width/2f;
		myPop.y = Screen.height/2f;
		
		MovieClip tPop = myPop.getChildByName<MovieClip>("pop");
		tPop.gotoAndStop(type);
		
		MovieClip tTitle = tPop.getChildByName<MovieClip>("titleMC");
		if( gConfig.sysLang == 2 ) {
			tTitle.gotoAndStop(id+2);
		} else {
			tTitle.gotoAndStop(1);
			TextField tText = tTitle.getChildByName<TextField>("title");
			tText.text = _title;
		}

		MovieClip tleag = tPop.getChildByName<MovieClip>("leag0");
		if( type == 1 ) {
			// For type 1 both league clips are clamped to 0..6 before adding 1, so 9 shows frame 7
			// and -2 shows frame 1; other types pass left to the frame unchanged.
			left = Mathf.Clamp(left, 0, 6);
			tleag.gotoAndStop(left+1);
			MovieClip tleag1 = tPop.getChildByName<MovieClip>("leag1");
			right = Mathf.Clamp(right, 0, 6);
			tleag1.gotoAndStop(right+1);
		} else {
			tleag.gotoAndStop(left);
		}

		MovieClip tok = tPop.getChildByName<MovieClip>("ok");
		btArray = new ArrayList();
		CmyInstButton okbt = new CmyInstButton(tok);
		okbt.mPress += btPress;
		okbt.id    = id;
		btArray.Add(okbt);

		MovieClip tGoldBox = tPop.getChildByName<MovieClip>("gbox");
		// A gold reward of 0 or less hides the box; otherwise it shows with a plus sign, so 50
		// reads +50.
		if( _gold > 0 ) {
			TextField tgold = tGoldBox.getChildByName<TextField>("txt");
			tgold.text = "+"+_gold;
			TextField tres = tGoldBox.getChildByName<TextField>("res");
			// Only type 2 with id 2 names the season rank: ranks 0 to 2 give 1st to 3rd and any
			// other rank gives 4th.
			if( type == 2 && id == 2 ) {
				int tSRank = gConfig.seasonRank;
				string tStr;
				if(tSRank == 0) {
					tStr = "1st";
				} else if( tSRank == 1 ) {
					tStr = "2nd";
				} else if( tSRank == 2 ) {
					tStr = "3rd";
				} else {
					tStr = "4th";
				}
				tres.text = "SEASON "+tStr;
			} else {
				tres.text = string.Empty;
			}
		} else {
			tGoldBox.visible = false;
		}
		
		makeBG();
		
		// 스테이지에 추가
		_stage.addChild(myPop);   
	}

	public void makeLevelUp(Stage _stage,int type) {
	}

	public void upGrade(int id) {
	}

	private void voidPress(MovieClip tMC, int id) {
		//events이므로 발생시킴
		popClick(id);
	}
	
	/// <summary>
	/// Runs upGrade for ids 0 to 3 before raising popClick with the same id; -1 and other ids only
	/// raise the event.
	/// </summary>
	private void upPress(MovieClip tMC, int id) {
		if( id == 0 ) {
			upGrade(0);
		} else if( id == 1 ) {
			upGrade(1);
		} else if( id == 2 ) {
			upGrade(2);
		} else if( id == 3 ) {
			upGrade(3);
		} else if( id == -1 ) {
		}			
		
		//events이므로 발생시킴
		popClick(id);
	}

	/// <summary>
	/// Shows num as text and crops the gauge to 167*num/100 wide by 32 high, so 50 gives 83.5; num
	/// of 0 or below hides the gauge.
	/// </summary>
	public void dspUpGage(MovieClip tMC,int num) {
		TextField nText = tMC.getChildByName<TextField>("txt");
		nText.text = num.ToString();
		
		MovieClip tb = tMC.getChildByName<MovieClip>("gauge");
		if( num > 0 ) {
			tb.visible = true;
			float tw = 167f*num/100;
			tb.clipRect = new UnityEngine.Rect(0, 0, tw, 32);
		} else {
			tb.visible = false;
		}
	}


	/// <summary>
	/// Every button built in this class calls this, forwarding its id to the popClick listeners.
	/// </summary>
	private void btPress(MovieClip tMC, int id) {
		//events이므로 발생시킴
		popClick(id);
	}

	/// <summary>
	/// Unhooks and empties the buttons but leaves the popup, background and popClick listeners in
	/// place.
	/// </summary>
	public void clearBT() {
		foreach (CmyInstButton _obt in btArray) {
			_obt.clear();
			_obt.mPress -= btPress;
		}
		btArray.Clear();

	}

	/// <summary>
	/// Unhooks every button, removes all popClick listeners and takes the background and popup off
	/// the stage. btArray itself is not emptied here; the make methods replace it.
	/// </summary>
	public void clear() {
		foreach (CmyInstButton _obt in btArray) {
			_obt.clear();
			_obt.mPress -= btPress;
		}
		popClick    = null;
		
		if( myBG != null ) {
			mStage.removeChild(myBG);
		}
		if( myPop != null ) {
			mStage.removeChild(myPop);
		}	
	}

	/// <summary>
	/// Scales by screen size over 256 on each axis, 5 by 2.8125 on a 1280 by 720 screen, and sets
	/// alpha 0.6 so the scene behind stays partly visible.
	/// </summary>
	private void	makeBG() {
		myBG = new MovieClip("horiSWF/pannel.swf:bgScene2");
		myBG.scaleX = (float)Screen.width/256;
		myBG.scaleY = (float)Screen.height/256;
		myBG.alpha = 0.6f;
		mStage.addChild(myBG);
	}
}
