/*
 * Plays the challenge mode and the tutorial by turning a target point on the plate into a screen
 * swipe, then checks strikes, balls, points and the result panel. pitchAt is public, so other
 * tests can share it. Each pitch waits 2.5 seconds of game time before its caller reads the
 * result.
 */
using UnityEngine;
using pumpkin.display;
using Xunit;

public class CpitchingTests {
	//a swipe that lands the pitch at (x, y) on the plate, the curve of the waiting ball allowed for
	public static void pitchAt(float x, float y){
		// Each 0.2 of plate offset from the curve's drift is one degree of swipe angle. With
		// curvePower 0 and x = 1, deg is 5° in radians.
		float deg = (x - 2.25f * CgameData.instance.curvePower) / 0.2f * System.MathF.PI / 180;
		// The swipe length grows with y. A y of 3.6 gives half the screen height.
		float len = y / 3.6f * Screen.height * 0.5f;
		// The swipe starts at (512, 700) and tilts right by the angle. At deg 0 it goes straight
		// up by len.
		Chost.swipe(512, 700, 512 + len * System.MathF.Sin(deg), 700 - len * System.MathF.Cos(deg));
		Chost.run("wait 2.5");
	}

	static Cmode_2 startChallenge(){
		Chost.start(1);
		Chost.run("wait 1");
		Chost.run("tap logo");
		Chost.run("tap titleMenu/bt_challenge");
		Chost.run("wait 3");
		return Object.FindObjectOfType<Cmode_2>();
	}

	[Fact]
	public void ballCatchTellsTenStrikeAndBall(){
		Cmode_2 m = startChallenge();
		CgameData g = CgameData.instance;
		// A pitch exactly on oriPos scores 10000 and counts as a strike.
		pitchAt(g.oriPos.x, g.oriPos.y);
		Assert.Equal(10000, g.totalPoint);
		Assert.Equal(1, g.strikeCnt);
		// band is half the sum of the ten zone and the scaled green width. It lands off centre but
		// still inside the strike area.
		float band = (m.tenSize + m.greenWidth * m.greenBoxScale) / 2;
		pitchAt(g.oriPos.x + band, g.oriPos.y);
		Assert.Equal(2, g.strikeCnt);
		// The second strike must add between 1000 and 9999 points to the first strike's 10000.
		Assert.InRange(g.totalPoint, 11000, 19999);
		// This lands 0.2 past the scaled green width. It is not a strike, and it resets the combo.
		pitchAt(g.oriPos.x + m.greenWidth * m.greenBoxScale + 0.2f, g.oriPos.y);
		Assert.Equal(2, g.strikeCnt);
		Assert.Equal(2, m.rBallCnt);
		Assert.Equal(0, m.comboCnt);
	}

	[Fact]
	public void challengeEndsOnThreeMissesWithItsPanel(){
		Cmode_2 m = startChallenge();
		CgameData g = CgameData.instance;
		// A 20-pixel swipe is not counted as a pitch, as totalPitch staying 0 shows.
		Chost.swipe(512, 700, 512, 680);
		Chost.run("wait 2.5");
		Assert.Equal(0, m.totalPitch);
		for(int i = 0; i < 3; i++){
			pitchAt(g.oriPos.x, g.oriPos.y);
		}
		// After three centre strikes the fire state is on and the curve is zero.
		Assert.True(m.isFire);
		Assert.Equal(0f, g.curvePower);
		for(int i = 0; i < 2; i++){
			pitchAt(g.oriPos.x, g.oriPos.y);
		}
		for(int i = 0; i < 3; i++){
			// Three pitches 2 off the centre are the three misses that end the challenge.
			pitchAt(g.oriPos.x + 2, g.oriPos.y);
		}
		Chost.run("wait 5");
		string panel = Stage.instance.dump();
		Assert.Contains("resPannel", panel);
		Assert.Contains("txt \"" + g.totalPoint.ToString("#,###0") + "\"", panel);
		// The panel dump must hold the trophy animation exactly once.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(panel, "tropiAni"));
		Assert.Equal(g.totalPoint, g.trHighScore);
		// bt0 posts the final total to the challenge leaderboard, as the log line shows.
		Chost.run("tap #0/bt0");
		Assert.Contains("social: score " + g.totalPoint + " -> LEADERBOARD_ID_2", Cengine.lines);
		Chost.run("tap #0/bt2");
		Chost.run("wait 4");
		Assert.Equal(3, Object.FindObjectOfType<Cmode_2>().rBallCnt);
	}

	[Fact]
	public void pausePopupTogglesSoundCancelsAndGoesMain(){
		startChallenge();
		Chost.run("tap #0/pauseBT");
		// The pause popup stops game time. bt0 puts it back to 1 and removes clip #2.
		Assert.Equal(0f, Time.timeScale);
		Chost.run("tap #2/pop/bt2");
		Assert.Equal(0, CgameData.instance.soundEffect);
		// Each bt2 tap flips soundEffect. The host logs the intro sound stopping, then playing
		// again.
		Assert.Equal("sound: stop s_intro", Cengine.lines[Cengine.lines.Count - 1]);
		Chost.run("tap #2/pop/bt2");
		Assert.Equal("sound: s_intro", Cengine.lines[Cengine.lines.Count - 1]);
		Chost.run("tap #2/pop/bt0");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Stage.instance.find("#2"));
		Chost.run("key escape");
		Chost.run("key escape");
		Chost.run("wait 1");
		Assert.NotNull(Stage.instance.find("titleMenu"));
	}

	[Fact]
	public void tutorialTakesEightStrikesThenReplaysIntoTheMatch(){
		Chost.start(1);
		// The route goes through team select and a popup choice into the tutorial match.
		foreach(string c in new string[]{"wait 1", "tap logo", "tap titleMenu/bt_closer", "wait 2", "tap #0/arrow/a_1", "tap #0/selectBT", "wait 2", "tap @top/pop/b_2", "wait 0.5", "tap #1/play0", "wait 3"}){
			Chost.run(c);
		}
		Cmode_1 m = Object.FindObjectOfType<Cmode_1>();
		CgameData g = CgameData.instance;
		// A pitch 2 off the centre does not raise mBallCnt.
		pitchAt(g.oriPos.x + 2, g.oriPos.y);
		Assert.Equal(0, m.mBallCnt);
		for(int i = 0; i < 7; i++){
			pitchAt(g.oriPos.x, g.oriPos.y);
		}
		Assert.Equal(7, m.mBallCnt);
		pitchAt(g.oriPos.x, g.oriPos.y);
		// The eighth centre pitch leaves the count at 7. Only after itemBT does the next pitch
		// clear isTutorial.
		Assert.Equal(7, m.mBallCnt);
		Chost.run("tap #0/itemBT");
		pitchAt(g.oriPos.x, g.oriPos.y);
		Assert.Equal(0, g.isTutorial);
		Chost.run("tap @top/pop/ok");
		Chost.run("wait 2");
		// Confirming the popup sets isTutorial back to 1 and moves on to mode 4, the closer intro.
		Assert.Equal(1, g.isTutorial);
		Assert.Equal(4, g.gameMode);
		Assert.True(Object.FindObjectOfType<Cmode_4>().enabled);
	}
}
