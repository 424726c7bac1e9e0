using UnityEngine;
using pumpkin.display;
using pumpkin.text;
using Xunit;

/// <summary>
/// The mini game (CspinMode + Cmini mode 1), from the title through the example's host. The slot's odds are
/// set through Cmini.setBA where a test needs a hit or an out: 10 bats only hits, 0 only outs.
/// </summary>
public class CminiTests {
	static T find<T>(string path) where T : DisplayObject => Stage.instance.find(path) as T;

	//title → mini game: the stake menu
	static void toMenu(){
		Chost.start(2);
		foreach(string c in new[]{"wait 1", "tap logo", "tap titleMenu/bt_mini", "wait 2"}){ Chost.run(c); }
		// gameMode 6 is the mini game.
		Assert.Equal(6, CgameData.instance.gameMode);
		Assert.NotNull(find<MovieClip>("menus"));
	}

	[Fact]
	public void aStakePlaysAnInningToThePanelAndBack(){
		toMenu();
		CgameData d = CgameData.instance;
		Chost.run("tap menus/m1");
		Chost.run("tap menus/m1");	//a double tap pays once
		Chost.run("wait 2");
		// The m1 stake costs 1000 of the 3000 gold.
		Assert.Equal(2000, d.goldBall);
		Assert.Null(find<MovieClip>("menus"));
		Assert.Equal("1,000", find<TextField>("@top/league/txt").text);
		Cmini cm = Object.FindObjectOfType<Cmini>();
		Assert.Equal(3, cm.GetComponentsInChildren<Csubi>().Length);
		// Entering the game adds one sound manager, not one per tap.
		Assert.Single(cm.GetComponentsInChildren<CsndManager>());

		cm.setBA(10);
		Chost.run("tap @top/bt");
		Chost.run("wait 8");
		Assert.Equal(1, d.miniHit);
		Assert.True(d.goldBall > 2000);

		cm.setBA(0);
		for(int i=0; i<3; i++){
			Chost.run("tap @top/bt");
			Chost.run("wait 6");
		}
		// miniTasu is 4 after one hit and three outs.
		Assert.Equal(4, d.miniTasu);
		TextField gtxt = find<TextField>("@top/gtxt");
		// gtxt shows the gold won above what was left after the stake, with thousands separators.
		Assert.Equal(string.Format("{0:#,###0}", d.goldBall - 2000), gtxt.text);
		Assert.Equal("1", find<TextField>("@top/txt").text);	//the run: the best is the score, not the gold
		Assert.Equal(1, d.miniHighScore);

		Chost.run("tap @top/bt1");
		Assert.Contains("social: score " + d.miniHighScore + " -> LEADERBOARD_ID_3", Cengine.lines);
		int gold = d.goldBall;
		Chost.run("tap @top/bt2");
		Chost.run("wait 1");
		// bt2 plays again at the same stake and pays 1000 more.
		Assert.Equal(gold - 1000, d.goldBall);
		Assert.Null(find<TextField>("@top/gtxt"));
		Assert.NotNull(find<MovieClip>("@top/bt"));

		Chost.run("key escape");
		Assert.NotNull(find<MovieClip>("menus"));
		// The first escape returns to the stake menu, the second to the title.
		Chost.run("key escape");
		Assert.Equal(1, Object.FindObjectOfType<CsceneController>().state);
		Assert.NotNull(find<MovieClip>("titleMenu"));
	}

	[Fact]
	public void aStakeBeyondTheGoldIsRefused(){
		toMenu();
		Chost.run("tap menus/m3");
		Chost.run("wait 1");
		Assert.Equal("-100000", find<TextField>("@top/pop/txt").text);
		// The refused stake takes no gold and sets up no tool.
		Assert.Equal(3000, CgameData.instance.goldBall);
		Assert.Null(Object.FindObjectOfType<Cmini>().tool);
		Chost.run("tap @top/pop/ok");
		Assert.Null(find<TextField>("@top/pop/txt"));
		Assert.NotNull(find<MovieClip>("menus"));
	}
}
