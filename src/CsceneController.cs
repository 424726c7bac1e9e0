/*
 * Runs the app's top-level flow: it builds the title screen at startup and swaps between the
 * title, the game scene and the mini mode by destroying one prefab instance and creating another.
 * The public field state records which screen is live, and the Escape handler, the gold crediting
 * and the loading-spinner calls all branch on it. One AudioSource carries both looping music and
 * one-shot effects, gated by CgameData.soundEffect. It also sends leaderboard scores, runs one
 * in-app purchase at a time through the canRequest flag, and owns the tapJoy prefab instance.
 */
using UnityEngine;
using System.Collections;

public class CsceneController : MonoBehaviour {
	public Transform pf_title;
	public Transform pf_gameScene;
	public Transform pf_shop;
	public Transform pf_rank;
	public Transform pf_selectScene;
	public Transform pf_mini;
	public Transform pf_tapjoy;
	private Transform myTitle;
	private Transform myShop;
	private Transform gameScene;
	private Transform myRank;
	private Transform mini;
	
	public AudioClip s_main;
	public AudioClip s_button2;
	public AudioClip s_audi;
	
	public AudioClip s_intro;
	public AudioClip s_mini;
	public Transform colider2;
	
	/// <summary>
	/// Indexed by the type argument of sendScore, so valid types are 0 to 3; any other value throws
	/// IndexOutOfRangeException.
	/// </summary>
	private string[] boardID = new string[]{"LEADERBOARD_ID_1","LEADERBOARD_ID_2","LEADERBOARD_ID_3","LEADERBOARD_ID_4"};
	
	public int state; 		//1:title 2:game 3:mini
	private Cmain gMain;	 
	private CtitleView titleUI;
	private CgameData gData;
	public Transform mainLight;
	public Transform myStadium;
	public Transform myInapp;
	public Transform myBanner;
	
	
	private productInfo myProduct;
	private string debugText;
	private Transform tapJoy;
		
	private bool canRequest;
		
