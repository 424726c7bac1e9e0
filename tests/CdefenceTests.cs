using UnityEngine;
using pumpkin.display;
using pumpkin.text;
using Xunit;

/// <summary>
/// The closer match, our defence (Cmain's base virtuals), played through the example's host from the closer
/// intro: realStart, batters, hits on the physics (Cball's lines), fielders and runners, the count, outs, and
/// the third out's board whose blank calls weTeamAttEnd. A batted ball is put in play with Cmain.hitBall (speed,
/// degrees toward first base, degrees up) as the pitch nears the plate, as the batter's swing does.
/// </summary>
public class CdefenceTests {
	Cmode_4 main;
	CgameData d;

	//the closer intro (the tutorial done) → play → realStart; then the blank's tap → newStart
	void toMatch(int seed, bool tap = true){
		Chost.start(seed);
		d = CgameData.instance;
		d.firstPlay = 1;
		d.isTutorial = 1;
		foreach(string c in new[]{"wait 1", "tap logo", "tap titleMenu/bt_closer", "wait 1", "tap #1/play0", "wait 2"}){
			Chost.run(c);
		}
		main = Object.FindObjectOfType<Cmode_4>();
		if(tap){
			Chost.run("tap @top");
		}
	}

	//until the batter is in the box with the ball, or the half is over
	void ready(){
		for(int i=0; i<2400 && main.frontBall == null && !d.isGameOver; i++){
			Cengine.step();
		}
	}

	Cplayer atBat(){
		foreach(Cplayer p in main.GetComponentsInChildren<Cplayer>()){
			if(p.state == 1){
				return p;
			}
		}
		return null;
	}

	//the swipe that lands the pitch at (x, y) on the plate, the curve allowed for
	void swipe(float x, float y){
		ready();
		float deg = (x - 2.25f * d.curvePower) / 0.2f * System.MathF.PI / 180;
		float len = y / 3.6f * Screen.height * 0.5f;
		Chost.swipe(512, 700, 512 + len * System.MathF.Sin(deg), 700 - len * System.MathF.Cos(deg));
	}

	void pitch(float x, float y){
		swipe(x, y);
		Chost.run("wait 2.5");
	}

	//the batter meets the pitch; then the play runs out
	void hit(float speed, float deg, float up){
		swipe(d.oriPos.x, d.oriPos.y);
		while(main.bulletObj.position.z < 40){
			Cengine.step();
		}
		d.tarPos = main.cenPos;
		main.hitBall(speed, deg, up);
		ready();
	}

	//the target set high: a pitch at y 3.6 goes over the batter's zone and into the catcher's reach
	void walk(int balls = 4){
		for(int i=0; i<balls; i++){
			ready();
			d.oriPos = new Vector3(0, 2.5f, main.cenPos.z);
			pitch(0, 3.6f);
		}
		ready();
	}

	static T find<T>(string path) where T : DisplayObject => Stage.instance.find(path) as T;

