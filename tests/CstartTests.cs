/*
 * Starts the example through Chost, then checks the title screen, its menu buttons reaching
 * CsceneController, and the Google test GUI's leaderboard posting. Tests share one stage and
 * engine, so they run one at a time.
 */
using System.Linq;
using UnityEngine;
using pumpkin.display;
using GooglePlayGames;
using Xunit;

//one engine, one stage: the tests run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CstartTests {
	[Fact]
	public void gameStartsFromTheExampleScene(){
		Chost.start(1);
		Chost.run("wait 1");
		Assert.Equal(1, Object.FindObjectOfType<CsceneController>().state);
		Assert.NotNull(Object.FindObjectOfType<CtitleView>());
		Assert.Contains("logo", Stage.instance.dump());
	}

	[Fact]
	public void titleMenuButtonsReachTheController(){
		Chost.start(1);
		Chost.run("wait 1");
		Chost.run("tap titleMenu/bt_mini");
		// titleMenu exists only after the logo is tapped, so the earlier tap only logs a missing
		// clip.
		Assert.Contains("no such clip: titleMenu/bt_mini", Cengine.lines);
		Chost.run("tap logo");
		Chost.run("tap titleMenu");
		Assert.Equal(1, Object.FindObjectOfType<CsceneController>().state);
		Chost.run("key escape");
		// Escape on the title menu quits through the host, which logs Application.Quit.
		Assert.Contains("Application.Quit", Cengine.lines);
		Chost.run("tap titleMenu/bt_challenge");
		Chost.run("wait 0.5");
		Assert.Equal(2, CgameData.instance.gameMode);
		Assert.True(Object.FindObjectOfType<Cmode_2>().enabled);
		Assert.Null(Stage.instance.find("titleMenu"));
	}

	[Fact]
	public void googleTestPostsAScoreOnlyWhenLoggedIn(){
		Chost.start(1, true);
		Chost.run("wait 0.1");
		Chost.run("gui Post your score to the rookie_closer_score leaderboard");
		// Posting before Log In stores no score on any leaderboard.
		Assert.Empty(PlayGamesPlatform.Instance.scores.SelectMany(b => b.Value));
		Chost.run("gui Log In");
		Chost.run("gui PlusScore");
		Chost.run("gui Post your score to the minor_closer_score leaderboard");
		// Single checks that exactly one leaderboard holds exactly one score.
		long score = PlayGamesPlatform.Instance.scores.Single().Value.Single();
		Assert.Equal(1234567990, score);
		Assert.Contains(Cengine.lines, l => l.Contains("1234567990") && l.Contains("leaderboard"));
	}
}