	/// <summary>
	/// makeTitle(0) shows the logo version of the title; later returns to the title pass 1 to go
	/// straight to its UI. Subscribing playBT to popClick gives popups the button sound.
	/// </summary>
	void Start (){
		Application.targetFrameRate = 40;
		debugText = "debug test\n";
		gData = CgameData.instance;
		gData.popClick += playBT;
		makeTitle(0);
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	private void authoRes(bool res){
	}
	
	/// <summary>
	/// When the user is not signed in, the score is sent only after authentication succeeds; on
	/// failure it is just logged and dropped.
	/// </summary>
	public void PGP_sendScore(int type, int userScore){
		GooglePlayGames.PlayGamesPlatform.Activate();
		if(Social.localUser.authenticated){
			sendScore(type, userScore);
		}
		else{
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					Debug.Log("You've successfully logged in");	
					sendScore(type, userScore);
				}
				else {
					Debug.Log("Login failed for some reason");	
				}
			});
		}
	}
	
	public void PGP_ShowLeaderboard(){
		
		if(Social.localUser.authenticated){
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI();
		}
		else{
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI();	
				}
				else {
				}
			});
		}
	}
	
	/// <summary>
	/// After a successful report, the leaderboard UI opens for that same board, so each sent score
	/// is followed by the board it went to.
	/// </summary>
	private void sendScore(int type, int userScore){
		string bID = boardID[type];
		
		Social.ReportScore(userScore, bID, (bool success) => {
				if(success){
					((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(bID);	
				}
				else{
				}
			}
		);	
	}
	
	public void coliderSetActive(bool res){
		colider2.gameObject.SetActive(res);
	}
	
	/// <summary>
	/// Maps the mode number to a stadium variant: 1 to 3 give 1, 4 gives 2, and anything else, such
	/// as 0 or 5, gives 0. For example, makeTitle calls changeStadium(4), which selects variant 2.
	/// </summary>
	public void changeStadium(int num){
		Cstadium tt = myStadium.GetComponent<Cstadium>();
		int res = 0;
		if(num > 0 && num < 4){
			res = 1;
		}
		else if(num == 4){
			res = 2;
		}
		tt.changeStadium(res);
	}
	
	public void stadiumLight(bool res){
		Cstadium tt = myStadium.GetComponent<Cstadium>();
		tt.stadiumLight(res);
	}
	
	public void purchaseSuccess(){	
	}
	public void purchaseRequest(){
	}
		
	/// <summary>
	/// Sets state to 1 before anything else, so Escape on the title falls through to
	/// Application.Quit. The title view gets a reference back to this controller, which is how its
	/// buttons reach startGame and startMini.
	/// </summary>
	private void makeTitle(int res){
		changeStadium(4);
		state = 1;
		myTitle = Instantiate(pf_title) as Transform;
		titleUI = (CtitleView)myTitle.GetComponent("CtitleView");
		titleUI.main = this;
		if(res == 0){
			titleUI.initLogo();	
		}
		else{
			titleUI.initUI();
		}
		if(gData.soundEffect == 1)
		{
			audio.Stop();
			audio.clip = s_main;
			audio.loop = true;
			audio.Play();
		}
		setlight(0.4f);	
	}
	
	/// <summary>
	/// Resets the camera script to step 0 and replays its opening clip before rebuilding the title,
	/// so the title starts from the same camera pose as a fresh launch.
	/// </summary>
	public void gotoTitleFromMini(){
		audio.Stop();
		Destroy(mini.gameObject);
		cameraLook tt = (cameraLook)Camera.main.GetComponent("cameraLook");
		tt.step = 0;
		tt.transform.animation.Play("tCam01");
		
		makeTitle(1);
	}
	
	public void startMini(){
		state = 3;
		audio.Stop();
		audio.clip = s_mini;
		audio.loop = true;
		audio.Play();
		Camera.main.animation.Stop();
		Destroy(myTitle.gameObject);
		
		mini = Instantiate(pf_mini) as Transform;
		CspinMode tt = mini.GetComponent<CspinMode>();
		tt.mScenenCnr = this;
	}
	
	/// <summary>
	/// The game scene is built in a coroutine so that it is created on a later frame. By then Unity
	/// has carried out the deferred Destroy of the title.
	/// </summary>
	public void startGame(){
		state = 2;
		Destroy(myTitle.gameObject);
		StartCoroutine("initGameScene");
	}
	
	/// <summary>
	/// Picks the mode component by gData.gameMode. Modes 1 and 2 switch to the intro loop. Mode 4
	/// runs Cmode_3 with the intro while firstPlay is 0, and otherwise runs Cmode_4 and leaves the
	/// current music playing. Mode 5 enables Cmode_4 through gMain. Any other mode value enables no
	/// component.
	/// </summary>
	IEnumerator initGameScene() {
		yield return null;
		gameScene = Instantiate(pf_gameScene) as Transform;
		int mod = gData.gameMode;
		if(mod == 1){
			audio.Stop();
			playLoop(s_intro);
			gameScene.GetComponent<Cmode_1>().enabled = true;
		}
		else if(mod == 2){
			audio.Stop();
			playLoop(s_intro);
			gameScene.GetComponent<Cmode_2>().enabled = true;
		}
		else if(mod == 4){
			
			if(gData.firstPlay == 0){
				audio.Stop();
				playLoop(s_intro);
				gameScene.GetComponent<Cmode_3>().enabled = true;
			}
			else{
				gameScene.GetComponent<Cmode_4>().enabled = true;
			}
		}
		else if(mod == 5){
			gMain = gameScene.GetComponent<Cmode_4>();
			((Cmode_4)gMain).enabled = true;
		}
	}
	
	
	/// <summary>
	/// Same one-frame delay as initGameScene, but without music changes: mode 2 enables Cmode_2,
	/// and every other mode enables Cmode_4.
	/// </summary>
	IEnumerator nextFrameRun() {
        yield return null;
		
		gameScene = Instantiate(pf_gameScene) as Transform;
		if(gData.gameMode == 2){
			gameScene.GetComponent<Cmode_2>().enabled = true;
		}
		else{
			gameScene.GetComponent<Cmode_4>().enabled = true;
		}
	}
	
	/// <summary>
	/// gameMode is set to 4 before the coroutine runs, so nextFrameRun takes its Cmode_4 branch.
	/// </summary>
	public void teamSelect(){
		Destroy(gameScene.gameObject);
		gData.gameMode = 4;
		StartCoroutine("nextFrameRun");
		audio.Stop();
		playLoop(s_main);
	}
	
	public void gotoTitle(){
		Destroy(gameScene.gameObject);
		cameraLook tt = (cameraLook)Camera.main.GetComponent("cameraLook");
		tt.step = 0;
		tt.transform.animation.Play("tCam01");
		makeTitle(1);
	}
	
	
	public void playTuto(){
		Destroy(gameScene.gameObject);
		gData.gameMode = 1;
		StartCoroutine("initGameScene");
	}
	
	/// <summary>
	/// s_main starts here, but initGameScene may replace it right away. Modes 1 and 2, and mode 4
	/// on a first play, switch to s_intro.
	/// </summary>
	public void replay(){
		audio.Stop();
		if(gData.soundEffect == 1)
		{
			audio.clip = s_main;
			audio.loop = true;
			audio.Play();
		}
		Destroy(gameScene.gameObject);
		StartCoroutine("initGameScene");	
	}
	public void playLoop(AudioClip clip){
		if(gData.soundEffect == 1)
		{
			audio.Stop();
			audio.clip = clip;
			audio.loop = true;
			audio.Play();
		}
	}
	
	public void resumeSound(){
		if(gData.soundEffect == 1)
		{
			audio.Play();
		}
	}
	public void pauseSound(){
		audio.Pause();
	}
	
	public void stopSound(){
		audio.Stop();
	}
	
	public void playAudi(){
		if(gData.soundEffect == 1)
		{
			if(gData.gameMode == 2){
				audio.clip = s_intro;
			}
			else{
				audio.clip = s_audi;
			}
			audio.loop = true;
			audio.Play();
		}
	}
	
	/////parent controller/////////
	public void openTapjoy(){
		// The first call creates the instance and hands it this controller; later calls reuse it
		// and only show its offers button. After closeTapjoy destroys it, Unity's equality makes
		// it compare equal to null, so the next call creates it again.
		if(tapJoy == null){
			tapJoy = Instantiate(pf_tapjoy) as Transform;
			TapjoySample tt = tapJoy.GetComponent<TapjoySample>();
			tt.sctrl = this;
		}
		else{
			TapjoySample tt = tapJoy.GetComponent<TapjoySample>();
			tt.showOffersButton();
		}
	}
	
	/// <summary>
	/// In-game (state 2) the points go to Cmode_4; in any other state they go to the mini mode if
	/// it exists. Both calls use type 1.
	/// </summary>
	public void getTapPoint(int num){
		if(state == 2){
			if(gameScene != null){
				Cmode_4 tc4 = gameScene.GetComponent<Cmode_4>();
				tc4.chgGoldBall(num, 1);
			}
		}
		else{
			if(mini != null){
				CspinMode tCM = mini.GetComponent<CspinMode>();
				tCM.chgGoldBall(num, 1);
			}
		}
	}
	
	public void closeTapjoy(){
		if(tapJoy != null){
			TapjoySample tt = tapJoy.GetComponent<TapjoySample>();
			Destroy(tapJoy.gameObject);
		}
	}
	
	/// <summary>
	/// Only one purchase can be in flight. canRequest stays false until one of the four store
	/// handlers runs, and it is false until initInapp has been called. Type 1 reads a_num and
	/// ad_gold_id; any other type reads b_num and ad_cash_id, both indexed by id. The price and
	/// type stored in myProduct are what the success handler credits later.
	/// </summary>
	public void requestInapp(int type, int id){
		if(canRequest){
			canRequest = false;
			myProduct = new productInfo();	
			if(type == 1){
				myProduct.type = type;
				myProduct.price = gData.a_num[id];
				myProduct.productID = gData.ad_gold_id[id];
				GoogleIAB.purchaseProduct(myProduct.productID);
			}
			else{
				myProduct.type = type;
				myProduct.price = gData.b_num[id];
				myProduct.productID = gData.ad_cash_id[id];
				GoogleIAB.purchaseProduct(myProduct.productID);
			}
		}
	}
	
	
	/// <summary>
	/// Each call adds another subscription, so calls must be paired with closeInapp, or every
	/// handler will run more than once per event.
	/// </summary>
	public void initInapp(){
		canRequest = true;
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init(key);
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		//purchaseFailedEvent
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		//consumePurchaseSucceededEvent
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		//consumePurchaseFailedEvent  
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	public void closeInapp(){
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		//purchaseFailedEvent
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		//consumePurchaseSucceededEvent
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		//consumePurchaseFailedEvent  
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		closeTapjoy();
	}
	/// <summary>
	/// Hides the loading indicator on whichever screen state selects: the game UI in state 2, the
	/// mini mode otherwise.
	/// </summary>
	private void stopLoading(){
		if(state == 2)
		{
			Cmode_4 tM = gameScene.GetComponent<Cmode_4>();
			tM.gameUI.playLoading(false);
		}
		else{
			CspinMode tM = mini.GetComponent<CspinMode>();
			tM.playLoading(false);
		}
	}
	
	/// <summary>
	/// Credits the stored price and type to the active screen, then consumes the product. The
	/// request lock and loading indicator are released here as well as in the consume handlers.
	/// </summary>
	private void purchaseSucceededEvent(GooglePurchase purchase) {
		if (myProduct.productID != string.Empty) {
			debugText += "purchaseSucceededEvent: " + purchase + "\n";
			GoogleIAB.consumeProduct(myProduct.productID);
			if(state == 2){
				Cmode_4 tM = gameScene.GetComponent<Cmode_4>();
				tM.chgGoldBall(myProduct.price, myProduct.type);
			}
			else{
				CspinMode tM = mini.GetComponent<CspinMode>();
				tM.chgGoldBall(myProduct.price, myProduct.type);
			}
			canRequest = true;
			stopLoading();
		}
	}
		

	private void purchaseFailedEvent(string error) {
		debugText += "purchaseFailedEvent: "+error+"\n";
		canRequest = true;
		stopLoading();
	}

	private void consumePurchaseSucceededEvent(GooglePurchase purchase) {
		// Assigns rather than appends, so the log is reset to this single entry.
		debugText =  "consumePurchaseSucceededEvent: " + purchase + "\n";
		canRequest = true;
		stopLoading();
	}
		
	private void consumePurchaseFailedEvent(string error) {
		debugText += "consumePurchaseFailedEvent: "+error+"\n";
		canRequest = true;
		stopLoading();
	}
	
	public void playSnd(AudioClip sName){
		if(gData.soundEffect == 1)
		{
			// PlayOneShot plays over the looping music on the same AudioSource without replacing
			// its clip.
			audio.PlayOneShot(sName);
		}
	}
	public void playBT(){
		if(gData.soundEffect == 1)
		{
			audio.PlayOneShot(s_button2);
		}
	}
			
	public void lightRotate(float y){
		// Only the yaw changes; the X and Z angles stay fixed at 36 and 336 degrees.
		mainLight.rotation = Quaternion.Euler(new Vector3(36,y,336));
	}
	
	public void setlight(float num){
		mainLight.light.intensity = num;	
	}
		
	void Update(){
		// The back key maps to each screen's own cancel. In state 2, only game modes 4 and 2
		// handle it, and other modes ignore it. State 3 goes to the mini mode's back button, and
		// the title quits the application.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("esc:" + state);
			if(state == 2){
				if(gData.gameMode == 4)
				{
					gameScene.GetComponent<Cmode_4>().onCancel();
				}
				else if(gData.gameMode == 2)
				{
					gameScene.GetComponent<Cmode_2>().onCancel();
				}
			}
			else if(state == 3){
				CspinMode tMode = mini.GetComponent<CspinMode>();
				tMode.backBtPress();
			}
			else{
				Application.Quit();
			}
		}
	}
		
	public void showBanner(int num){
	}
	
	public void hideBanner(){
	}
}
