/*
 * Drives the game through the Play helpers to check gameplay, shop, reward and billing rules. Each
 * test builds a game with Run or Veteran, clicks named scene objects and advances the engine by
 * seconds. It then reads PlayerPrefs, on-screen text and GameManager fields.
 */
using System;
using UnityEngine;
using VacuumShaders.CurvedWorld;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void A_side_hit_more_than_8_seconds_after_the_first_only_bounces_back()
	{
		GameManager game = Run();
		SideHit();
		// Waiting 8 seconds puts the second hit outside the first one's window, so speed stays at
		// 20 instead of the run ending.
		Engine.Run(8);
		SideHit();
		Assert.Equal(20, game.dspeed);
	}

	[Theory]
	[InlineData("head-on", true)]
	[InlineData("fall", true)]
	[InlineData("surfboard", false)]
	[InlineData("rage", false)]
	public void Hazards_end_the_run_unless_a_surfboard_or_rage_takes_the_hit(string hazard, bool ends)
	{
		GameManager game = Run();
		// Disabling every gamePrefab collider takes away the ground, so the cow falls.
		if (hazard == "fall")
			Array.ForEach(GameObject.FindGameObjectsWithTag("gamePrefab"), piece => piece.GetComponent<BoxCollider>().enabled = false);
		if (hazard == "surfboard")
			Scene.Click("buttons_Run", "1");
		if (hazard == "rage")
			Scene.Put("Cilly", 0, 2);
		Engine.Run(0.5f);
		Crash();
		// An ending run drops dspeed to 0 and shows the obstacle. A surfboard or rage keeps the
		// speed and hides the obstacle.
		Assert.Equal(ends, game.dspeed == 0);
		Assert.Equal(ends, Shown("Obstacol(Clone)"));
		Assert.DoesNotContain("surfboard(Clone)", Wears("VACA"));
	}

	[Fact]
	public void An_upgrade_bought_to_level_7_shows_MAX_and_sells_no_more()
	{
		// Upgrade level digit 6 prices the first upgrade at 51200, so buying it leaves 100000 -
		// 51200 = 48800 coins.
		GameManager game = Veteran(100000, 10, ("itemLevel", "6111111"));
		Scene.Click("button_ShoppingMenu");
		Assert.Equal("51200", Text("btnTextUp_1"));
		Scene.Click("buttonBuyUpgrade", "0");
		Assert.Equal(("MAX", 48800), (Text("btnTextUp_1"), PlayerPrefs.GetInt("applesTotal")));
		// A click at MAX changes neither the coins nor the level string.
		Scene.Click("buttonBuyUpgrade", "0");
		Assert.Equal((48800, "7111111"), (PlayerPrefs.GetInt("applesTotal"), PlayerPrefs.GetString("itemLevel")));
		Assert.Equal(16, game.maxRageTime, 0.001);
	}

	[Fact]
	public void Not_enough_coins_or_cakes_opens_the_panel_with_what_is_missing()
	{
		Veteran(100, 1);
		Scene.Click("button_CustomizeMenu");
		Scene.Click("nextCow");
		Scene.Click("unlockCurrent");
		// 100 coins held plus 9900 missing means the next cow costs 10000. By the same reckoning
		// the hat costs 5000, and upgrade 6 costs 20 cakes against the 1 cake held.
		Assert.Equal("9900  Coins", Text("needMoreWhat"));
		Press(KeyCode.Escape);
		Scene.Click("button_selectHats");
		Scene.Click("nextInHatList");
		Scene.Click("unlockCurrent");
		Assert.Equal("4900  Coins", Text("needMoreWhat"));
		Press(KeyCode.Escape);
		Press(KeyCode.Escape);
		Press(KeyCode.Escape);
		Scene.Click("button_ShoppingMenu");
		Scene.Click("buttonBuyUpgrade", "6");
		Assert.Equal("19  Cakes", Text("needMoreWhat"));
		Press(KeyCode.Escape);
		Press(KeyCode.Escape);
		Run(GameManager.get);
		Crash();
		Engine.Run(0.6f);
		Scene.Click("button_Restart");
		// Restarting costs cakes. With 1 cake held, 1 more is missing, and the final check shows
		// that failed purchases spent nothing.
		Assert.Equal("1  Cakes", Text("needMoreWhat"));
		Engine.Run(5);
		Assert.True(Shown("Canvas_Score_MENU"));
		Assert.Equal((100, 1), (PlayerPrefs.GetInt("applesTotal"), PlayerPrefs.GetInt("cakesTotal")));
	}

	[Theory]
	[InlineData(100, "GOOD RUN!")]
	[InlineData(105, "NEW RECORD!!!!")]
	[InlineData(112, "WOW, WHAT A RUN!!!!")]
	[InlineData(118, "WHAT A RECORD!!!!")]
	[InlineData(125, "FANTASTIC RUN!!!!")]
	[InlineData(131, "FABULOUS!!!!")]
	public void Run_stats_name_the_score_by_how_far_it_beats_the_best(int score, string words)
	{
		// The bestScore check shows the saved best is 100. Each row's margin over it picks the
		// label.
		GameManager game = Veteran(0);
		game.addScoreNOW(score);
		game.openMainMENU();
		Assert.Equal(words, Text("scoreMText"));
		Assert.Equal(Math.Max(score, 100), PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void XP_past_a_third_of_1800_a_level_levels_up_and_resets_the_rewards()
	{
		// 600 XP is exactly a third of 1800, so the menu keeps level 1. The run's XP crosses it:
		// XP resets to 0, a hat is granted, and the last four option digits clear.
		GameManager game = Veteran(0, 10, ("currentXp", 600), ("playerUIOptions", "1101110"));
		game.openMainMENU();
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		Scene.Click("button_closeRunStats");
		Run(game);
		Crash();
		Engine.Run(6);
		Assert.Equal((2, 0, 1, "1100000"), (PlayerPrefs.GetInt("currentLevel"), PlayerPrefs.GetInt("currentXp"), PlayerPrefs.GetInt("hatsWon"), PlayerPrefs.GetString("playerUIOptions")));
		Assert.True(Shown("Canvas_Status_MENU") && Shown("buttonGetHat"));
		Assert.Equal("2", Text("statsLevelText"));
	}

	[Fact]
	public void Billing_pays_only_for_what_the_test_marked_paid_and_consumes_packs()
	{
		Veteran(0, 0);
		AndroidInAppPurchaseManager store = AndroidInAppPurchaseManager.Instance;
		Scene.Click("button_buyCake", "1");
		Assert.Equal(0, PlayerPrefs.GetInt("cakesTotal"));
		// Only a product marked paid grants cakes. The pack is then consumed, so the inventory no
		// longer lists it.
		store.PayForTest("pack_cake_01");
		Scene.Click("button_buyCake", "1");
		Assert.Equal(("55", 55), (Text("wonMCake"), PlayerPrefs.GetInt("cakesTotal")));
		Assert.False(store.inventory.IsProductPurchased("pack_cake_01"));
		store.PayForTest("no_ads00_anymore");
		Scene.Click("button_RemoveAdds");
		// Removing ads sets the last option digit and adds 10000 coins and 15 cakes to the 55
		// already held.
		Assert.Equal(("1100001", 10000, 70), (PlayerPrefs.GetString("playerUIOptions"), PlayerPrefs.GetInt("applesTotal"), PlayerPrefs.GetInt("cakesTotal")));
	}
}
