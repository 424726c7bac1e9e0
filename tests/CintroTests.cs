/*
 * Drives the example through Chost commands from a fresh start to team select and the closer
 * intro, and checks the CgameData singleton and the stage's text fields and clip frames. toIntro
 * sets the two flags between Chost.start and the first command, so that the closer button opens
 * the intro. The locker and shop tests all begin from the 3000 gold that the refusal test and the
 * unpaid test leave unchanged.
 */
using UnityEngine;
using pumpkin.display;
using pumpkin.text;
using Xunit;

/// <summary>
/// Team select and the closer intro (locker, shop, Cy Young points), played through the example's host.
/// The intro's info screen is the stage's second clip (#1), the badge the first.
/// </summary>
public class CintroTests {
	//the example from its start to the closer intro, as a returning player (team chosen, tutorial done)
	static Cmode_4 toIntro(){
		Chost.start(1);
		CgameData.instance.firstPlay = 1;
		CgameData.instance.isTutorial = 1;
		foreach(string c in new[]{"wait 1", "tap logo", "tap titleMenu/bt_closer", "wait 1"}){ Chost.run(c); }
		return Object.FindObjectOfType<Cmode_4>();
	}

	/// <summary>
	/// The as cast gives null, not an exception, when the path is missing or names a clip of
	/// another type.
	/// </summary>
	static T find<T>(string path) where T : DisplayObject => Stage.instance.find(path) as T;

	[Fact]
	public void teamSelectGoesToTheIntroWithTheTeamChosen(){
		Chost.start(1);
		// a_1 is tapped twice and a_0 once, which ends on the uniform index 1 that the asserts
		// below expect.
		foreach(string c in new[]{"wait 1", "tap logo", "tap titleMenu/bt_closer", "wait 1",
			"tap @top/arrow/a_1", "tap @top/arrow/a_1", "tap @top/arrow/a_0", "tap @top/selectBT", "wait 1"}){
			Chost.run(c);
		}
		Cmode_4 main = Object.FindObjectOfType<Cmode_4>();
		Assert.True(main.enabled);
		Assert.False(Object.FindObjectOfType<Cmode_3>().enabled);
		Assert.Equal(1, CgameData.instance.curUniform);
		Assert.Equal("Mesa Comets", find<TextField>("#1/rank/txt").text);
	}

	[Fact]
	public void lockerBuysALevelAndACharacter(){
		Cmode_4 main = toIntro();
		CgameData d = CgameData.instance;
		Chost.run("tap #1/bottom/b_0");
		Assert.NotNull(Object.FindObjectOfType<Clocker>());
		// One buy on the locker's first page raises upSpeed to 1 and costs 500, taking the gold
		// from 3000 to 2500.
		Chost.run("tap #1/locker/price/buy0");
		Assert.Equal(1, d.upSpeed);
		Assert.Equal(2500, d.goldBall);
		Assert.Equal("1/ 9", find<TextField>("#1/locker/price/txt").text);

		// The face on b_3 costs 5000 (6000 down to 1000), so the gold is raised before the
		// purchase.
		d.goldBall = 6000;
		Chost.run("tap #1/locker/b_3");
		Chost.run("tap #1/locker/arrow/a_1");
		Chost.run("tap #1/locker/price/buy0");
		Chost.run("tap #1/locker/price/sel");
		Assert.Equal(1000, d.goldBall);
		// Buying the face takes item_face[1] from 1 to 0. The refusal test shows it staying 1.
		Assert.Equal(0, d.item_face[1]);
		Assert.Equal(1, d.curFace);
		Chost.run("tap #1/back");
		// The locker is gone only after a short wait, not right after the back tap.
		Chost.run("wait 0.1");
		Assert.Null(Object.FindObjectOfType<Clocker>());
		// The pitcher's second material must be the container's face 1 material itself, not an
		// equal copy.
		Assert.Same(main.mContainer.myFace[1], main.myPitcher.myBody.renderer.sharedMaterials[1]);
	}

	[Fact]
	public void lockerRefusesWithTooLittleGoldAndOffersTheShop(){
		toIntro();
		CgameData d = CgameData.instance;
		Chost.run("tap #1/bottom/b_0");
		Chost.run("tap #1/locker/b_3");
		Chost.run("tap #1/locker/arrow/a_1");
		Chost.run("tap #1/locker/price/buy0");
		Assert.Equal(3000, d.goldBall);
		Assert.Equal(1, d.item_face[1]);
		// Frame 3 of the popup is the too-little-gold message. Its ok button opens the shop box on
		// frame 2.
		Assert.Equal(3, find<MovieClip>("@top/pop").currentFrame);

		Chost.run("tap @top/pop/ok");
		Assert.Equal(2, find<MovieClip>("@top/box").currentFrame);
	}

	[Fact]
	public void shopPurchaseAnsweredUnpaidKeepsGoldAndStopsLoading(){
		toIntro();
		Chost.run("tap #1/top/plus_1");
		Chost.run("tap @top/box/a0/bt");
		// The host's billing answers this product with not paid, so the gold and the loading clip
		// are what the test can check.
		Assert.Contains("billing: purchase example.pitch.gold_1 -> not paid", Cengine.lines);
		Assert.Equal(3000, CgameData.instance.goldBall);
		Assert.False(find<MovieClip>("@top/box/loading").visible);
	}

	[Fact]
	public void backFromTheIntroWithTheShopOpenLeavesNoShopOnTheTitle(){
		toIntro();
		Chost.run("tap #1/top/plus_1");
		Chost.run("key escape");
		Chost.run("wait 1");
		Assert.NotNull(find<MovieClip>("titleMenu"));
		Assert.DoesNotContain("shopScreen", Stage.instance.dump());
		// The purchase goes through GoogleIAB after the shop has gone, and any error it raised
		// would show up in Cengine.errors.
		GoogleIAB.purchaseProduct("example.pitch.gold_1");	//no listener is left to answer
		Assert.Empty(Cengine.errors);
	}

	[Fact]
	public void cyYoungPointsComeFromTheSeasonStats(){
		Chost.start(1);
		CgameData d = CgameData.instance;
		d.firstPlay = 1;
		d.isTutorial = 1;
		//wins, saves, runs, outs, strikeouts, games: 5*27/27 - 3 + 12/12 + 2.5*4 + 6*2 = 25
		d.myStats[0] = new int[]{2, 4, 3, 27, 12, 6};
		foreach(string c in new[]{"wait 1", "tap logo", "tap titleMenu/bt_closer", "wait 1"}){ Chost.run(c); }
		Assert.Equal(25f, Object.FindObjectOfType<Cmode_4>().getCYP());
		Assert.Equal("25", find<TextField>("#1/stats/t_0").text);
		// Entering the intro also stores the computed points as the high score.
		Assert.Equal(25f, d.highCYP);

		//floored to two decimals: 5*20/27 - 2 + 0 + 0 + 6 = 7.7037
		d.myStats[0] = new int[]{1, 0, 2, 20, 0, 3};
		// getCYP reads myStats each time it is called, so the same Cmode_4 gives the new value
		// without going back through the title.
		Assert.Equal(7.7f, Object.FindObjectOfType<Cmode_4>().getCYP());
	}
}
