using UnityEngine;
using pumpkin.display;

/// <summary>
/// The player's data and settings, one instance for the whole game, kept in memory only.
/// A fresh instance is made on every engine reset, so a new run starts as a new player.
/// </summary>
public class CgameData {
	public static CgameData instance = new CgameData();

	static CgameData(){
		Cengine.onReset += () => { instance = new CgameData(); };
	}

	//raised on every button press (CmyInstButton), the scene controller plays the click sound
	public event System.Action popClick;

	//settings
	public int soundEffect = 1;		//1 on 0 off
	public int sysLang = 1;			//1 eng 2 kor 3 jap 4 chi 5 spn
	public int isTutorial = 0;
	public int firstPlay = 0;
	public int isRate = 0;
	public int playCnt = 0;

	//1 tutorial 2 challenge 4 closer 5 starter 6 mini game
	public int gameMode = 0;

	//money
	public int goldBall = 3000;
	public int cash = 10;

	//player
	public int curUniform = 0;
	public int curFace = 0;
	public int curGlove = 0;
	public int upSpeed = 0;
	public int upDefense = 0;
	public int upAttack = 0;
	//0 owned 1 locked, per face
	public int[] item_face = new int[]{0,1,1,1,1,1,1,1,1,1};
	//fire balls left per face, 10000 shows a dash
	public int[] item_face_cnt = new int[]{10000,0,0,0,0,0,0,0,0,0};

	//season
	public int curLeague = 0;
	public int[] leagueLevel = new int[]{0, 0};	//league, post-season stage 1~3
	public int seasonCnt = 1;
	public int seasonRank = 0;
	public int[] gameResult = new int[]{0, 0};	//win, lost
	public int seasonGame = 14;	//games in a season
	//standings of the 16 teams (ids 0~15)
	public myObj[] teams = newTeams();
	//the player's season stats, closer [0] and starter [1]: wins, saves, runs, outs, strikeouts, games
	public int[][] myStats = new int[][]{new int[6], new int[6]};
	//records list rows (CmyList type 0) and achievements earned (1), per achieveData
	public System.Collections.ArrayList recArr = new System.Collections.ArrayList();
	public int[] achieve = new int[7];
	//the post-season (leagueLevel[1] the round): top four of each league by rank, the two league finalists of each, the world series
	public int[][] bracket = new int[][]{new int[4], new int[4], new int[2], new int[2], new int[2]};

	static myObj[] newTeams(){
		myObj[] t = new myObj[16];
		for(int i=0; i<16; i++){ t[i] = new myObj{id = i}; }
		return t;
	}

	//records
	public int highPoint = 0;
	public int trHighScore = 0;
	public int miniHighScore = 0;
	public float highCYP = 0;
	public int miniHit = 0;
	public int miniTasu = 0;

	//the game now playing
	public int totalPoint = 0;
	public int strikeCnt = 0;
	public int ballCnt = 0;
	public int outCnt = 0;
	public int inning = 0;
	public int[] baseArr = new int[3];
	public bool isGameOver = false;

	//pitching
	public float maxSpeed = 65.0f;
	public float maxCurve = 5.0f;
	public float curvePower = 0;
	public float stamina = 100;
	public float maxStamina = 100;
	public Vector3 oriPos;	//aim
	public Vector3 tarPos;	//where the ball crossed the plate

	//teams, ids 0~7 national, 8~15 american
	public string[] nationalName = new string[]{"Harbor Gulls","Mesa Comets","River Otters","Pine Rangers",
		"Canyon Foxes","Bay Lanterns","Prairie Owls","Summit Bears"};
	public string[] nationalName3 = new string[]{"HBG","MSC","RVO","PNR","CNF","BYL","PRO","SMB"};
	public string[] americanName = new string[]{"Lake Herons","Iron Badgers","Coast Pilots","Dune Hornets",
		"Valley Moose","Glacier Lynx","Delta Cranes","Granite Rams"};
	public string[] americanName3 = new string[]{"LKH","IRB","CSP","DNH","VLM","GLL","DLC","GRR"};

	//locker, per level 0~9: gold, cash (level 9 is full)
	public int[,] price_speed = new int[,]{{500,5},{1000,10},{2000,15},{3500,20},{5000,30},
		{7500,40},{10000,50},{15000,60},{20000,80},{0,0}};
	public int[,] price_glove = new int[,]{{400,4},{800,8},{1600,12},{3000,18},{4500,25},
		{6500,35},{9000,45},{13000,55},{18000,70},{0,0}};
	public int[,] price_bat = new int[,]{{600,6},{1200,12},{2400,18},{4000,25},{6000,35},
		{8500,45},{12000,55},{17000,70},{24000,90},{0,0}};
	//per face: gold multiplier, gold price, cash price, fire balls
	public int[,] price_face = new int[,]{{1,0,0,0},{1,5000,30,3},{1,8000,45,5},{2,12000,60,5},{2,16000,80,8},
		{2,20000,100,10},{3,30000,130,12},{3,40000,160,15},{4,60000,200,20},{5,90000,250,30}};

	//shop: gold packs (the fifth is the free offer wall) and cash packs
	public string[] ad_gold_id = new string[]{"example.pitch.gold_1","example.pitch.gold_2","example.pitch.gold_3","example.pitch.gold_4"};
	public int[] a_num = new int[]{5000, 12000, 30000, 70000, 0};
	public string[] a_price = new string[]{"$0.99","$1.99","$3.99","$7.99","FREE"};
	public string[] ad_cash_id = new string[]{"example.pitch.cash_1","example.pitch.cash_2","example.pitch.cash_3","example.pitch.cash_4"};
	public int[] b_num = new int[]{50, 120, 300, 700};
	public string[] b_price = new string[]{"$0.99","$1.99","$3.99","$7.99"};

	//achievements: name, gold
	public string[,] achieveData = new string[,]{
		{"First Save","500"},
		{"First Win","500"},
		{"Ten Saves","2,000"},
		{"Ten Wins","2,000"},
		{"Division Title","3,000"},
		{"Championship Title","5,000"},
		{"World Champion","10,000"}
	};

	//pinch hitters: currency kind (1 gold 2 cash), price
	int[,] pinchPrice = new int[,]{{1,300},{1,1000},{2,5}};

	public int[] getPinchPrice(int num){
		return new int[]{pinchPrice[num,0], pinchPrice[num,1]};
	}

	//the clip's frames are the languages
	public void chgLanguageMC(MovieClip mc){
		mc.gotoAndStop(sysLang);
	}

	public void clickBT(){
		if(popClick != null){
			popClick();
		}
	}
}
