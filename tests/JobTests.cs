/*
 * Drives the whole game from outside, as a player would, through the Play helpers: each test
 * launches the scene with its own PlayerPrefs file, then clicks buttons, presses keys, swipes or
 * places scene objects in front of the cow, and advances the engine by a number of seconds. After
 * that it reads back UI texts, which objects are shown, saved prefs and GameManager fields.
 * Timings follow the game's phases: 5.5 s after Start the run is at full speed, and about 6 s
 * after a crash the end-of-run menus are up. Before a random draw, InitState fixes its outcome,
 * and Dispose fails any test that left entries in Engine.errors.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using Xunit;

// One test a job of the game.
public class JobTests : Play
{
	/// <summary>
	/// A fresh prefs file is a first launch: the four stock counts get their starting values, 200
	/// coins, 10 cakes, 3 forks and 5 planes, and the main menu is the only canvas shown.
	/// </summary>
	[Fact]
	public void Launch_sets_first_run_defaults_and_shows_the_main_menu_with_the_cow_dressed()
	{
		Launch();
		Engine.Run(0.5f);
		// Select(PlayerPrefs.GetInt) reads the keys in order, so each number matches the key at
		// the same place.
		Assert.Equal(new[] { 200, 10, 3, 5 }, new[] { "applesTotal", "cakesTotal", "forkTotal", "planeTotal" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("200", Text("InfoAppleQty"));
		Assert.True(Shown("Canvas_Main_MENU"));
		Assert.All(new[] { "Canvas_Score_MENU", "Canvas_RunningNow", "Canvas_Upgrades", "Canvas_PauseMenu", "Canvas_CloseAsk", "COWSELECT_3D", "presentWon" }, name => Assert.False(Shown(name)));
		AdMobPlugin admob = Find("GameManager").GetComponent<AdMobPlugin>();
		// At the menu the banner ad exists and has loaded but is kept hidden.
		Assert.True(admob.bannerCreated && admob.bannerLoaded && !admob.bannerVisible);
		AudioSource music = Find("GameManager").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("menuMusic", music.clip.name);
		// Wears lists the shown parts under cowbase, so the default cow model 0 and hat 0 are on
		// it.
		Assert.Equal(new[] { "VACA", "cow0(Clone)", "Character1_Head", "hat0(Clone)" }, Wears("cowbase"));
	}

	/// <summary>
	/// The same prefs path is passed to both launches, so the second launch reads what the first
	/// one wrote.
	/// </summary>
	[Fact]
	public void Progress_is_saved_and_loaded_at_the_next_launch()
	{
		string prefs = NewPrefs();
		Launch(prefs);
		Scene.Click("button_ShoppingGet");
		Scene.Click("button_earnCoins");
		Scene.Click("button_Mute");
		Launch(prefs);
		// 200 starting coins plus the 1500 that a rewarded coin ad pays give 1700.
		Assert.Equal("1700", Text("InfoAppleQty"));
		Assert.Equal("mute_on", Find("MUTE_button").GetComponent<Image>().sprite.name);
		Scene.Click("button_ShoppingGet");
		// The coin ad was used before the relaunch, so its button stays hidden: the one-time use
		// is saved too.
		Assert.False(Shown("earnCoins"));
	}

	/// <summary>
	/// Start triggers start_run on the door tagged UsiSura. The cow walks in, and by 5.2 s it runs
	/// at speed 20.
	/// </summary>
	[Fact]
	public void Start_opens_the_door_walks_the_cow_in_and_then_runs_faster_by_gears()
	{
		GameManager game = Launch();
		Transform camera = Find("Main Camera").transform;
		Scene.Click("button_StartGame");
		Assert.Contains(Animator.StringToHash("start_run"), GameObject.FindGameObjectWithTag("UsiSura").GetComponent<Animator>().triggers);
		Engine.Run(2);
		// After 2 s the cow is still walking in, with the camera about 10 units behind it.
		Assert.InRange(Cow.position.z, -20, -10);
		Assert.InRange(camera.position.z, -30, -20);
		Engine.Run(3.2f);
		Assert.Equal(20, game.dspeed);
		Assert.True(Shown("Canvas_RunningNow") && Shown("button_Plane"));
		Assert.False(Shown("button_ForkRun"));
		int score = int.Parse(Text("currentRunScoreTx"));
		Engine.Run(1);
		// At speed 20 the score grows by about 5 a second, so one second adds 4 to 6.
		Assert.InRange(int.Parse(Text("currentRunScoreTx")) - score, 4, 6);
		Engine.Run(4.5f);
		// The plane button is offered only at the start of the run. By about 10 s it is gone, and
		// the forks count reads 3.
		Assert.False(Shown("button_Plane"));
		Assert.Equal("3", Text("forksRunText"));
		// Bending of the world starts during the run, so the vertical bend has moved off -3.
		Assert.NotEqual(-3, game.BendControl._V_CW_Y_Bend_Size_GLOBAL);
		Engine.Run(120);
		// After two more minutes the next gear brings the speed to 25.
		Assert.Equal(25, game.dspeed);
	}

	/// <summary>
	/// Pieces are tagged gamePrefab and sorted by z. At speed 20 the first moves 20 units toward -z
	/// in one second.
	/// </summary>
	[Fact]
	public void The_track_moves_and_each_piece_left_behind_is_replaced_past_the_last()
	{
		Run();
		GameObject[] Pieces() => GameObject.FindGameObjectsWithTag("gamePrefab").OrderBy(piece => piece.transform.position.z).ToArray();
		GameObject first = Pieces()[0];
		float z = first.transform.position.z;
		Engine.Run(1);
		Assert.Equal(z - 20, first.transform.position.z, 0.5);
		Engine.Run(10);
		GameObject[] pieces = Pieces();
		Assert.DoesNotContain(first, pieces);
		// Within 11 s the first piece has passed and is gone. A new piece has taken its place, so
		// there are always two, 200 units apart.
		Assert.Equal(2, pieces.Length);
		Assert.StartsWith("piece", pieces[1].name);
		Assert.Equal(200, pieces[1].transform.position.z - pieces[0].transform.position.z, 1.0);
	}

	[Fact]
	public void Keys_and_swipes_jump_change_lanes_within_the_outer_ones_and_roll()
	{
		Run();
		// Lanes are 5 apart. A second A in the left lane and a second D in the right lane leave
		// the cow where it is.
		foreach (var (key, lane) in new[] { (KeyCode.A, -5), (KeyCode.A, -5), (KeyCode.D, 0), (KeyCode.D, 5), (KeyCode.D, 5) })
		{
			Press(key);
			Engine.Run(0.5f);
			Assert.Equal(lane, Cow.position.x);
		}
		// A leftward swipe of 100 pixels acts like A, taking the cow from lane 5 back to 0.
		Scene.Swipe(-100, 0);
		Engine.Run(0.5f);
		Assert.Equal(0, Cow.position.x);
		Press(KeyCode.W);
		Engine.Run(0.3f);
		// W is a jump: 0.3 s later the cow is above 3. The 2 s waits let each jump land before the
		// next input.
		Assert.True(Cow.position.y > 3);
		Engine.Run(2);
		Scene.Swipe(0, 100);
		Engine.Run(0.4f);
		Assert.True(Cow.position.y > 3);
		Engine.Run(2);
		// S is a roll. For about a second it shrinks the collider's height from 1.2 to 0.5, then
		// restores it.
		Press(KeyCode.S);
		Engine.Run(0.1f);
		Assert.Equal(0.5f, Cow.GetComponent<BoxCollider>().size.y);
		Engine.Run(1);
		Assert.Equal(1.2f, Cow.GetComponent<BoxCollider>().size.y);
		// Off the ground without a jump, a roll pulls the cow down.
		Scene.Put("smallTrapoline", 0, 5);
		Engine.Run(0.6f);
		float y = Cow.position.y;
		Press(KeyCode.S);
		Engine.Run(0.2f);
		Assert.True(Cow.position.y < y);
	}

	[Fact]
	public void Pickups_give_coins_cakes_presents_score_and_lifts()
	{
		GameManager game = Run();
		// A coin placed 5 ahead in the cow's lane is reached within 0.4 s. Its collider is
		// switched off at once, so it cannot count twice, and it is removed before 0.9 s.
		GameObject coin = Scene.Put("coin", 0, 5);
		Engine.Run(0.4f);
		Assert.Equal("1", Text("currentRunCoinTx"));
		Assert.False(coin.GetComponent<CapsuleCollider>().enabled);
		Engine.Run(0.5f);
		Assert.False(Shown("coin(Clone)"));
		// Each pickup is placed 5 ahead and reached within 0.5 s. Of the five, only one more coin
		// is counted, cakes go from 10 to 11, one present is held and the score multiplier shows
		// X2.
		foreach (string pickup in new[] { "Collectible", "Cake", "Present", "xScore", "Magnet" })
		{
			Scene.Put(pickup, 0, 5);
			Engine.Run(0.5f);
		}
		Assert.Equal("2", Text("currentRunCoinTx"));
		Assert.Equal(11, Field<int>("cakesTotal"));
		Assert.Equal(1, game.nrPresentsIGot);
		Assert.Equal("X2", Text("scoreMultiplierTx"));
		Assert.Contains("sparksBonus(Clone)", Wears("cowbase"));
		Scene.Put("fingRamp", 0, 5);
		float top = 0;
		// The ramp's lift is short, so the height is sampled every frame for 30 frames and its
		// peak is kept.
		for (int i = 0; i < 30; i++, Engine.Frame())
			top = Math.Max(top, Cow.position.y);
		Assert.True(top > 1);
		// The ramp does not slow the cow.
		Assert.Equal(20, game.dspeed);
		Scene.Put("smallTrapoline", 0, 5);
		Engine.Run(1);
		// A small trampoline lifts the cow above 10. After the 8 s wait, wings lift it above 25.
		Assert.True(Cow.position.y > 10);
		Engine.Run(8);
		Scene.Put("Wings", 0, 5);
		Engine.Run(1.5f);
		Assert.True(Cow.position.y > 25);
	}

	/// <summary>
	/// SideHit places an obstacle in the left lane and moves the cow into it. The first hit bounces
	/// the cow back to lane 0 at full speed, and the second stops it and ends the run.
	/// </summary>
	[Fact]
	public void A_side_hit_bounces_the_cow_back_and_a_second_one_ends_the_run()
	{
		GameManager game = Run();
		SideHit();
		Assert.Equal(0, Cow.position.x);
		Assert.Equal(20, game.dspeed);
		SideHit();
		Assert.Equal(0, game.dspeed);
		Assert.False(game.cowIsRunning);
	}

	[Fact]
	public void Power_ups_in_a_run_show_their_counts_on_their_buttons()
	{
		// The plane raises the speed to 70 and flies the cow at 34 to 41 high. It uses one of the
		// 5 saved planes, leaving 4, and after 20 s the speed is back to 20.
		GameManager game = Run();
		Scene.Click("button_SetOnPlane");
		Engine.Run(2);
		Assert.Equal(70, game.dspeed);
		Assert.InRange(Cow.position.y, 34, 41);
		Assert.Contains("plane(Clone)", Wears("VACA"));
		Assert.Equal(4, PlayerPrefs.GetInt("planeTotal"));
		Engine.Run(20);
		Assert.Equal(20, game.dspeed);
		// Button 1 is the fork: the surfboard is worn and the in-run forks count drops from 3 to
		// 2.
		Scene.Click("buttons_Run", "1");
		Assert.Contains("surfboard(Clone)", Wears("VACA"));
		Assert.Equal("2", Text("forksRunText"));
		// With each count set to 1, DecreasePU(0) is called directly. The three texts still read 1
		// afterwards, so index 0 does not lower these three.
		game.powerupsNR = new[] { 1, 1, 1 };
		game.DecreasePU(0);
		Assert.Equal(new[] { "1", "1", "1" }, new[] { "rageRunText", "cloudsRunText", "magnetRunText" }.Select(Text));
		// Button 2 puts horns on the cow and takes the surfboard away.
		Scene.Click("buttons_Run", "2");
		Assert.Contains("horns(Clone)", Wears("cowbase"));
		Assert.DoesNotContain("surfboard(Clone)", Wears("VACA"));
		Scene.Click("buttons_Run", "4");
		Scene.Click("buttons_Run", "3");
		Engine.Run(1);
		Assert.True(Cow.position.y > 25);
		// With their counts at 1, once buttons 2, 4 and 3 have each been used, none of the three
		// buttons shows.
		Assert.All(new[] { "button_RageRun", "button_CloudsRun", "button_MagnetRun" }, name => Assert.False(Shown(name)));
	}

	[Fact]
	public void A_run_ends_with_a_countdown_a_paid_continue_and_then_the_run_stats()
	{
		// This player starts with 1000 coins and 10 cakes and picks up one coin before crashing.
		GameManager game = Run(Veteran(1000, 10));
		Scene.Put("coin", 0, 5);
		Engine.Run(0.5f);
		Crash();
		Engine.Run(0.6f);
		Assert.True(Shown("Canvas_RestartMENU"));
		// A continue costs 2 cakes, so paying goes from 10 to 8, and the run is back to speed 20
		// within 12 s.
		Assert.Equal("2", Text("restartPrice"));
		Assert.Matches("0[0-3]:[0-9][0-9]", Text("timerTimeText"));
		Scene.Click("button_Restart");
		Assert.Equal(8, PlayerPrefs.GetInt("cakesTotal"));
		Engine.Run(12);
		Assert.Equal(20, game.dspeed);
		Assert.False(Shown("Canvas_RestartMENU"));
		// The second crash gets no click, so after 6 s the stats and main menus are up.
		Crash();
		Engine.Run(6);
		Assert.True(Shown("Canvas_Score_MENU") && Shown("Canvas_Main_MENU"));
		// The run's one coin is added to the saved 1000, giving 1001, and the run's score is saved
		// as the best.
		Assert.Equal("1", Text("scoreMCoins"));
		Assert.Equal(1001, PlayerPrefs.GetInt("applesTotal"));
		Assert.True(PlayerPrefs.GetInt("currentXp") > 0);
		Assert.Equal(Text("scoreMCurrentS"), PlayerPrefs.GetInt("bestScore").ToString());
		// Escape closes the stats menu.
		Press(KeyCode.Escape);
		Assert.False(Shown("Canvas_Score_MENU"));
	}

	[Fact]
	public void Presents_open_to_a_reward_then_the_next_a_free_continue_or_the_menu()
	{
		// Both presents placed ahead are collected, so after the crash the present menu opens with
		// a closed present.
		GameManager game = Run();
		Scene.Put("Present", 0, 5);
		Scene.Put("Present", 0, 10);
		Engine.Run(1);
		Crash();
		Engine.Run(6);
		Assert.True(Shown("Canvas_PresentMENU"));
		Assert.Equal(new[] { "closed" }, Wears("presentWon"));
		// The seed fixes the next draw, so this present opens to a free continue. Closing it
		// resumes the run at speed 20 within 3 s.
		UnityEngine.Random.InitState(8);
		Scene.Click("button_OpenPresent");
		Assert.Equal(new[] { "open", "free continue" }, Wears("presentWon"));
		Scene.Click("button_ClosePresent");
		Engine.Run(3);
		Assert.Equal(20, game.dspeed);
		Assert.False(Shown("presentWon"));
		Engine.Run(10);
		Crash();
		Engine.Run(6);
		// Seed 14 gives forks instead: 3 more, from 3 to 6. With no continue, closing leads to the
		// stats menu.
		UnityEngine.Random.InitState(14);
		Scene.Click("button_OpenPresent");
		Assert.Equal(new[] { "open", "forks" }, Wears("presentWon"));
		Assert.Equal(6, PlayerPrefs.GetInt("forkTotal"));
		Scene.Click("button_ClosePresent");
		Assert.True(Shown("Canvas_Score_MENU"));
		Assert.False(Shown("Canvas_PresentMENU"));
	}

	[Fact]
	public void Pause_stops_the_game_until_it_resumes()
	{
		// While paused, the score text does not change, W does not lift the cow, the pause menu
		// shows and the audio listener is paused. Unpausing reverses all of these.
		GameManager game = Run();
		Scene.Click("button_Pause", "true");
		string score = Text("currentRunScoreTx");
		Press(KeyCode.W);
		Engine.Run(2);
		Assert.Equal(score, Text("currentRunScoreTx"));
		Assert.Equal(0, Cow.position.y, 0.01);
		Assert.True(Shown("Canvas_PauseMenu") && AudioListener.pause);
		Scene.Click("button_Pause", "false");
		Engine.Run(1);
		Assert.NotEqual(score, Text("currentRunScoreTx"));
		Assert.False(Shown("Canvas_PauseMenu") || AudioListener.pause);
	}

	[Fact]
	public void Cows_are_browsed_by_buttons_and_swipes_unlocked_selected_and_worn_back_in_the_run()
	{
		// Customizing hides the running cow and shows the select model with cow 0 and hat 0.
		Veteran(20000);
		Scene.Click("button_CustomizeMenu");
		Engine.Run(0.5f);
		Assert.False(Shown("cowbase"));
		Assert.Equal(new[] { "cow0(Clone)", "Character1_Head", "hat0(Clone)" }, Wears("COWSELECT_3D"));
		Scene.Click("nextCow");
		Assert.Equal(("Alien Cow", "10000"), (Text("InfoName"), Text("Text_priceButton")));
		Scene.Click("unlockCurrent");
		// Unlocking Alien Cow for 10000 marks the second cow in cowState, selects it and leaves
		// 20000 − 10000 = 10000 coins.
		Assert.Equal(("1100", 1, 10000), (PlayerPrefs.GetString("cowState"), PlayerPrefs.GetInt("currentCow"), PlayerPrefs.GetInt("applesTotal")));
		// A rightward swipe browses on to Lala. A leftward swipe comes back to cow 1.
		Scene.Swipe(100, 0);
		Engine.Run(0.5f);
		Assert.Equal("Lala", Text("InfoName"));
		Scene.Swipe(-100, 0);
		Engine.Run(0.5f);
		Assert.Equal("cow1(Clone)", Wears("COWSELECT_3D")[0]);
		Scene.Click("button_Back");
		Engine.Run(0.5f);
		// Going back puts the selected cow 1 on the running cow.
		Assert.Equal(new[] { "VACA", "cow1(Clone)", "Character1_Head", "hat0(Clone)" }, Wears("cowbase"));
	}

	[Fact]
	public void Hats_are_browsed_in_their_row_unlocked_and_selected_before_going_back_to_cows()
	{
		Veteran(20000);
		Scene.Click("button_CustomizeMenu");
		Scene.Click("button_selectHats");
		Engine.Run(0.5f);
		Transform row = Find("HATSELECT_3D").transform;
		// The hat row holds 20 hats, one for each character of hatState.
		Assert.Equal(20, row.childCount);
		float x = row.position.x;
		Scene.Click("nextInHatList");
		Engine.Run(0.6f);
		// Each step along the row slides it 0.4 to the left.
		Assert.Equal(x - 0.4f, row.position.x, 0.01);
		Assert.Contains("hat1(Clone)", Wears("COWSELECT_3D"));
		Assert.Equal(("Blue Cap", "5000"), (Text("InfoName"), Text("Text_priceButton")));
		Scene.Click("unlockCurrent");
		// Blue Cap is hat 1 for 5000, leaving 15000. Tin Hat, hat 2, then takes the remaining
		// 15000, down to 0.
		Assert.Equal(("01000000000000000000", 1, 15000), (PlayerPrefs.GetString("hatState"), PlayerPrefs.GetInt("currentHat"), PlayerPrefs.GetInt("applesTotal")));
		Scene.Click("nextHat");
		Assert.Equal("Tin Hat", Text("InfoName"));
		Scene.Click("unlockCurrent");
		Assert.Equal(("01100000000000000000", 0), (PlayerPrefs.GetString("hatState"), PlayerPrefs.GetInt("applesTotal")));
		// Escape leaves the hat row and returns to the cow buttons.
		Press(KeyCode.Escape);
		Assert.True(Shown("panelCowButtons"));
		Assert.False(Shown("HATSELECT_3D"));
	}

	[Fact]
	public void Upgrades_double_their_price_fill_their_bar_and_lengthen_the_power()
	{
		// Upgrade 0 costs 1600 and its next price doubles to 3200. 10000 − 1600 = 8400 coins
		// remain, and its level in itemLevel goes from 1 to 2.
		GameManager game = Veteran(10000, 30);
		Scene.Click("button_ShoppingMenu");
		Assert.Equal("1600", Text("btnTextUp_1"));
		Scene.Click("buttonBuyUpgrade", "0");
		Assert.Equal(("3200", 8400, "2111111"), (Text("btnTextUp_1"), PlayerPrefs.GetInt("applesTotal"), PlayerPrefs.GetString("itemLevel")));
		Assert.Equal(0.29, Fill("counterUP_1"), 0.001);
		// The rage time grows from 8 by a sixth of 8.
		Assert.Equal(8 + 8 / 6.0, game.maxRageTime, 0.001);
		Scene.Click("buttonBuyUpgrade", "6");
		// Upgrade 6 is paid in cakes: 30 − 20 = 10 are left, and its next price doubles to 40.
		Assert.Equal(("40", 10), (Text("btnTextUp_7"), PlayerPrefs.GetInt("cakesTotal")));
	}

	[Fact]
	public void The_shop_sells_forks_and_planes_for_coins_and_packs_only_through_billing()
	{
		// One fork and one plane together take 2000 down to 150. A second fork then reports that
		// 200 coins are needed.
		Veteran(2000);
		Scene.Click("button_ShoppingGet");
		Scene.Click("button_BuyForks");
		Scene.Click("button_BuyPlanes");
		Assert.Equal(("4", "6", 150), (Text("forksTotal"), Text("planesTotal"), PlayerPrefs.GetInt("applesTotal")));
		Scene.Click("button_BuyForks");
		Assert.Equal("200  Coins", Text("needMoreWhat"));
		Scene.Click("button_ShoppingMenuCash");
		// Console output is captured to count the billing failure messages. Each of the two pack
		// buttons fails with no payment, so coins and playerUIOptions are unchanged.
		TextWriter console = Console.Out;
		StringWriter dialogs = new StringWriter();
		Console.SetOut(dialogs);
		Scene.Click("button_buyCoins", "1");
		Scene.Click("button_buyCake", "2");
		Console.SetOut(console);
		Assert.Equal(2, dialogs.ToString().Split("[Product Purchase Failed] 1 No payment was made.").Length - 1);
		Assert.Equal((150, "1100000"), (PlayerPrefs.GetInt("applesTotal"), PlayerPrefs.GetString("playerUIOptions")));
	}

	[Fact]
	public void Rewarded_ads_pay_once_each_and_come_back_after_a_run_with_an_interstitial()
	{
		Run();
		Crash();
		Engine.Run(6);
		Assert.True(Shown("button_RewardMS"));
		AdMobPlugin admob = Find("GameManager").GetComponent<AdMobPlugin>();
		// An interstitial does not come on every close, so the stats are closed up to 50 times
		// until one is shown.
		for (int i = 0; i < 50 && admob.interstitialsShown == 0; i++)
			Scene.Click("button_closeRunStats");
		Assert.Equal(1, admob.interstitialsShown);
		Scene.Click("button_ShoppingGet");
		Assert.True(Shown("earnCoins") && Shown("earnCake") && Shown("earnCoinsCake"));
		Scene.Click("button_earnCake");
		// The cake ad adds 4 to the 10 cakes, and the coin ad adds 1500 to the 200 coins.
		Assert.Equal(("4", 14), (Text("wonMCake"), PlayerPrefs.GetInt("cakesTotal")));
		Scene.Click("button_earnCoins");
		Assert.Equal(("1500", 1700), (Text("wonMCoins"), PlayerPrefs.GetInt("applesTotal")));
		Scene.Click("button_earnCoinsCake");
		// After each of the three has paid once, none of them shows.
		Scene.Click("button_ShoppingGet");
		Assert.False(Shown("earnCoins") || Shown("earnCake") || Shown("earnCoinsCake"));
	}

	[Fact]
	public void Status_shows_the_level_and_xp_and_wins_a_hat()
	{
		// With 300 xp the player is level 1 and the bar is 0.51 full. One won hat can be claimed.
		Veteran(0, 10, ("currentXp", 300), ("hatsWon", 1));
		Scene.Click("button_Status");
		Assert.Equal(("1", 0.51f), (Text("statsLevelText"), Fill("counterToLevelUp")));
		Assert.True(Shown("buttonGetHat"));
		Scene.Click("button_WinHat");
		Engine.Run(0.5f);
		string hats = PlayerPrefs.GetString("hatState");
		// Claiming unlocks exactly one hat, clears hatsWon and shows that hat on the select model.
		Assert.Single(hats, '1');
		Assert.Equal(0, PlayerPrefs.GetInt("hatsWon"));
		Assert.True(Shown("HATSELECT_3D"));
		Assert.Contains("hat" + hats.IndexOf('1') + "(Clone)", Wears("COWSELECT_3D"));
	}

	[Fact]
	public void Mute_toggles_the_music_and_its_sprite_and_is_kept()
	{
		// Mute stops the music, pauses the listener and switches the sprite. All three survive a
		// relaunch, and a second click undoes them.
		string prefs = NewPrefs();
		Launch(prefs);
		Scene.Click("button_Mute");
		AudioSource music = Find("GameManager").GetComponent<AudioSource>();
		Assert.Equal(("mute_on", false, true), (Find("MUTE_button").GetComponent<Image>().sprite.name, music.isPlaying, AudioListener.pause));
		Launch(prefs);
		music = Find("GameManager").GetComponent<AudioSource>();
		Assert.Equal(("mute_on", false, true), (Find("MUTE_button").GetComponent<Image>().sprite.name, music.isPlaying, AudioListener.pause));
		Scene.Click("button_Mute");
		Assert.Equal(("mute_off", true, false), (Find("MUTE_button").GetComponent<Image>().sprite.name, music.isPlaying, AudioListener.pause));
	}

	[Fact]
	public void Escape_backs_out_of_each_menu_then_asks_to_exit_and_quits()
	{
		Launch();
		Scene.Click("button_CustomizeMenu");
		Scene.Click("button_selectHats");
		// Escape leaves hats for the cow buttons, then the customize menu for the main menu.
		Press(KeyCode.Escape);
		Assert.True(Shown("panelCowButtons") && !Shown("HATSELECT_3D"));
		Press(KeyCode.Escape);
		Assert.True(Shown("Canvas_Main_MENU") && !Shown("COWSELECT_3D"));
		// Escape also closes the upgrades, status and not-enough-cash menus. At the main menu it
		// asks to exit, and Exit sets Engine.quit.
		foreach (string menu in new[] { "button_ShoppingMenu", "button_Status", "button_BuyPlanes" })
		{
			Scene.Click(menu);
			Press(KeyCode.Escape);
			Assert.All(new[] { "Canvas_Upgrades", "Canvas_Status_MENU", "Canvas_NotEnoughCash" }, name => Assert.False(Shown(name)));
		}
		Press(KeyCode.Escape);
		Assert.True(Shown("Canvas_CloseAsk"));
		Scene.Click("button_Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void The_camera_follows_the_cow_in_the_run_and_stops_in_the_menu()
	{
		Run();
		Transform camera = Find("Main Camera").transform;
		// The camera follows the cow into lane -5 and rises more than 2 with a jump.
		Press(KeyCode.A);
		Engine.Run(1);
		Assert.InRange(camera.position.x, -5.1f, -4.9f);
		float y = camera.position.y;
		Press(KeyCode.W);
		Engine.Run(0.3f);
		Assert.True(camera.position.y > y + 2);
		Engine.Run(2);
		Crash();
		Engine.Run(6);
		// After the run ends, the camera stays still and the cow is back on the ground.
		y = camera.position.y;
		Engine.Run(2);
		Assert.Equal(y, camera.position.y);
		Assert.Equal(0, Cow.position.y, 0.01);
	}

	[Fact]
	public void A_truck_drives_toward_the_cow_and_starts_its_sound_once()
	{
		Run();
		// The truck is placed on a track piece, so its distance is measured from that piece. It
		// closes 10 units a second on its own.
		GameObject truck = Scene.Put("truck", 1, 90);
		Transform piece = truck.transform.parent;
		float gap = truck.transform.position.z - piece.position.z;
		Engine.Run(1);
		Assert.Equal(gap - 10, truck.transform.position.z - piece.position.z, 0.5);
		// The truck sound is added only after about 3 s, and only once.
		Assert.DoesNotContain("truckSound(Clone)", Wears("truck(Clone)"));
		Engine.Run(2);
		Assert.Single(Wears("truck(Clone)"), "truckSound(Clone)");
		Engine.Run(0.5f);
		Assert.Single(Wears("truck(Clone)"), "truckSound(Clone)");
	}

	[Fact]
	public void The_power_time_bar_counts_the_power_down_and_hides()
	{
		Launch();
		// Clicking with 2 shows the power bar, which is half full after 10 s. With 1, the bar is
		// again half after 4 s, and 0 hides the canvas.
		Scene.Click("countPowerRemaining", "2");
		Assert.True(Shown("Canvas_Power"));
		Engine.Run(10);
		Assert.Equal(0.5, Fill("powerBar"), 0.01);
		Scene.Click("countPowerRemaining", "1");
		Engine.Run(4);
		Assert.Equal(0.5, Fill("powerBar"), 0.01);
		Scene.Click("countPowerRemaining", "0");
		Assert.False(Shown("Canvas_Power"));
	}
}