	[Fact]
	public void theHalfInningGoesToThreeOutsThenTheBoardsBlankStartsOurAttack(){
		toMatch(1, false);
		Assert.NotEqual(d.curUniform, main.curEnemyUniform);
		Assert.Equal(8, d.inning);
		Assert.Equal(main.scores[3, 1].ToString(), find<TextField>("sboard/inn3/downTxt").text);
		Assert.Equal("", find<TextField>("sboard/inn8/downTxt").text);
		Assert.Equal(main.mission.getMissionTxt(), find<TextField>("mission/txt").text);

		Chost.run("tap @top");
		Assert.Null(Stage.instance.find("sboard"));
		Assert.Equal(7, main.subiArr.Count);
		for(int i=0; i<80 && !d.isGameOver; i++){
			ready();
			if(!d.isGameOver){
				pitch(d.oriPos.x, d.oriPos.y);
			}
		}
		Assert.Equal(3, d.outCnt);
		Chost.run("tap @top");		//before the board: nothing
		Assert.NotEqual(100, main.mainStats);
		Chost.run("wait 5");
		Assert.Equal(main.scores[8, 1].ToString(), find<TextField>("sboard/inn8/downTxt").text);
		Assert.Equal(main.scores[10, 1].ToString(), find<TextField>("sboard/inn10/downTxt").text);
		Chost.run("tap @top");
		Assert.Equal(100, main.mainStats);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void theCountGoesToAStrikeoutAWalkAndAPitchThatHitsTheBatter(){
		toMatch(2);
		ready();
		atBat().average = 0;
		for(int i=0; i<3; i++){
			pitch(d.oriPos.x, d.oriPos.y);
		}
		Assert.Equal(1, main.kkk);
		Assert.Equal(1, d.outCnt);

		walk();
		Assert.Equal(1, main.mission.m_bb);
		Assert.Equal(new[]{1, 0, 0}, d.baseArr);
		Assert.Equal(0, d.ballCnt);

		int points = d.totalPoint;
		swipe(atBat().transform.position.x, 1.2f);		//the chest
		Assert.Equal(main.totalPitch.ToString(), find<TextField>("#0/rightInfo/pitch").text);
		ready();
		Assert.Equal(1, main.mission.m_deadball);
		Assert.Equal(points + 500, d.totalPoint);
		Assert.Equal(new[]{1, 1, 0}, d.baseArr);
		Assert.Equal(1, d.outCnt);
		Assert.Equal(0, main.hitNum);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void aWildPitchThatFliesOnIntoTheWalkedRunnerIsNoDeadBall(){
		toMatch(3);
		walk(3);
		Vector3 b = atBat().transform.position;
		pitch(b.x + (main.getRuPos(0) - b).normalized.x, 1.2f);	//wide of the catcher, where ball four's runner turns for first
		Assert.True(main.wildPitch);
		Assert.Equal(1, main.mission.m_bb);
		Assert.Equal(0, main.mission.m_deadball);
		Assert.Empty(Cengine.errors);
		ready();
		Assert.Equal(new[]{1, 0, 0}, d.baseArr);
	}

	[Fact]
	public void aBuntThatTheCatcherFieldsNearThePlateIsCarriedSideways(){
		toMatch(2);
		walk();
		main.isBunt = true;
		swipe(d.oriPos.x, d.oriPos.y);
		Ccatcher c = main.mContainer.catcher.GetComponent<Ccatcher>();
		for(int i=0; i<400 && c.step != 2; i++){
			Cengine.step();
		}
		Vector3 from = c.transform.position;
		Chost.run("wait 1");
		Assert.Equal(2, c.step);
		Assert.Equal(from.z, c.transform.position.z, 2);	//sideways, at the depth where it took the ball
		Assert.True(Mathf.Abs(c.transform.position.x - from.x) > 3);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void aFoulIsAStrikeAndAHomeRunBringsTheRunnersHome(){
		toMatch(3);
		walk();
		int runs = main.scores[10, 1];
		Cplayer batter = atBat();
		hit(30, 60, 15);	//into foul ground (Cball: "outCol", 0)
		Assert.Same(batter, atBat());
		Assert.Equal(1, d.strikeCnt);
		Assert.Equal(new[]{1, 0, 0}, d.baseArr);
		hit(55, 12, 20);	//over the fence after a bounce ("homerun" after the ground, 2)
		Assert.Same(batter, atBat());
		Assert.Equal(2, d.strikeCnt);
		Assert.Equal(new[]{1, 0, 0}, d.baseArr);

		hit(60, 0, 35);		//over the fence
		Assert.Equal(1, main.mission.m_homerun);
		Assert.Equal(1, main.hitNum);
		Assert.Equal(2, main.scores[8, 1]);
		Assert.Equal(runs + 2, main.scores[10, 1]);
		Assert.Equal(new[]{0, 0, 0}, d.baseArr);
		Assert.Equal(0, d.outCnt);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void aThrowOutsTheRunnerItBeatsAndACaughtFlyDoublesOffTheRunner(){
		toMatch(4);
		walk();
		hit(30, -20, -10);	//on the ground between short and third: out at second, the batter safe at first
		Assert.Equal(1, d.outCnt);
		Assert.Equal(new[]{1, 0, 0}, d.baseArr);
		Assert.Equal(0, main.hitNum);

		int points = d.totalPoint;
		hit(28, -20, 55);	//a fly to short: caught, and the runner who left first is thrown out there
		Assert.Equal(3, d.outCnt);
		Assert.Equal(1, main.mission.m_double);
		Assert.Equal(points + Cmain.SCORE_DOUBLEPLAY, d.totalPoint);
		Assert.Equal(0, main.scores[8, 1]);
		Assert.Empty(Cengine.errors);
	}
}
