/*
 * Drives the closer match's attack half through host commands and checks the results. A test seeds
 * the host with toIntro, or with the same steps written out, and toAttack then plays into the
 * match, sets the scores and ends the defence. bat then swings at fixed odds until the game ends.
 * The test then checks CgameData, the Cmode_4 in the scene and the stage's text fields and clips.
 * toAttack stores main and d, and bat reads main, so the calls must run in that order.
 */
using UnityEngine;
using pumpkin.display;
using pumpkin.text;
using Xunit;

/// <summary>
/// Our attack in the slot game (Cmini mode 0), the result and the season, played through the example's host
/// from the closer intro. The defence is cut short at its end (doGameOver, as the third out calls it);
/// the slot game's odds are set through Cmini.setBA: 0 bats only outs, 10 only home runs.
/// </summary>
public class CattackTests {
	/// <summary>
	/// Refreshed by toAttack, and again after the replay in the post-season test, since each match
	/// brings a new Cmode_4.
	/// </summary>
	Cmode_4 main;
	CgameData d;

	//the closer intro → play → touch → three outs → the board → its blank → our attack, at us - them
	void toAttack(int us, int them, float wait = 1){
		d = CgameData.instance;
		main = Object.FindObjectOfType<Cmode_4>();
		// wait is the pause after touching into the match; the locker test passes 6.
		foreach(string c in new[]{"tap #1/play0", "wait 2", "tap @top", "wait " + wait}){ Chost.run(c); }
		// Row 10 holds the totals, first column ours and second theirs: us 2 and them 5 show as
		// upScore "2" and score_1 "5" in the first test.
		main.scores[8, 1] = 0;
		main.scores[10, 0] = us;
		main.scores[10, 1] = them;
		main.doGameOver(true);
		// A tap before the board appears does nothing (see the defence tests), so the wait must
		// come first; the tap then hits its blank.
		Chost.run("wait 5");
		Chost.run("tap @top");
	}

	static void toIntro(int seed, string mode = "bt_closer"){
		Chost.start(seed);
		// Setting both to 1 before the first frames marks the tutorial as done, so the title menu
		// leads straight to the mode's intro.
		CgameData.instance.firstPlay = 1;
		CgameData.instance.isTutorial = 1;
		foreach(string c in new[]{"wait 1", "tap logo", "tap titleMenu/" + mode, "wait 1"}){ Chost.run(c); }
	}

	//swings until the game is over
	void bat(float avg){
		main.myMini.setBA(avg);
		// mainStats is 100 while we bat and leaves it when the game ends. With odds 10 from 3-3,
		// the first swing's home run makes 4-3 and ends the loop.
		for(int i=0; i<6 && main.mainStats == 100; i++){
			Chost.run("tap @top/bt");
			Chost.run("wait 6");
		}
		Chost.run("wait 1");
	}

	/// <summary>
	/// as T gives null for a missing path or another type, hence the ?. in the locker test.
	/// </summary>
	static T find<T>(string path) where T : DisplayObject => Stage.instance.find(path) as T;

	[Fact]
	public void ourAttackRunsToThreeOutsAndALoss(){
		toIntro(1);
		toAttack(2, 5);
		Assert.Equal(100, main.mainStats);
		Assert.Equal(0, main.myMini.gameMode);
		Assert.Same(main, main.myMini.gameMain);
		Assert.Equal("2", find<TextField>("@top/rightInfo/upScore").text);
		// Clip frames count from 1, so the enemy uniform's frame is its index plus one.
		Assert.Equal(main.curEnemyUniform + 1, find<MovieClip>("@top/rightInfo/t1").currentFrame);

		bat(0);
		Assert.Equal(0, main.mainStats);
		Assert.Null(Object.FindObjectOfType<Cmini>());
		Assert.Equal("LOSE", find<TextField>("@top/pop/titleMC/title").text);
		// gameResult is [wins, losses], as the post-season test's 12-1 that becomes 13-1 shows.
		Assert.Equal(new[]{0, 1}, d.gameResult);
		Assert.Equal(new[]{0, 0, 0, 3, main.kkk, 1}, d.myStats[0]);

		Chost.run("tap @top/pop/ok");
		Chost.run("wait 3");
		// The result clip shows frame 2 after a loss and frame 1 after a win.
		Assert.Equal(2, find<MovieClip>("@top/result").currentFrame);
		Assert.Equal("5", find<TextField>("@top/score/score_1").text);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void aWalkOffWinIsASaveInTheStandings(){
		toIntro(2);
		toAttack(3, 3);
		bat(10);
		Assert.Equal("SAVE", find<TextField>("@top/pop/titleMC/title").text);
		Assert.Equal(4, main.scores[10, 0]);
		Assert.Equal(new[]{1, 0}, d.gameResult);
		Assert.Equal(1, d.myStats[0][1]);
		Assert.Equal(1, d.achieve[0]);	//First Save, 500 gold
		Assert.Equal(1, d.teams[d.curUniform].win);
		Assert.Equal(1, d.teams[main.curEnemyUniform].lost);
		int wins = 0, lost = 0;
		foreach(myObj t in d.teams){ wins += t.win; lost += t.lost; }
		// Each game adds one win and one loss, so the totals reach 8 from our single game only if
		// the other teams' games are counted too.
		Assert.Equal(8, wins);
		Assert.Equal(8, lost);

		Chost.run("tap @top/pop/ok");
		Chost.run("wait 3");
		Assert.Equal(1, find<MovieClip>("@top/result").currentFrame);
		Assert.Equal(main.curGoldBall.ToString(), find<TextField>("@top/goldBox/txt").text);
		Chost.run("tap @top/bt0");
		// The leaderboard button is checked through the engine's log lines.
		Assert.Contains(Cengine.lines, l => l.Contains("LEADERBOARD_ID_1"));
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void inAStarterMatchOurAttackPlaysOnAfterThePause(){
		toIntro(5, "bt_starter");
		toAttack(3, 3);
		Chost.run("tap @top/pauseBT");
		Chost.run("tap @top/pop/bt0");
		bat(10);
		// The starter button gives game mode 5 and titles the win "WIN" rather than "SAVE".
		Assert.Equal(5, d.gameMode);
		Assert.Equal("WIN", find<TextField>("@top/pop/titleMC/title").text);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void theLastGameLeadsIntoThePostSeason(){
		toIntro(3);
		// A 12-1 record makes this win the last regular game; the season row later reads "13-1".
		CgameData.instance.gameResult = new[]{12, 1};
		CgameData.instance.teams[0].win = 12;
		CgameData.instance.teams[0].lost = 1;
		toAttack(3, 3);
		bat(10);
		Chost.run("tap @top/pop/ok");
		Assert.Equal("SEASON END", find<TextField>("@top/pop/titleMC/title").text);
		Assert.Equal("SEASON 1st", find<TextField>("@top/pop/gbox/res").text);
		Assert.Equal(0, d.seasonRank);
		Assert.Equal(1, d.leagueLevel[1]);
		Assert.Equal(0, d.bracket[0][0]);

		//replay: the intro of the first round, its bracket, 1st against 4th
		Chost.run("tap @top/pop/ok");
		Chost.run("wait 3");
		Chost.run("tap @top/bt1");
		Chost.run("wait 2");
		main = Object.FindObjectOfType<Cmode_4>();
		Assert.Equal(1, find<MovieClip>("match/levels").currentFrame);
		Assert.Equal(d.bracket[0][3], main.curEnemyUniform);

		//lost: the season's row in the records, a new season
		Chost.run("tap match");
		// Losing the first post-season game ends the season. The season count goes to 2, the
		// league level goes back to 0, and the record row stores first place.
		toAttack(0, 1);
		bat(0);
		Assert.Equal(2, d.seasonCnt);
		Assert.Equal(0, d.leagueLevel[1]);
		Assert.Equal("1", ((System.Collections.Hashtable)d.recArr[0])["res"]);
		Assert.Equal("13-1", ((System.Collections.Hashtable)d.recArr[0])["t6"]);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void whatTheLockerSoldComesIntoTheMatch(){
		toIntro(2);
		CgameData.instance.goldBall = 20000;
		foreach(string c in new[]{"tap #1/bottom/b_0", "tap #1/locker/b_1", "tap #1/locker/price/buy0", "tap #1/locker/b_3", "tap #1/locker/arrow/a_1",
			"tap #1/locker/arrow/a_1", "tap #1/locker/arrow/a_1", "tap #1/locker/price/buy0", "tap #1/locker/price/sel", "tap #1/back", "wait 0.1"}){
			Chost.run(c);
		}
		Assert.Equal(3, CgameData.instance.curFace);		//5 fire balls, x2 gold
		toAttack(3, 3, 6);
		// Compared to three decimal places.
		Assert.Equal(8.8f, main.subiPowSpeed, 3);
		Assert.Equal("5", find<TextField>("#0/itemBT/ballCnt")?.text);
		main.mission.isMission = true;
		bat(10);
		// The mission is switched on by hand, and the bought x2 gold item doubles its reward.
		Assert.Equal("+" + 2 * main.mission.getMissionGold(), find<TextField>("@top/pop/gbox/txt").text);
		Chost.run("tap @top/pop/ok");
		Chost.run("wait 3");
		Assert.Equal(main.curGoldBall.ToString(), find<TextField>("@top/goldBox/txt").text);
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void aPostSeasonWinEarnsItsAchievementInTheListOfSeven(){
		Chost.start(4);
		d = CgameData.instance;
		d.firstPlay = 1;
		d.isTutorial = 1;
		d.leagueLevel[1] = 1;
		// Sets the post-season state by hand, so "tap match" starts a bracket game.
		d.bracket[0] = new[]{0, 1, 2, 3};
		foreach(string c in new[]{"wait 1", "tap logo", "tap titleMenu/bt_closer", "wait 1", "tap match"}){ Chost.run(c); }
		toAttack(3, 3);
		main.myMini.setBA(10);
		Chost.run("tap @top/bt");
		// Steps frames, at most 400, until the game ends, then dumps the stage while the
		// achievement banner is up.
		for(int i=0; i<400 && main.mainStats == 100; i++){
			Cengine.step();
		}
		string banner = Stage.instance.dump();
		Assert.Contains("userName \"Division Title\"", banner);
		Assert.Contains("gold \"3,000\"", banner);
		Assert.Equal(new[]{1, 0, 0, 0, 1, 0, 0}, d.achieve);

		foreach(string c in new[]{"tap @top/pop/ok", "wait 3", "tap @top/bt1", "wait 2", "tap match", "tap #1/bottom/b_2"}){ Chost.run(c); }
		string list = Stage.instance.dump();
		// Each achievement's entry has one userName field, so the list holds seven.
		Assert.Equal(7, System.Text.RegularExpressions.Regex.Matches(list, "userName").Count);
		Assert.Contains("userName \"World Champion\"", list);
		Assert.Empty(Cengine.errors);
	}
}
