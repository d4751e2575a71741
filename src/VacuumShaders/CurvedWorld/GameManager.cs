/*
 * Runs an endless runner over a bending world: Awake loads saved progress from PlayerPrefs and
 * builds the cow and hat catalogs. Start then finds every UI panel by name, and only after that
 * hides them, because GameObject.Find skips inactive objects. A run starts from the menu, waits
 * waitForCamera seconds, then FixedUpdate raises speed by gears, fills the record bar and drives
 * random bends through BendControl. DestroyChunk keeps the track going by placing each new chunk
 * one chunkSize past lastChunk. At run end a timed continue dialog leads to presents or to
 * openMainMENU, which banks coins and XP. Shop, upgrades, rewarded ads and Android purchases
 * change the static applesTotal and cakesTotal, so static billing callbacks can update the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using UnityStandardAssets.Cameras;
using System.Linq;
using System.Collections.Generic;

namespace VacuumShaders.CurvedWorld
{
	[AddComponentMenu("VacuumShaders/Curved World/Example Scenes Scripts/Game Manager")]
	public class GameManager: MonoBehaviour
	{
		//------------------------------
		//CONSTS
		//------------------------------
		public static float chunkSize = 200;
		/// <summary>
		/// Points along negative Z. DestroyChunk appends new chunks at increasing Z, so this is the
		/// opposite direction.
		/// </summary>
		public static Vector3 moveVector = new Vector3(0, 0, -1);

		/// <summary>
		/// Seconds that StartRunning hands to CameraActivationIn before the run's speed is set to
		/// 20.
		/// </summary>
		public float waitForCamera = 5;

		//---------------------------------SWEEPING
		private const float axAngleRange = 45;
		/// <summary>
		/// isMouseSweeping measures a swipe's angle against axisX. Swipes within axAngleRange of +X
		/// select the previous item, and swipes within it of -X select the next.
		/// </summary>
		private Vector2 axisX = new Vector2(1.0f, 0.0f);
		private Vector2 axisY = new Vector2(0.0f, 1.0f);

		/// <summary>
		/// Minimum swipe length, in the screen pixels that Input.mousePosition uses. Shorter drags
		/// are ignored as taps.
		/// </summary>
		private const float mMinSwipeDist = 10.0f;
		private const float mMinVelocity = 0.5f;

		/// <summary>
		/// Set in Update when the mouse goes down in a selector, and read 0.3 seconds later by
		/// isMouseSweeping.
		/// </summary>
		private Vector2 mStartPosition;
		private float mSwipeStartTime;

		//---------------------------------------------

		private AdMobPlugin admob;

		//----------------------------------------------------------------

		
		const string AD_UNIT_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
		const string INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

		//-----------------------in appProducts
		//----in app Products
		const string APPLES_01 = "pack_apples_01";
		/// <summary>
		/// Each pack SKU is registered with the purchase manager in init and consumed after
		/// purchase. OnProcessingConsumeProduct maps each SKU to a fixed coin or cake credit.
		/// </summary>
		const string APPLES_02 = "pack_apples_02";
		const string APPLES_03 = "pack_apples_03";
		const string APPLES_04 = "pack_apples_04";

		const string CAKE_01 = "pack_cake_01";
		const string CAKE_02 = "pack_cake_02";
		const string CAKE_03 = "pack_cake_03";
		const string CAKE_04 = "pack_cake_04";

		/// <summary>
		/// The only SKU that is not consumed. Buying it sets playerUIOptions[6] and grants 10000
		/// apples and 15 cakes. UpdateStoreData reapplies the flag when the inventory still lists
		/// it.
		/// </summary>
		const string NO_COMERCIALS_00 = "no_ads00_anymore";

		//-----------------------endinappProducts

		static bool _isInited = false;
		/// <summary>
		/// Guards init so products and event handlers are registered once while this static field
		/// stays true.
		/// </summary>
		static bool ListnersAdded = false;

		/// <summary>
		/// Awake sets both get and Instance to the same component. If several GameManagers wake,
		/// the last one wins.
		/// </summary>
		public static GameManager get;
		public static GameManager Instance;

		public int m_Test;

		/// <summary>
		/// Holds the global X and Y bend sizes. MakeMeBend moves them toward random targets, and
		/// StartRunning and StartRunningNOW reset Y to -3.
		/// </summary>
		public CurvedWorld_GlobalController BendControl;

		//-------------------------------------------

		public float maxSurfTime;
		/// <summary>
		/// These limits are recomputed in initUgradePrices from the base values below and
		/// itemLevel. Rage uses itemLevel[0], surf [1], plane [2], clouds [3], score boost [4] and
		/// presents [5].
		/// </summary>
		public float maxRageTime;
		public float maxXBoostTime;
		public float maxOnPlaneTime;
		public float maxPresentChance;
		public int maxClouds;

		/// <summary>
		/// Each base value is the limit at upgrade level 1. Every further level adds one sixth of
		/// the base. For surf at level 7: 20 + 20/6 * 6 = 40 seconds.
		/// </summary>
		float baseSurfTime = 20;
		float baseRageTime = 8;
		float baseXBoostTime = 15;
		float baseOnPlaneTime = 15;
		float basePresentChance = 0.04f;
		int baseClouds = 20;

		//------------------------------
		public static GameObject lastChunk;

		//------------------------------
		int myLevel = 1;

		/// <summary>
		/// The per-tick score multiplier. changeScoreMult doubles it, changeScorePlane quadruples
		/// it, and both fall back to boostScore.
		/// </summary>
		private int currentBoostScore = 1;//dependeaza atunci cand e rage
		private int boostScore = 1;//de unde porneste

		/// <summary>
		/// socringAdd keeps adding score only while this is true, so startAddScore has to be called
		/// after it turns true.
		/// </summary>
		public bool cowIsRunning = false;
		/// <summary>
		/// The level-up threshold is targetXPScore * myLevel / 3 in integer math. That gives 600 XP
		/// at level 1 and 1200 at level 2, and the XP must exceed it.
		/// </summary>
		private int targetXPScore = 1800;

		//------------------------------
		GameObject cameraMAIN;

		//panel de restart
		GameObject panelCanvas_RestartMENU;
		//panel main menu
		GameObject panelMainMENU;
		GameObject panelScoreMENU;
		//panel present deschis DB
		GameObject panelPresentMENU;
		//panel plane
		GameObject panelPowerRemaining;
		//panel upgrades
		GameObject panelUpgrades;
		//panel shop
		GameObject panelShop;
		//panel getCash
		GameObject panelGetCash;
		//level upgrade DB
		GameObject panelLevel;

		//panel missions
		GameObject panelMission;

		//aducere apples etc din reclame
		GameObject buttonEarnCoins;
		GameObject buttonEarnCake;
		/// <summary>
		/// Static so the static reward and purchase paths can share the earn buttons. updateAds
		/// shows each one only while its reward flag in playerUIOptions is false.
		/// </summary>
		static GameObject buttonEarnCoinsCake;

		//timer
		Text ptimerTimeGO;

		//player deal
		GameObject modelCowbase;
		GameObject modelPresent;
		GameObject modelCowSELECT;
		GameObject modelHatSELECT;
		GameObject panelCowSel_B;
		GameObject panelCowSel_F;
		GameObject panelHatSel;
		GameObject panelMoneysB;
		GameObject panelNotEnough;
		GameObject panelPauseMenu;
		GameObject buttonLvUpGetHat;

		GameObject imagePriceButton;

		GameObject panelExit;

		//-----------------------------textsDB
		static Text textTotalCoins;
		/// <summary>
		/// These texts are static so that the static updateMoneysDisplay and ShowWon can refresh
		/// balances from ad and billing callbacks. They are null until Start assigns them.
		/// </summary>
		static Text textTotalCake;
		static Text textTotalCoinsB;
		static Text textTotalCakeB;
		static Text textWonCoins;
		static Text textWonCake;

		Text textInfoBonus;
		Text textInfoUnlock;
		Text textInfoName;
		Text textPriceButton;
		//texts

		//---------------------------------
		Image counterToRecord;

		//buttons
		GameObject buttonPlane;
		/// <summary>
		/// ShowWon hides either image when that currency's amount is zero.
		/// </summary>
		static GameObject ImWonCake;
		static GameObject ImWonCoins;

		GameObject buttonForkRun;
		GameObject buttonRageRun;
		GameObject buttonCloudsRun;
		GameObject buttonMagnetRun;

		/// <summary>
		/// FixedUpdate shows both reward buttons only while a rewarded video is ready and
		/// videoAdCooled is true.
		/// </summary>
		static GameObject buttonRewardMM;
		static GameObject buttonRewardMS;

		GameObject panelCowButtons;
		GameObject panelHatButtons;
		GameObject panelCowBottom;

		//---------------------------

		//The panel that comes when you win some test
		static GameObject panelWonStuff;

		static GameObject panelTutorialF;
		//----------------
		GameObject panelRunningNow;

		//




		Text textRunCoins;
		Text textRunScore;
		Text textRunScoreMult;

		//

		//-------------------mened
		static bool videoAdCooled = false;
		/// <summary>
		/// Along with videoAdCooled above, these are static and outlive a scene reload, so Awake
		/// resets them. videoAdCooled turns true in openMainMENU and false after RewardCoinsCake.
		/// </summary>
		static bool startAdCooldown = false;

		//------------------------var controll genereza bloc noi -(-200 x)------------
		//------------DB
		public myItem[] myHats = new myItem[20];
		/// <summary>
		/// Filled by initCowsAndStuff. An index here matches the same position in cowState and
		/// hatState, and in their saved strings.
		/// </summary>
		public myItem[] myCows = new myItem[4];
		/// <summary>
		/// Set by FirstRun. It shows the first tutorial panel on the next run start and is cleared
		/// 8 seconds later.
		/// </summary>
		bool firstTutorialNeed = false;


		//has ad
		bool adRunned = false;

		//m menit
		public int inMenu = 0;
		//m menit
		bool inMenuHats = false;
		/// <summary>
		/// inMenuCows and inMenuHats decide which list a swipe moves through. inMenuStats makes
		/// button_CloseShop return to the run stats screen (98) instead of the main menu.
		/// </summary>
		bool inMenuCows = false;
		bool inMenuStats = false;
		bool inNotEnough = false;

		//tema
		int fbOption = 0;

		public enum MissionTypes
		{
			Rolling_m,
			Jumping_m,
			getApples_m,
			getPrize_m,
			getRage_m,
			getSurf_m,
			destroyRage_m,
			bigJump_m,
			megaJump_m,
			lateralCrash_m,
			kickChick_m
		}

		/// <summary>
		/// Stored on each myItem as Bonus, with Bonus_Percent as its size.
		/// </summary>
		public enum bonusType
		{
			none,
			random,
			presents,
			chickens,
			stumble,
			coins,
			freeContinue,
			rage,
			surf,
			plane,
			score,
			doubleCoins
		}


		//------------var
		bool cowSaved = false;

		/// <summary>
		/// When true at the end of the continue timer, closeRunEndDialogIn leaves the run going
		/// instead of ending it. button_Restart and setCowSaving set it, and the coroutine clears
		/// it.
		/// </summary>
		bool cowSaving = false;//daca da apasa la exit in "if cowSaved = false" se stop ce deal
		/// <summary>
		/// Chooses whether unlockCurrent buys a hat or a cow. changeHatInMenu_Info sets it to true
		/// and changeCowInMenu_Info sets it to false.
		/// </summary>
		bool selectorHat = false;
		//--------speed

		float m_miliseconds;
		float m_seconds;
		float m_totalmiliseconds;
		/// <summary>
		/// Seconds the continue dialog stays open. showRunEndDialogIn closes it after timerTime +
		/// 0.5 seconds, and Update counts the display down from it.
		/// </summary>
		float timerTime = 4;
		public bool startTimer = false;
		/// <summary>
		/// Presents picked up during a run. addPresent increments it, and each showPresentDialog
		/// consumes one before returning to the menu.
		/// </summary>
		public int nrPresentsIGot = 0;
		int presentCode = 0;
		/// <summary>
		/// Set by present result 9. button_ClosePresent then continues the run without charging
		/// cakes.
		/// </summary>
		bool freeRestart = false;
		//---------------------------
		public AudioClip[] currentAudioClip;
		/// <summary>
		/// Plays clip 0 at volume 0.35 in menus and clip 1 at volume 0.9 during runs, when music is
		/// enabled in playerUIOptions[1].
		/// </summary>
		AudioSource audioSoundtrack;

		//-------circa
		List<Material> listMaterials;
		//---------------

		//game speed
		float waitForBend = 5;

		/// <summary>
		/// The speed this class sets: 0 in menus, 20 at run start, plus 5 per gear, and 70 during a
		/// plane boost.
		/// </summary>
		public float dspeed = 0;
		/// <summary>
		/// Random bend targets for X and Y. MakeTheBend picks them and MakeMeBend moves the shader
		/// globals toward them.
		/// </summary>
		float myX = 0;
		float myY = 0;

		/// <summary>
		/// The run's base speed. It rises by 5 per gear, and setPlaneSpeed(false) and
		/// StartRunningNOW restore dspeed to it.
		/// </summary>
		private float currentSpeed = 0;

		/// <summary>
		/// Tick thresholds for speed gears, compared with currentSpeedCharge. gearSpeed starts at
		/// 1, so the first threshold checked is 600 (about 120 seconds of 0.2-second ticks). The
		/// last gear gives 20 + 5 * 5 = 45.
		/// </summary>
		int[] speedScoreDepinde = {300, 600, 1000, 1400, 3000, 5000};
		int gearSpeed = 1;

		/// <summary>
		/// While stopTheBend is false, FixedUpdate either starts a MakeTheBend wait (doTheBend
		/// true) or steps the bend (doTheBend false).
		/// </summary>
		bool doTheBend = true;//daca exista bend-ul sau nu
		public bool stopTheBend = true;//daca e in game TRUE totdeauna

		//chunks
		public GameObject[] myCowsPrefabs;
		/// <summary>
		/// InstantiateChunk picks an index from 1 to Length - 1, because the integer Random.Range
		/// excludes its max. Element 0 is never chosen by it.
		/// </summary>
		public GameObject[] bucati_deal;

		/// <summary>
		/// StartGame places element 0 at z = 0 and element 1 at z = chunkSize, and makes the second
		/// one lastChunk.
		/// </summary>
		public GameObject[] start_deal;

		int id;

		//-----score 
		public int runScore = 0;
		/// <summary>
		/// Pending hat rewards. LevelUp adds one, and button_WinHat spends one when it grants a
		/// hat.
		/// </summary>
		int hatsWon = 0;
		/// <summary>
		/// Run score, which openMainMENU compares to bestScore and then zeroes.
		/// </summary>
		int currentScore;
		/// <summary>
		/// Counts score ticks. It selects the speed gear and is added to xpScore when the run ends.
		/// </summary>
		int currentSpeedCharge;
		int currentApples;
		int bestScore;
		//---upgrades
		int xpScore;
		/// <summary>
		/// Saved counts of forks and planes. They are spent by CanSurf, DecreasePU and
		/// setPlaneSpeed, and gained in the shop and from presents.
		/// </summary>
		int forksTotal;
		int planesTotal;
		int sBoardsNumber;
		int sPlanesNumber;
		/// <summary>
		/// Equipped cow and hat. A currentHat of -1 means no hat, and Start skips putting one on.
		/// </summary>
		public int currentCow = 0;
		public int currentHat = -1;
		/// <summary>
		/// Parsed from the saved strings in loadSettings. Each element is one character of the
		/// string.
		/// </summary>
		public bool[] cowState;
		public bool[] hatState;
		public int[] itemLevel;

		/// <summary>
		/// Fallback string forms of the state arrays: one '0'/'1' per cow and hat, and one digit
		/// per upgrade level.
		/// </summary>
		public string cowState_s = "100000";
		public string hatState_s = "00000000000000000000";
		public string itemLevel_s = "1111111";

		/// <summary>
		/// Static so static reward and billing code can change balances. loadSettings overwrites
		/// these starting values with the saved ones.
		/// </summary>
		static int applesTotal = 800;
		static int cakesTotal = 50;

		/// <summary>
		/// Per-run counts of rage, cloud and magnet power-ups, in that order. DecreasePU shows
		/// their buttons, presents add to them, and closeRunEndDialogIn zeroes them.
		/// </summary>
		public int[] powerupsNR = new int[3];

		/// <summary>
		/// Saved as 1 once FirstRun has happened, so the first-run setup is not repeated even if
		/// playerUIOptions[0] reads false.
		/// </summary>
		bool doubleCheckFR = false;

		/// <summary>
		/// Base upgrade prices, set in Start. The first six are in apples and the seventh is in
		/// cakes. Each price doubles per level.
		/// </summary>
		int[] upgadePrices;
		int selectedCow;
		int selectedHat;

		//--------------------
		static string playerUIOptions_s = "0000000";//mute music*rewarded control*na*na
		/// <summary>
		/// Index 0 marks the first run as done and index 1 is music on. Indices 3, 4 and 5 mark the
		/// coin, cake and combined reward ads as claimed this level, and index 6 is ads removed.
		/// </summary>
		public static bool[] playerUIOptions = new bool[7];
		//------------------



		void Awake()
		{
			// Static flags keep their values across scene loads, so they are cleared here.
			videoAdCooled = false;
			startAdCooldown = false;

			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
			Screen.fullScreen = false;
			inMenu = 0;
			inMenuHats = false;
			inMenuCows = false;
			inMenuStats = false;
			inNotEnough = false;

			// Runs before the catalogs exist and before get is set. cowState, hatState, itemLevel
			// and playerUIOptions must already hold as many elements as the saved strings have
			// characters.
			loadSettings();




			get = this;
			Instance = this;

			id = 0;

			initCowsAndStuff();
		}

		/// <summary>
		/// Writes one character per element. For example {true, false, true} becomes "101", and an
		/// empty array becomes an empty string.
		/// </summary>
		static string saveFromCodeBool(bool[] bArr)
		{
			string saveTemp = string.Empty;

			for (int i = 0; i < bArr.Length; i++)
			{
				if (bArr[i])
				{
					saveTemp += '1';
				}
				else
				{
					saveTemp += '0';
				}
			}
			return saveTemp;
		}

		/// <summary>
		/// Concatenates each value's decimal digits with no separator, so {1, 3, 2} becomes "132".
		/// loadSettings reads it back one character per level, which works because levels stay at
		/// single digits.
		/// </summary>
		string saveFromCodeInt(int[] iArr)
		{
			string saveTemp = string.Empty;

			for (int i = 0; i < iArr.Length; i++)
			{
				saveTemp += iArr[i];
			}
			return saveTemp;
		}


		/// <summary>
		/// Writes every progress field to PlayerPrefs, turning the arrays into their string forms
		/// first.
		/// </summary>
		public void saveSettings()
		{
			cowState_s = saveFromCodeBool(cowState);
			hatState_s = saveFromCodeBool(hatState);
			playerUIOptions_s = saveFromCodeBool(playerUIOptions);
			itemLevel_s = saveFromCodeInt(itemLevel);

			PlayerPrefs.SetInt("currentLevel", myLevel);
			PlayerPrefs.SetInt("hatsWon", hatsWon); //save the hats won
			PlayerPrefs.SetInt("currentXp", xpScore);
			PlayerPrefs.SetInt("bestScore", bestScore);
			PlayerPrefs.SetInt("applesTotal", applesTotal);
			PlayerPrefs.SetInt("cakesTotal", cakesTotal);
			PlayerPrefs.SetInt("forkTotal", forksTotal);
			PlayerPrefs.SetInt("planeTotal", planesTotal);
			PlayerPrefs.SetInt("sBoardsNumber", sBoardsNumber);
			PlayerPrefs.SetInt("sPlanesNumber", sPlanesNumber);

			PlayerPrefs.SetInt("currentCow", currentCow);
			PlayerPrefs.SetInt("currentHat", currentHat);

			PlayerPrefs.SetString("cowState", cowState_s);
			PlayerPrefs.SetString("hatState", hatState_s);
			PlayerPrefs.SetString("playerUIOptions", playerUIOptions_s);
			PlayerPrefs.SetString("itemLevel", itemLevel_s);

			// The first-run marker is only ever set, never cleared, here.
			if (doubleCheckFR)
				PlayerPrefs.SetInt("doubleCheckFR", 1);
		}

		//prices



		public void loadSettings()
		{
			// On a fresh install, GetInt returns 0 and GetString returns an empty string. The
			// parse loops then do nothing, playerUIOptions[0] stays false, and FirstRun is called.
			doubleCheckFR = (PlayerPrefs.GetInt("doubleCheckFR") == 1);
			myLevel = PlayerPrefs.GetInt("currentLevel");
			hatsWon = PlayerPrefs.GetInt("hatsWon");
			xpScore = PlayerPrefs.GetInt("currentXp");
			bestScore = PlayerPrefs.GetInt("bestScore");
			applesTotal = PlayerPrefs.GetInt("applesTotal"); 
			cakesTotal = PlayerPrefs.GetInt("cakesTotal"); 
			planesTotal = PlayerPrefs.GetInt("planeTotal");
			forksTotal = PlayerPrefs.GetInt("forkTotal");
			sBoardsNumber = PlayerPrefs.GetInt("sBoardsNumber");
			sPlanesNumber = PlayerPrefs.GetInt("sPlanesNumber");

			currentCow = PlayerPrefs.GetInt("currentCow");
			selectedCow = currentCow;
			currentHat = PlayerPrefs.GetInt("currentHat");
			selectedHat = currentHat;

			cowState_s = PlayerPrefs.GetString("cowState");
			hatState_s = PlayerPrefs.GetString("hatState");


			playerUIOptions_s = PlayerPrefs.GetString("playerUIOptions");
			itemLevel_s = PlayerPrefs.GetString("itemLevel");

			// Reads as many flags as the string has characters, so a shorter saved string leaves
			// the rest of the array unchanged.
			for (int i = 0; i < cowState_s.Length; i++)
			{
				if (cowState_s[i] == '1')
				{
					cowState[i] = true;
				}
				else
				{
					cowState[i] = false;
				}
			}

			for (int i = 0; i < hatState_s.Length; i++)
			{
				if (hatState_s[i] == '1')
				{
					hatState[i] = true;
				}
				else
				{
					hatState[i] = false;
				}
			}

			for (int i = 0; i < playerUIOptions_s.Length; i++)
			{
				if (playerUIOptions_s[i] == '1')
				{
					playerUIOptions[i] = true;
				}
				else
				{
					playerUIOptions[i] = false;
				}
			}

			for (int i = 0; i < itemLevel_s.Length; i++)
			{
				// Subtracting the code of '0' (48) turns a digit character into its number, so '3'
				// becomes 3.
				itemLevel[i] = (itemLevel_s[i] - 48);
			}

			// Both markers must be unset for the starting balances to be applied.
			if (playerUIOptions[0] == false && doubleCheckFR == false)
			{
				FirstRun();
			}
		}

		//unlockhats cows
		public void unlockCurrent()
		{
			// Routes the shared unlock button to whichever selector set selectorHat last.
			if (selectorHat)
			{
				unlockHat();
			}
			else
			{
				unlockCow();
			}
		}

		/// <summary>
		/// An owned cow is just selected. Otherwise it is bought with apples when its Currency is 1
		/// and the balance covers the price. For example, 20000 apples buys the 16000 cow and
		/// leaves 4000. The purchase is saved at once.
		/// </summary>
		public void unlockCow()
		{
			if (cowState[selectedCow] == true)
			{
				SelectCow();
			}
			else
			{
				//get money
				if (applesTotal >= myCows[selectedCow].Price && myCows[selectedCow].Currency == 1)
				{
					applesTotal -= myCows[selectedCow].Price;
					updateMoneysDisplay();
					textTotalCoins.text = "" + applesTotal;
					cowState[selectedCow] = true;
					cowState_s = saveFromCodeBool(cowState);
					PlayerPrefs.SetString("cowState", cowState_s);
					PlayerPrefs.SetInt("applesTotal", applesTotal);

					textInfoUnlock.text = string.Empty;
					textPriceButton.text = "Select";
					imagePriceButton.SetActive(false);
					SelectCow();
				}
				else
				{
					// Shows the shortfall. A 10000 price against 3000 apples reports 7000 coins
					// needed.
					openNotEnoughPanel(0, myCows[selectedCow].Price - applesTotal);
				}
			}
		}

		//unlockhats cows
		public void SelectCow()
		{
			// Only records and saves the choice. SelectCowRefresh applies it to the in-game model.
			currentCow = selectedCow;
			PlayerPrefs.SetInt("currentCow", currentCow);
		}

		/// <summary>
		/// Re-applies the hat as well, after the cow model has been changed.
		/// </summary>
		public void SelectCowRefresh()
		{
			modelCowbase.GetComponent<Player>().changeCow(currentCow);
			SelectHatRefresh();
		}

		/// <summary>
		/// Currency 1 pays in apples and 2 pays in cakes. Both branches deduct, mark the hat owned,
		/// save the new state and balance, then equip the hat.
		/// </summary>
		public void unlockHat()
		{
			if (hatState[selectedHat] == true)
			{
				SelectHat();
			}
			else if (myHats[selectedHat].Currency == 1)
			{	//get money
				if (applesTotal >= myHats[selectedHat].Price)
				{
					applesTotal -= myHats[selectedHat].Price;
					updateMoneysDisplay();
					textTotalCoins.text = "" + applesTotal;
					hatState[selectedHat] = true;
					hatState_s = saveFromCodeBool(hatState);
					PlayerPrefs.SetString("hatState", hatState_s);
					PlayerPrefs.SetInt("applesTotal", applesTotal);

					textInfoUnlock.text = string.Empty;
					textPriceButton.text = "Select";
					imagePriceButton.SetActive(false);
					SelectHat();
				}
				else
				{
					openNotEnoughPanel(0, myHats[selectedHat].Price - applesTotal);
				}
			}
			else if (myHats[selectedHat].Currency == 2)
			{	//get money
				if (cakesTotal >= myHats[selectedHat].Price)
				{
					cakesTotal -= myHats[selectedHat].Price;
					updateMoneysDisplay();
					textTotalCake.text = "" + cakesTotal;
					hatState[selectedHat] = true;
					hatState_s = saveFromCodeBool(hatState);
					PlayerPrefs.SetString("hatState", hatState_s);
					PlayerPrefs.SetInt("cakesTotal", cakesTotal);

					textInfoUnlock.text = string.Empty;
					textPriceButton.text = "Select";
					imagePriceButton.SetActive(false);
					SelectHat();
				}
				else
				{
					openNotEnoughPanel(1, myHats[selectedHat].Price - cakesTotal);
				}
			}
		}

		//unlockhats cows
		public void SelectHat()
		{
			currentHat = selectedHat;
			PlayerPrefs.SetInt("currentHat", currentHat);
		}

		public void SelectHatRefresh()
		{
			modelCowbase.GetComponent<Player>().putAHatOn(currentHat);
		}

		/// <summary>
		/// After browsing, puts the preview back onto the equipped hat when the selection had moved
		/// away from it.
		/// </summary>
		public void SelectHatRefresh_inMenu()
		{
			if (selectedHat != currentHat)
			{
				selectedHat = currentHat;
				modelCowSELECT.GetComponent<CowSelector>().putAHatOn(currentHat);
			}
		}

		/// <summary>
		/// Owned hats show "Select" with no price icon. Unowned ones show their price and the icon.
		/// selectorHat is set so the unlock button buys hats.
		/// </summary>
		public void changeHatInMenu_Info()
		{
			if (hatState[selectedHat])
			{
				textInfoUnlock.text = string.Empty;
				textPriceButton.text = "Select";
				imagePriceButton.SetActive(false);
			}
			else
			{
				textInfoUnlock.text = "Unlock Now";
				textPriceButton.text = "" + myHats[selectedHat].Price;
				imagePriceButton.SetActive(true);
			}
			textInfoName.text = myHats[selectedHat].Name;
			textInfoBonus.text = myHats[selectedHat].Description;
			selectorHat = true;
		}

		void changeHatInMenu()
		{
			modelCowSELECT.GetComponent<CowSelector>().putAHatOn(selectedHat);
			changeHatInMenu_Info();
		}

		/// <summary>
		/// Resets the browse position to the equipped cow before redrawing the preview.
		/// </summary>
		public void SelectCowRefresh_inMenu()
		{
			if (selectedCow != currentCow)
			{
				selectedCow = currentCow;
			}
			changeCowInMenu();
		}

		public void changeCowInMenu_Info()
		{
			if (cowState[selectedCow])
			{
				textInfoUnlock.text = string.Empty;
				textPriceButton.text = "Select";
				imagePriceButton.SetActive(false);
			}
			else if (selectedCow == 1)
			{
				// Cow 1 shows its price without the price icon. Other unowned cows show the icon.
				textInfoUnlock.text = "Unlock Now";
				textPriceButton.text = myCows[selectedCow].Price.ToString();

				imagePriceButton.SetActive(false);
			}
			else
			{
				textInfoUnlock.text = "Unlock Now";
				textPriceButton.text = myCows[selectedCow].Price.ToString();

				imagePriceButton.SetActive(true);
			}
			textInfoName.text = myCows[selectedCow].Name;
			textInfoBonus.text = myCows[selectedCow].Description;
			selectorHat = false;
		}

		/// <summary>
		/// Keeps the equipped hat on whichever cow is being previewed.
		/// </summary>
		void changeCowInMenu()
		{
			modelCowSELECT.GetComponent<CowSelector>().changeCow(selectedCow);
			modelCowSELECT.GetComponent<CowSelector>().putAHatOn(currentHat);
			changeCowInMenu_Info();
		}

		//unlockhats cows
		//unlockhats cows
		public void nextCow()
		{
			// Stops at the ends of the list instead of wrapping around.
			if (selectedCow < myCows.Length - 1)
			{ 
				selectedCow++;
				changeCowInMenu();
			}
		}

		//unlockhats cows
		public void nextHat()
		{
			if (selectedHat < myHats.Length - 1)
			{
				selectedHat ++;
				changeHatInMenu();
			}
		}

		//unlockhats cows
		public void previousCow()
		{
			if (selectedCow > 0)
			{
				selectedCow--;
				changeCowInMenu();
			}
		}

		//unlockhats cows
		public void previoustHat()
		{
			if (selectedHat > 0)
			{
				selectedHat--;
				changeHatInMenu();
			}
		}


		/// <summary>
		/// Moves the 3D hat strip and the hat on the previewed cow together, so selectedHat stays
		/// in step with the strip.
		/// </summary>
		public void nextInHatList()
		{
			if (selectedHat < myHats.Length -1)
			{
				modelHatSELECT.GetComponent<HatSelector>().nextInHatList();
				selectedHat ++;
				modelCowSELECT.GetComponent<CowSelector>().putAHatOnQuick(selectedHat);
				changeHatInMenu_Info();
			}
		}

		public void previousInHatList()
		{
			if (selectedHat > 0)
			{
				modelHatSELECT.GetComponent<HatSelector>().previousInHatList();
				selectedHat --;
				modelCowSELECT.GetComponent<CowSelector>().putAHatOnQuick(selectedHat);
				changeHatInMenu_Info();
			}
		}

		//unlockhats cows

		//---------------------------------------SURF

		//-----------showWinn

		//------________++++++++++++++++++++++++Upgrades ++++++++++++++

		public void buttonBuyUpgrade(int codeC)
		{
			string t = string.Empty;

			// The price doubles with each level: base * 2^level. For upgrade 0 at level 1 that is
			// 800 * 2 = 1600, and at level 3 it is 6400.
			int price = upgadePrices[codeC] * (int) Mathf.Pow(2, itemLevel[codeC]);

			if (price == 0)
				price = upgadePrices[codeC];

			// t is the label text, a price below level 6 and "MAX" otherwise.
			if (itemLevel[codeC] < 6)
			{
				t = "" + price;
			}
			else
			{
				t = "MAX";
			}

			Debug.Log(price);

			// Buying is allowed up to level 7. A purchase at level 6 raises the level to 7, after
			// which initUgradePrices shows "MAX".
			if (itemLevel[codeC] < 7)
			{
				// Codes 0 to 5 cost apples. Code 6 costs cakes: base 10, so 20 cakes at level 1.
				if (codeC < 6)
				{
					//coins
					if (applesTotal >= price)
					{
						applesTotal -= price;
						itemLevel[codeC]++;
						initUgradePrices();
						itemLevel_s = saveFromCodeInt(itemLevel);
						PlayerPrefs.SetString("itemLevel", itemLevel_s);
						PlayerPrefs.SetInt("applesTotal", applesTotal);
						updateMoneysDisplay();
					}
					else
					{
						openNotEnoughPanel(0, price - applesTotal);
					}
				}
				//--------------------------
				else
				{
					//cake
					if (cakesTotal >= price)
					{
						cakesTotal -= price;
						itemLevel[codeC]++;
						initUgradePrices();
						itemLevel_s = saveFromCodeInt(itemLevel);
						PlayerPrefs.SetString("itemLevel", itemLevel_s);
						PlayerPrefs.SetInt("cakesTotal", cakesTotal);
						updateMoneysDisplay();
					}
					else
					{
						openNotEnoughPanel(1, price - cakesTotal);
					}
				}
			}
		}

		//------------------UPGRADED PRICES


		public static void updateMoneysDisplay()
		{
			// Refreshes both the menu and shop copies of each balance. This needs Start to have
			// assigned the static texts.
			textTotalCake.text = "" + cakesTotal;
			textTotalCakeB.text = "" + cakesTotal;
			textTotalCoins.text = "" + applesTotal;
			textTotalCoinsB.text = "" + applesTotal;
		}

		/// <summary>
		/// Activates the panel before looking up its text, because GameObject.Find only finds
		/// active objects. Code 0 labels the shortfall in coins and 1 in cakes.
		/// </summary>
		void openNotEnoughPanel(int code, int diff)
		{
			inNotEnough = true;
			panelNotEnough.SetActive(true);
			if (code == 0)
			{
				GameObject.Find("needMoreWhat").GetComponent<Text>().text = "" + diff + "  Coins";
			}
			else
			{
				GameObject.Find("needMoreWhat").GetComponent<Text>().text = "" + diff + "  Cakes";

			}

		}

		//-----------------------rewards
		void initUgradePrices()
		{
			// Each label shows the price of the next level, using the same formula as
			// buttonBuyUpgrade. Start calls this before hiding the upgrade panel so that the Find
			// calls succeed.
			if (itemLevel[0] < 7)
			{
				GameObject.Find("btnTextUp_1").GetComponent<Text>().text = "" + upgadePrices[0] * (int) Mathf.Pow(2, itemLevel[0]);
			}
			else
			{
				GameObject.Find("btnTextUp_1").GetComponent<Text>().text = "MAX";
			}


			if (itemLevel[1] < 7)
			{
				GameObject.Find("btnTextUp_2").GetComponent<Text>().text = "" + upgadePrices[1] * (int) Mathf.Pow(2, itemLevel[1]);
			}
			else
			{
				GameObject.Find("btnTextUp_2").GetComponent<Text>().text = "MAX";
			}

			if (itemLevel[2] < 7)
			{
				GameObject.Find("btnTextUp_3").GetComponent<Text>().text = "" + upgadePrices[2] * (int) Mathf.Pow(2, itemLevel[2]);
			}
			else
			{
				GameObject.Find("btnTextUp_3").GetComponent<Text>().text = "MAX";
			}

			if (itemLevel[3] < 7)
			{
				GameObject.Find("btnTextUp_4").GetComponent<Text>().text = "" + upgadePrices[3] * (int) Mathf.Pow(2, itemLevel[3]);
			}
			else
			{
				GameObject.Find("btnTextUp_4").GetComponent<Text>().text = "MAX";
			}

			if (itemLevel[4] < 7)
			{
				GameObject.Find("btnTextUp_5").GetComponent<Text>().text = "" + upgadePrices[4] * (int) Mathf.Pow(2, itemLevel[4]);
			}
			else
			{
				GameObject.Find("btnTextUp_5").GetComponent<Text>().text = "MAX";
			}

			if (itemLevel[5] < 7)
			{
				GameObject.Find("btnTextUp_6").GetComponent<Text>().text = "" + upgadePrices[5] * (int) Mathf.Pow(2, itemLevel[5]);
			}
			else
			{
				GameObject.Find("btnTextUp_6").GetComponent<Text>().text = "MAX";
			}

			if (itemLevel[6] < 7)
			{
				GameObject.Find("btnTextUp_7").GetComponent<Text>().text = "" + upgadePrices[6] * (int) Mathf.Pow(2, itemLevel[6]);
			}
			else
			{
				GameObject.Find("btnTextUp_7").GetComponent<Text>().text = "MAX";
			}

			// Each level fills 0.145 of the bar, so level 4 fills 0.58. Level 7 reaches 1.015,
			// which the Image clamps to 1.
			GameObject.Find("counterUP_1").GetComponent<Image>().fillAmount = 145 * 0.001f * (itemLevel[0]);
			GameObject.Find("counterUP_2").GetComponent<Image>().fillAmount = 145 * 0.001f * (itemLevel[1]);
			GameObject.Find("counterUP_3").GetComponent<Image>().fillAmount = 145 * 0.001f * (itemLevel[2]);
			GameObject.Find("counterUP_4").GetComponent<Image>().fillAmount = 145 * 0.001f * (itemLevel[3]);
			GameObject.Find("counterUP_5").GetComponent<Image>().fillAmount = 145 * 0.001f * (itemLevel[4]);
			GameObject.Find("counterUP_6").GetComponent<Image>().fillAmount = 145 * 0.001f * (itemLevel[5]);
			GameObject.Find("counterUP_7").GetComponent<Image>().fillAmount = 145 * 0.001f * (itemLevel[6]);


			// Level 1 gives the base value. Rage at level 4 is 8 + 8/6 * 3 = 12 seconds.
			maxSurfTime = baseSurfTime + ((baseSurfTime / 6) * (itemLevel[1] - 1));
			maxRageTime = baseRageTime + ((baseRageTime / 6) * (itemLevel[0] - 1));
			maxOnPlaneTime = baseOnPlaneTime + ((baseOnPlaneTime / 6) * (itemLevel[2] - 1));
			maxXBoostTime = baseXBoostTime + ((baseXBoostTime / 6) * (itemLevel[4] - 1));
			// Clouds grow by 2 per level: 20 at level 1 and 26 at level 4.
			maxClouds = baseClouds + 2 * (itemLevel[3] - 1);
			// Present chance goes from 0.04 at level 1 to 0.08 at level 7.
			maxPresentChance = basePresentChance + ((basePresentChance / 6) * (itemLevel[5] - 1));
		}

		//----------------------------------------------------------------------CUSTO DB

		public void FirstRun()
		{
			// Sets the starting balances and options, marks the tutorial as needed, and saves
			// everything. The owned-item strings are saved as they currently are.
			doubleCheckFR = true;
			playerUIOptions[0] = true;
			playerUIOptions[1] = true;
			playerUIOptions[3] = false;
			playerUIOptions[4] = false;
			playerUIOptions[5] = false;

			xpScore = 0;
			bestScore = 100;
			forksTotal = 3;
			planesTotal = 5;
			cakesTotal = 10;
			applesTotal = 200;

			myLevel = 1;
			hatsWon = 0;
			firstTutorialNeed = true;
			saveSettings();
		}


		/// <summary>
		/// Each earn button stays hidden once its reward has been claimed, until ResetRewards on
		/// the next level-up.
		/// </summary>
		private void updateAds()
		{
			buttonEarnCoins.SetActive(!playerUIOptions[3]);
			buttonEarnCake.SetActive(!playerUIOptions[4]);
			buttonEarnCoinsCake.SetActive(!playerUIOptions[5]);
		}


		void Start()
		{
	
			//---
			inMenu = 0;

			// Places the start chunks and gathers materials before the UI lookups below.
			StartGame();

			// Creates the banner and interstitial with the ad plugin, requests an ad and then
			// hides the banner straight away.
			admob = GetComponent<AdMobPlugin>();

			admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, INTERSTITIAL_ID, false);

			// Request a new ad to be displayed
			admob.RequestAd();

			// Hide it initially if you'd like
			admob.HideBanner();

			// Must be set before initUgradePrices reads it.
			upgadePrices = new int[] { 800, 700, 500, 500, 650, 550, 10 };
			initUgradePrices();

			// Every Find below runs while the objects are still active. The SetActive(false) calls
			// at the end of Start come afterwards.
			cameraMAIN = GameObject.Find("Main Camera");
			ptimerTimeGO = GameObject.Find("timerTimeText").GetComponent<Text>();

			panelPresentMENU = GameObject.Find("Canvas_PresentMENU");
			panelCanvas_RestartMENU = GameObject.Find("Canvas_RestartMENU");
			panelMainMENU = GameObject.Find("Canvas_Main_MENU");
			panelScoreMENU = GameObject.Find("Canvas_Score_MENU");
			panelCowSel_B = GameObject.Find("Canvas_B_COW_SELECTOR");
			panelCowSel_F = GameObject.Find("Canvas_F_COW_SELECTOR");
			panelHatSel = GameObject.Find("Canvas_B_HAT_SELECTOR");
			panelPowerRemaining = GameObject.Find("Canvas_Power");

			panelUpgrades = GameObject.Find("Canvas_Upgrades");
			panelShop = GameObject.Find("Canvas_Shop");
			panelGetCash = GameObject.Find("Canvas_Get");
			panelLevel = GameObject.Find("Canvas_Status_MENU");
			panelMission = GameObject.Find("Canvas_CurrentMission");
			panelMoneysB = GameObject.Find("Canvas_MoneysTotal");
			panelNotEnough = GameObject.Find("Canvas_NotEnoughCash");

			panelRunningNow = GameObject.Find("Canvas_RunningNow");

			panelPauseMenu = GameObject.Find("Canvas_PauseMenu");

			buttonPlane = GameObject.Find("button_Plane");

			buttonForkRun = GameObject.Find("button_ForkRun");
			buttonRageRun = GameObject.Find("button_RageRun");
			buttonCloudsRun = GameObject.Find("button_CloudsRun");
			buttonMagnetRun = GameObject.Find("button_MagnetRun");

			counterToRecord = GameObject.Find("counterToRecord").GetComponent<Image>();


			buttonLvUpGetHat = GameObject.Find("buttonGetHat");


			buttonEarnCoins = GameObject.Find("earnCoins");
			buttonEarnCake = GameObject.Find("earnCake");
			buttonEarnCoinsCake = GameObject.Find("earnCoinsCake");

			ImWonCake = GameObject.Find("wonCakeIm");
			ImWonCoins = GameObject.Find("wonCoinsIm");

			panelExit = GameObject.Find("Canvas_CloseAsk");

			buttonRewardMM = GameObject.Find("button_RewardMM");
			buttonRewardMS = GameObject.Find("button_RewardMS");


			//--------------3d

			modelCowbase = GameObject.Find("cowbase");
			modelPresent = GameObject.Find("presentWon");
			modelCowSELECT = GameObject.Find("COWSELECT_3D");
			modelHatSELECT = GameObject.Find("HATSELECT_3D");

			//------------TextsDB
			textWonCake = GameObject.Find("wonMCake").GetComponent<Text>();
			textWonCoins = GameObject.Find("wonMCoins").GetComponent<Text>();

			textTotalCoins = GameObject.Find("InfoAppleQty").GetComponent<Text>();
			textTotalCoinsB = GameObject.Find("coinTotalB").GetComponent<Text>();
			textTotalCake = GameObject.Find("InfoCakeQty").GetComponent<Text>();
			textTotalCakeB = GameObject.Find("cakeTotalB").GetComponent<Text>();

			textInfoBonus = GameObject.Find("InfoBonus").GetComponent<Text>();
			textInfoUnlock = GameObject.Find("InfoUnlockStatus").GetComponent<Text>();
			textInfoName = GameObject.Find("InfoName").GetComponent<Text>();
			textPriceButton = GameObject.Find("Text_priceButton").GetComponent<Text>();

			imagePriceButton = GameObject.Find("ImagePriceButton");

			//------------TextsDB_runnig
			textRunCoins = GameObject.Find("currentRunCoinTx").GetComponent<Text>();
			textRunScore = GameObject.Find("currentRunScoreTx").GetComponent<Text>();
			textRunScoreMult = GameObject.Find("scoreMultiplierTx").GetComponent<Text>();

			//--PaneltextDB

			panelCowButtons = GameObject.Find("panelCowButtons");
			panelHatButtons = GameObject.Find("panelHatButtons");
			panelCowBottom = GameObject.Find("panel_CowBottom");
			panelWonStuff = GameObject.Find("Canvas_Winnings_MENU");

			panelTutorialF = GameObject.Find("Canvas_FirstTutorial");
			//-textp
			GameObject.Find("forksTotal").GetComponent<Text>().text = "" + forksTotal;
			GameObject.Find("planesTotal").GetComponent<Text>().text = "" + planesTotal;
			//-soundtrack
			audioSoundtrack = GetComponent<AudioSource>();
			audioSoundtrack.clip = currentAudioClip[0];
			audioSoundtrack.volume = 0.35f;

			// Applies the saved music setting to both the soundtrack and the global listener
			// pause, and swaps the mute icon to match.
			if (playerUIOptions[1])
			{
				audioSoundtrack.Play();
				GameObject.Find("MUTE_button").GetComponent<Image>().sprite = Resources.Load<Sprite>("mute_off");
				AudioListener.pause = false;
			}
			else
			{
				GameObject.Find("MUTE_button").GetComponent<Image>().sprite = Resources.Load<Sprite>("mute_on");
				AudioListener.pause = true;
			}

			//-------3d
			modelCowbase.GetComponent<Player>().changeCow(currentCow);
			modelCowSELECT.GetComponent<CowSelector>().changeCow(currentCow);
			// A currentHat of -1 means no hat is equipped.
			if (currentHat != -1)
			{
				modelCowbase.GetComponent<Player>().putAHatOn(currentHat);
				modelCowSELECT.GetComponent<CowSelector>().putAHatOnQuick(currentHat);
			}
			modelPresent.SetActive(false);

			updateAds();
			//-text
			textTotalCoins.text = "" + applesTotal;
			textTotalCake.text = "" + cakesTotal;

			// selectedCow equals currentCow here, because loadSettings copied it.
			textInfoBonus.text = myCows[selectedCow].Description;
			textInfoUnlock.text = string.Empty;
			textInfoName.text = myCows[selectedCow].Name;
			textPriceButton.text = "Select";

			imagePriceButton.SetActive(false);

			//-deaactiv
			panelScoreMENU.SetActive(false);
			// Hides every overlay so only the main menu and game scene remain.
			panelLevel.SetActive(false);
			buttonPlane.SetActive(false);
			modelCowSELECT.SetActive(false);
			modelHatSELECT.SetActive(false);
			panelCowSel_B.SetActive(false);
			panelHatSel.SetActive(false);
			panelCowSel_F.SetActive(false);
			panelPowerRemaining.SetActive(false);
			panelRunningNow.SetActive(false);
			panelCanvas_RestartMENU.SetActive(false);
			panelPresentMENU.SetActive(false);
			panelUpgrades.SetActive(false);
			panelShop.SetActive(false);
			panelGetCash.SetActive(false);
			panelMoneysB.SetActive(false);
			panelNotEnough.SetActive(false);
			panelPauseMenu.SetActive(false);
			panelWonStuff.SetActive(false);

			panelTutorialF.SetActive(false);
			panelExit.SetActive(false);
		}

		public void SetMenuNumbers()
		{
			textTotalCoins.text = "" + applesTotal;
			textTotalCake.text = "" + cakesTotal;
		}

		/// <summary>
		/// Called at startup and on every return to the menu. It stops movement and bending and
		/// lays out the two starting chunks.
		/// </summary>
		public void StartGame()
		{
			dspeed = 0;
			doTheBend = false;
			stopTheBend = true;
			GameObject toInst;

			toInst = Instantiate(start_deal[0]);
			toInst.transform.position = new Vector3(0, 0, 0);

			toInst = Instantiate(start_deal[1]);
			toInst.transform.position = new Vector3(0, 0, chunkSize);
			// Later chunks are placed relative to this one, starting at z = 2 * chunkSize.
			lastChunk = toInst;

			// Collects the shared materials of all active renderers, with duplicates removed by
			// Distinct.
			var rendererObjects = FindObjectsOfType(typeof(Renderer)) as Renderer[];

			listMaterials = new List<Material>();

			foreach (var thisRenderer in rendererObjects)
			{
				listMaterials.AddRange(thisRenderer.sharedMaterials);
			}
			listMaterials = listMaterials.Distinct().ToList();
		}

		/// <summary>
		/// Removes every object tagged "gamePrefab" so a new run starts from a clear track.
		/// </summary>
		void clearPrefabs()
		{
			GameObject[] powerUpList = GameObject.FindGameObjectsWithTag("gamePrefab");

			for (var i = 0; i < powerUpList.Length; i++)
			{
				Destroy(powerUpList[i]);
			}
		}

		/// <summary>
		/// Starts the run after the camera delay. It sets speed and bending, shows the tutorial if
		/// needed, offers the plane button for 5 seconds when planes are owned, and resets the run
		/// counters.
		/// </summary>
		IEnumerator CameraActivationIn(float delay)
		{
			yield return new WaitForSeconds(delay);

			if (playerUIOptions[1])
			{
				audioSoundtrack.clip = currentAudioClip[1];
				audioSoundtrack.volume = 0.9f;
				audioSoundtrack.Play();
			}

			dspeed = 20;
			currentSpeed = 20;

			doTheBend = true;
			stopTheBend = false;

			panelRunningNow.SetActive(true);

			if (firstTutorialNeed)
			{
				panelTutorialF.SetActive(true);
				StartCoroutine(panelTutorialExistence(8));
			}

			//buton plane dissapear

			if (planesTotal > 0)
			{
				//show disobled menus for 5 sec
				buttonForkRun.SetActive(false);
				// The power-up buttons stay hidden while the plane offer is shown.
				// planeButtonExistence brings them back through DecreasePU(0).
				buttonRageRun.SetActive(false);
				buttonCloudsRun.SetActive(false);
				buttonMagnetRun.SetActive(false);

				buttonPlane.SetActive(true);
				StartCoroutine(planeButtonExistence(5));
			}
			else
			{
				buttonPlane.SetActive(false);
				// Code 0 decrements nothing. It only refreshes the power-up buttons.
				DecreasePU(0);
			}



			// At level 3 with boostScore 1, the multiplier label reads "X3".
			currentBoostScore = boostScore;
			currentScore = 0;
			currentSpeedCharge = 0;
			currentApples = 0;
			gearSpeed = 1;

			textRunCoins.text = "" + currentApples;
			textRunScore.text = "" + currentScore;
			textRunScoreMult.text = "X" + (currentBoostScore * myLevel);
		}

		public void StartRunning()
		{
			// If an interstitial was shown when the last stats screen closed, a fresh one is
			// requested for next time.
			if (adRunned)
			{
				admob.RequestInterstitial();
				adRunned = false;
			}
			//stop Cloud
			BendControl._V_CW_Y_Bend_Size_GLOBAL = -3;
			//------------
			restartTimes = 1;
			// restartTimes is reset so the first continue of the run costs 2 cakes.
			StartCoroutine(CameraActivationIn(waitForCamera));
		}

		/// <summary>
		/// Code 5 spends a plane and 1 spends a fork, both saved at once. Codes 2 to 4 spend a run
		/// power-up. Every call then shows each button only while its count is above zero.
		/// </summary>
		public void DecreasePU(int codeR)
		{
			switch (codeR)
			{
			case 5:
				planesTotal--;
				PlayerPrefs.SetInt("planeTotal", planesTotal);
				break;
			case 1:
				forksTotal--;
				PlayerPrefs.SetInt("forkTotal", forksTotal);
				break;
			case 2:
				powerupsNR[0]--;
				break;
			case 3:
				powerupsNR[1]--;
				break;
			case 4:
				powerupsNR[2]--;
				break;
			}

			if (forksTotal > 0)
			{
				buttonForkRun.SetActive(true);
				GameObject.Find("forksRunText").GetComponent<Text>().text = "" + forksTotal;
			}
			else
			{
				buttonForkRun.SetActive(false);
			}

			//--------------
			if (powerupsNR[0] > 0)
			{
				buttonRageRun.SetActive(true);
				GameObject.Find("rageRunText").GetComponent<Text>().text = "" + powerupsNR[0];
			}
			else
			{
				buttonRageRun.SetActive(false);
			}
			//---cloud
			if (powerupsNR[1] > 0)
			{
				buttonCloudsRun.SetActive(true);
				GameObject.Find("cloudsRunText").GetComponent<Text>().text = "" + powerupsNR[1];
			}
			else
			{
				buttonCloudsRun.SetActive(false);
			}

			//maginet
			if (powerupsNR[2] > 0)
			{
				buttonMagnetRun.SetActive(true);
				GameObject.Find("magnetRunText").GetComponent<Text>().text = "" + powerupsNR[2];
			}
			else
			{
				buttonMagnetRun.SetActive(false);
			}
		}

		public void buttons_Run(int codeR)
		{
			// Codes 1 to 3 switch the player into surf, rage or the power whose method is called
			// here. Code 4 decrements the third power-up count.
			if (codeR == 1)//surf
			{
				modelCowbase.GetComponent<Player>().setIntoSurfingMode(true);
			}

			if (codeR == 2)//rage
			{
				modelCowbase.GetComponent<Player>().setIntoRage(true, true);
			}

			if (codeR == 3)
			{
				modelCowbase.GetComponent<Player>().powerHeaven();
			}


			if (codeR == 4)
			{
				DecreasePU(4);
			}
		}

		public void increaseSpeed()
		{
			currentSpeed += 5;
			dspeed = currentSpeed;
		}



		/// <summary>
		/// Clears doTheBend straight away so FixedUpdate starts only one wait at a time. It chooses
		/// integer targets from -6 to 5 and a next wait of 5 to 19 seconds, then waits the delay it
		/// was given.
		/// </summary>
		IEnumerator MakeTheBend(float delay)
		{
			myX = Random.Range(-6, 6);
			myY = Random.Range(-6, 6);
			doTheBend = false;
			waitForBend = Random.Range(5, 20);
			yield return new WaitForSeconds(delay);
			doTheBend = true;
		}

		/// <summary>
		/// Moves each bend toward its target at 0.15 per second. X falls at 0.25 per second
		/// instead. There is no stop at the target, so the value hovers within one step of it.
		/// </summary>
		void MakeMeBend()
		{
			if (BendControl._V_CW_Y_Bend_Size_GLOBAL < myY)
			{
				BendControl._V_CW_Y_Bend_Size_GLOBAL += Time.deltaTime * 0.15f;
			}
			else
			{
				BendControl._V_CW_Y_Bend_Size_GLOBAL -= Time.deltaTime * 0.15f;
			}

			if (BendControl._V_CW_X_Bend_Size_GLOBAL < myX)
			{
				BendControl._V_CW_X_Bend_Size_GLOBAL += Time.deltaTime * 0.15f;
			}
			else
			{
				BendControl._V_CW_X_Bend_Size_GLOBAL -= Time.deltaTime * 0.25f;
			}
		}


		/// <summary>
		/// Resumes after a continue. It resets the Y bend, restores dspeed to the run's current
		/// gear speed, and repositions the player.
		/// </summary>
		public void StartRunningNOW()
		{
			//start Cloud
			BendControl._V_CW_Y_Bend_Size_GLOBAL = -3;
			//------------
			doTheBend = true;
			dspeed = currentSpeed;
			stopTheBend = false;
			modelCowbase.GetComponent<Player>().ResetPosition(false, true);
		}

		/// <summary>
		/// Closes the continue dialog and restarts the music, which dialogOnRunEnd had stopped.
		/// </summary>
		public void ContinueGame()
		{
			panelCanvas_RestartMENU.SetActive(false);

			if (playerUIOptions[1])
			{
				audioSoundtrack.Play();
			}

			StartRunningNOW();
		}


		/// <summary>
		/// Ends a run. It clears the track, shows the score panel, picks a message from how far the
		/// record was beaten, banks apples and XP, checks for a level-up and restarts the menu
		/// music.
		/// </summary>
		public void openMainMENU()
		{
			panelRunningNow.SetActive(false);

			// Clearing the run's spawned objects before StartGame avoids leftover chunks
			// overlapping the new start chunks.
			clearPrefabs();
			StartGame();
			restartTimes = 1;

			PlayerPrefs.SetInt("applesTotal", applesTotal);

			panelMainMENU.SetActive(true);
			inMenu = 98;
			inMenuStats = true;
			panelScoreMENU.SetActive(true);
			//adv
			videoAdCooled = true;

			// These values are written before they are banked and zeroed below, so the panel shows
			// this run's numbers.
			GameObject.Find("scoreMCurrentS").GetComponent<Text>().text = "" + currentScore;
			GameObject.Find("scoreMBestS").GetComponent<Text>().text = "" + bestScore;
			GameObject.Find("scoreMCoins").GetComponent<Text>().text = "" + currentApples;

			// With best 1000 and score 1250, the score passes 1100, 1150 and 1200 but not 1300, so
			// the message is "FANTASTIC RUN!!!!". bestScore is updated only after this comparison.
			if (bestScore < currentScore)
			{
				if (currentScore > bestScore * 1.1)
				{
					if (currentScore > bestScore * 1.15)
					{
						if (currentScore > bestScore * 1.2)
						{
							if (currentScore > bestScore * 1.3)
							{
								GameObject.Find("scoreMText").GetComponent<Text>().text = "FABULOUS!!!!";
							}
							else
							{
								GameObject.Find("scoreMText").GetComponent<Text>().text = "FANTASTIC RUN!!!!";
							}
						}
						else
						{
							GameObject.Find("scoreMText").GetComponent<Text>().text = "WHAT A RECORD!!!!";
						}
					}
					else
					{
						GameObject.Find("scoreMText").GetComponent<Text>().text = "WOW, WHAT A RUN!!!!";
					}
				}
				else
				{
					GameObject.Find("scoreMText").GetComponent<Text>().text = "NEW RECORD!!!!";
				}
				bestScore = currentScore;
				PlayerPrefs.SetInt("bestScore", bestScore);
			}
			else
			{
				GameObject.Find("scoreMText").GetComponent<Text>().text = "GOOD RUN!";
			}
	

			applesTotal = applesTotal + currentApples;
			currentApples = 0;
			//
			xpScore = xpScore + currentSpeedCharge;
			currentScore = 0;

			//level 

			if (xpScore > targetXPScore * myLevel / 3)
			{
				// Reached when XP exceeds the level's threshold. One call raises the level by one,
				// and LevelUp sets XP to 0 without carrying the excess over.
				LevelUp();
			}

			PlayerPrefs.SetInt("currentXp", xpScore);
			PlayerPrefs.SetInt("applesTotal", applesTotal);

			// Switches the camera follower's update mode back for the menu.
			cameraMAIN.GetComponent<AbstractTargetFollower>().SetUpdateModeToLate(false);

			modelCowbase.GetComponent<Player>().ResetPosition(false, false);

			if (playerUIOptions[1])
			{
				audioSoundtrack.clip = currentAudioClip[0];
				audioSoundtrack.volume = 0.35f;
				audioSoundtrack.Play();
			}
		}

		/// <summary>
		/// Makes the three reward-ad buttons available again and saves the cleared flags.
		/// </summary>
		private void ResetRewards()
		{
			playerUIOptions[3] = false;

			playerUIOptions[4] = false;

			playerUIOptions[5] = false;

            playerUIOptions_s = saveFromCodeBool(playerUIOptions);
            PlayerPrefs.SetString("playerUIOptions", playerUIOptions_s);
		}

		/// <summary>
		/// Also grants one hat reward and opens the status screen, where it can be claimed.
		/// </summary>
		void LevelUp()
		{
			myLevel ++;
			xpScore = 0;
			hatsWon ++;
			PlayerPrefs.SetInt("currentXp", xpScore);
			PlayerPrefs.SetInt("currentLevel", myLevel);
			PlayerPrefs.SetInt("hatsWon", hatsWon);
			ResetRewards();

			button_Status();
		}

		/// <summary>
		/// A true argument gives the boost speed of 70 and spends a plane. A false argument returns
		/// to the gear speed.
		/// </summary>
		public void setPlaneSpeed(bool xSpeed)
		{
			buttonPlane.SetActive(false);
			if (xSpeed)
			{
				dspeed = 70;	
				planesTotal--;
				PlayerPrefs.SetInt("planeTotal", planesTotal);
			}
			else
			{
				dspeed = currentSpeed;
			}
		}

		public void setCowSaving()
		{
			cowSaving = true;
		}

		/// <summary>
		/// Closes the shop overlays, shows the 3D present and uses up one pending present.
		/// </summary>
		void showPresentDialog()
		{
			panelShop.SetActive(false);
			panelGetCash.SetActive(false);
			panelNotEnough.SetActive(false);
			panelUpgrades.SetActive(false);
			inNotEnough = false;

			panelPresentMENU.SetActive(true);	
			modelPresent.SetActive(true);	
			modelPresent.GetComponent<openPresent>().thisAppear();
			nrPresentsIGot--;
		}

		/// <summary>
		/// Fires once the continue timer runs out. If nothing set cowSaving, power-ups are zeroed,
		/// player modes end, and the game goes to presents or to the menu. cowSaving is then
		/// cleared for the next run end.
		/// </summary>
		IEnumerator closeRunEndDialogIn(float delay)
		{
			yield return new WaitForSeconds(delay);
			panelCanvas_RestartMENU.SetActive(false);
			startTimer = false;
			if (cowSaving == false)
			{
				for (int i = 0; i < powerupsNR.Length; i++)
					powerupsNR[i] = 0;

				DecreasePU(0);

				if (nrPresentsIGot <= 0)
				{
					//
					modelCowbase.GetComponent<Player>().setIntoSurfingMode(false);
					modelCowbase.GetComponent<Player>().setIntoRage(false, false);
					modelCowbase.GetComponent<Player>().notOnPlane();
					currentSpeed = 0;
					openMainMENU();
				}
				else
				{
					showPresentDialog();
				}
			}
			cowSaving = false;
		}

		/// <summary>
		/// Opens the continue dialog and starts the countdown that Update draws.
		/// </summary>
		IEnumerator showRunEndDialogIn(float delay)
		{

			yield return new WaitForSeconds(delay);
			panelCanvas_RestartMENU.SetActive(true);
			m_seconds = 0;
			// The hundredths counter starts at 99, so Update's first frame shows "03:99" when
			// timerTime is 4.
			m_miliseconds = 99;
			startTimer = true;

			// The extra half second lets the display reach "00:00" before the dialog closes.
			StartCoroutine(closeRunEndDialogIn(timerTime + 0.5f));

			// Continues cost 2 cakes times restartTimes: 2, then 4, then 6.
			GameObject.Find("restartPrice").GetComponent<Text>().text = "" + (2 * restartTimes);
		}

		public void dialogOnRunEnd()
		{
			if (playerUIOptions[1])
			{
				audioSoundtrack.Stop();
			}

			StartCoroutine(showRunEndDialogIn(1));
		}


		/// <summary>
		/// The new chunk is placed by DestroyChunk, not here.
		/// </summary>
		GameObject InstantiateChunk()
		{
			id = Random.Range(1, bucati_deal.Length);
			GameObject nextChunk = Instantiate(bucati_deal[id]);
			return nextChunk;
		}

		//------------------------------HOLD ACCEL RUNNING
		public void setSpeed(float newSpeed)
		{
			dspeed = newSpeed;
		}

		//------------------------------HOLD ACCEL RUNNING

		public void addPresent()
		{
			nrPresentsIGot++;
		}

		public void addApple()
		{
			currentApples++;
			textRunCoins.text = "" + currentApples;
		}

		/// <summary>
		/// Cakes go straight into the static total, unlike apples, which are banked at run end. The
		/// new value reaches PlayerPrefs with the next save of cakesTotal.
		/// </summary>
		public void addCake()
		{
			cakesTotal++;
		}

		//---------------------------------------------score
		public void startAddScore()
		{
			// Pairs with cowIsRunning. The loop ends on its first check after that flag turns
			// false.
			StartCoroutine(socringAdd());
		}

		/// <summary>
		/// Scaled by level, so an award of 50 at level 3 adds 150.
		/// </summary>
		public void addScoreNOW(int sTa)
		{
			currentScore += sTa * myLevel ;
			textRunScore.text = "" + currentScore;
		}

		/// <summary>
		/// Ticks every 0.2 seconds, five times per second. At level 2 with a multiplier of 1, each
		/// tick adds 2, which is 10 points per second. Each tick also advances currentSpeedCharge.
		/// </summary>
		IEnumerator socringAdd()
		{
			while (cowIsRunning)
			{
				currentScore += currentBoostScore * myLevel;
				currentSpeedCharge ++;
				textRunScore.text = "" + currentScore;
				yield return new WaitForSeconds(0.2f);
			}
		}

		/// <summary>
		/// Undoes one boost step after maxXBoostTime seconds.
		/// </summary>
		IEnumerator socringDB()
		{
			yield return new WaitForSeconds(maxXBoostTime);
			changeScoreMult(false);
		}

		/// <summary>
		/// Boosts stack: 1 becomes 2, then 4. On expiry a value above twice boostScore is halved,
		/// and anything else resets. So 4 drops to 2, then to 1.
		/// </summary>
		public void changeScoreMult(bool doubleS)
		{
			if (doubleS)
			{
				currentBoostScore = currentBoostScore * 2;
				StartCoroutine(socringDB());
			}
			else if (currentBoostScore > boostScore * 2)
			{
				currentBoostScore = currentBoostScore / 2;
			}
			else
			{
				currentBoostScore = boostScore;
			}
			textRunScoreMult.text = "X" + (currentBoostScore * myLevel);
		}

		/// <summary>
		/// A plane boost multiplies by 4. Its timer expires through changeScoreMult(false), which
		/// halves, so 1 becomes 4 and then 2.
		/// </summary>
		public void changeScorePlane(bool doubleS)
		{
			if (doubleS)
			{
				currentBoostScore = currentBoostScore * 4;
				StartCoroutine(socringDB());
			}
			else
			{
				currentBoostScore = boostScore;
			}
			textRunScoreMult.text = "X" + (currentBoostScore * myLevel);
		}
		//------------------------

		//---------------------------------------------
		public void dialogExit()
		{
			// Only opens the confirmation panel. button_Exit quits.
			panelExit.SetActive(true);
		}

		public void button_Exit()
		{		
			panelExit.SetActive(false);
			Application.Quit();
		}

		IEnumerator isMouseSweeping(float delay)
		{
			yield return new WaitForSeconds(delay);

			// Runs 0.3 seconds after the press and reads the mouse position then, not at release.
			// deltaTime is therefore about 0.3.
			float deltaTime = Time.time - mSwipeStartTime;
			Vector2 endPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 swipeVector = endPosition - mStartPosition;

			float velocity = swipeVector.magnitude / deltaTime;

			if (swipeVector.magnitude > mMinSwipeDist)
			{
				swipeVector.Normalize();

				// The arccos of the dot with +X gives an angle from 0 to 180 degrees. A swipe of
				// (100, 20) gives about 11 degrees, which selects previous. A swipe of (-100, 0)
				// gives 180, which selects next. Near-vertical swipes around 90 degrees do
				// nothing.
				float angleOfSwipe = Vector2.Dot(swipeVector, axisX);
				angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;

				if (angleOfSwipe < axAngleRange)
				{
					if (inMenuCows)
					{
						previousCow();
					}
					else if (inMenuHats)
					{
						previousInHatList();
					}
				}
				else if ((180.0f - angleOfSwipe) < axAngleRange)
				{
					if (inMenuCows)
					{
						nextCow();
					}
					else if (inMenuHats)
					{
						nextInHatList();
					}
				} //right
			}
		}

		int restartTimes = 1;

		/// <summary>
		/// Handles the back key, the continue countdown, and swipe detection in the selectors.
		/// </summary>
		void Update()
		{
			//back button > ALL
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (!inNotEnough)
				{
					// Codes: 0 main menu (ask to exit), 1 cow selector, 2 hat selector, 3 shop, 4
					// status, 98 run stats. The run (100) and pause (99) codes have no case. An
					// open not-enough panel is always closed first.
					switch (inMenu)
					{
					case 0:
						dialogExit();
						break;
					case 1:
						button_Back();
						break;
					case 2:
						button_selectCows();
						break;

					case 3:
						button_CloseShop();
						break;
					case 4:
						button_closeStatus();
						break;
					case 98:
						button_closeRunStats();
						break;
					}
				}
				else
					button_CloseNotEnough();
			}

			//----------------timer update
			if (startTimer)
			{
				// The hundredths counter wraps from 0 back to 99 and adds one to the whole
				// seconds.
				if (m_miliseconds <= 0)
				{
					m_seconds += 1;
					m_miliseconds = 99;
				}

				//--------------------
				m_miliseconds -= (Time.deltaTime * 100) ;
				// Counts down together with the hundredths.
				m_totalmiliseconds -= (Time.deltaTime * 100);

				if ((int) m_miliseconds > 0 && timerTime - m_seconds > 0)
				{
					ptimerTimeGO.text = string.Format("{0:00}:{1:00}", timerTime - m_seconds - 1, (int) m_miliseconds);
				}
				else
				{
					ptimerTimeGO.text = "00:00";
				}
			}
			//----------------end

			//---------------------

			if (inMenuCows || inMenuHats)
			{
				// Records where and when a press began. isMouseSweeping judges the swipe 0.3
				// seconds later.
				if (Input.GetMouseButtonDown(0))
				{
					//TouchPhase.Began:
					mStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
					mSwipeStartTime = Time.time;
					StartCoroutine(isMouseSweeping(0.3f));
				}
			}
		}

		void FixedUpdate()
		{
			// Checked every physics step, so the reward buttons follow ad readiness and the
			// cooldown flag without any other trigger.
			if (Advertisement.IsReady("rewardedVideo") && videoAdCooled)
			{
				buttonRewardMM.SetActive(true);
				buttonRewardMS.SetActive(true);
			}
			else
			{
				buttonRewardMM.SetActive(false);
				buttonRewardMS.SetActive(false);
			}

			if (dspeed > 0 && currentScore < bestScore)
			{
				// The bar starts at 0.01 and tracks the share of the record reached. The condition
				// above needs bestScore to exceed currentScore, which keeps the division away from
				// a zero best when scores are non-negative.
				counterToRecord.fillAmount = 0.01f + (float) currentScore / bestScore;
			}

			// Moves up one gear when the ticks pass the next threshold, adding 5 to the speed.
			if ((gearSpeed < speedScoreDepinde.Length) && (currentSpeedCharge > speedScoreDepinde[gearSpeed]))
			{
				gearSpeed++;
				increaseSpeed();
			}

			// Alternates between waiting (MakeTheBend) and moving the bend (MakeMeBend) until
			// stopTheBend is set.
			if (stopTheBend == false)
			{
				if (doTheBend)
				{
					StartCoroutine(MakeTheBend(waitForBend));
				}
				else
				{
					MakeMeBend();
				}
			}
		}

		/// <summary>
		/// Replaces a passed chunk with a random one placed one chunkSize past the newest. If
		/// lastChunk is at z = 400, the new one goes to 600 and becomes lastChunk.
		/// </summary>
		public void DestroyChunk(MoveElement_Chunk moveElement)
		{
			
			Vector3 tempPose = lastChunk.transform.position;
			tempPose.z += chunkSize;
			Destroy(moveElement.gameObject);
			lastChunk = InstantiateChunk();
			lastChunk.transform.position = tempPose;

			// Frees assets no longer referenced after each chunk swap.
			Resources.UnloadUnusedAssets();

		}

		/// <summary>
		/// Arguments are name, price, currency (1 for apples), description, bonus type and bonus
		/// percent. Array positions are the indices saved in cowState and hatState.
		/// </summary>
		private void initCowsAndStuff()
		{
/*
			Cows initiation !!!!!!!!!!!!!!
*/
			myCows[0] = new myItem("Lala", 0, 1, "Catch me if you can!", bonusType.none, 0);
			myCows[1] = new myItem("Alien Cow", 10000, 1, "Random bonus every run", bonusType.random, 5);
			myCows[2] = new myItem("Buisness", 16000, 1, "Get 5% more coins", bonusType.coins, 5);
			myCows[3] = new myItem("Ninja Cow", 22000, 1, "7% free continue", bonusType.freeContinue, 7);

			/*
			Hats values !!! $$
			*/
			myHats[0] = new myItem("Pointy Horns", 0, 1, "Basic, no Extras", bonusType.none, 0);
			myHats[1] = new myItem("Blue Cap", 5000, 1, "3% more coins", bonusType.coins, 3);
			myHats[2] = new myItem("Tin Hat", 15000, 1, "You can stunble more!", bonusType.stumble, -20);
			myHats[3] = new myItem("Chicken Hat", 5000, 1, "5% More Chickens!", bonusType.chickens, 10);
			myHats[4] = new myItem("Engineer", 12000, 1, "5% more coins", bonusType.coins, 5);
			myHats[5] = new myItem("Party!", 8000, 1, "5% more presents", bonusType.presents, 5);
			myHats[6] = new myItem("Cusma", 10000, 1, "+10% fork time", bonusType.surf, 10);
			myHats[7] = new myItem("Glasses", 12000, 1, "+5% Speed Plane", bonusType.plane, 5);
			myHats[8] = new myItem("Top Hat", 15000, 1, "5% more coins", bonusType.coins, 5);
			myHats[9] = new myItem("wizzard", 10000, 1, "+3% to Run Score", bonusType.score, 3);
			myHats[10] = new myItem("Student", 7000, 1, "5% free continue", bonusType.freeContinue, 5);
			myHats[11] = new myItem("Cowboy", 13000, 1, "6% Angrier", bonusType.rage, 6);
			myHats[12] = new myItem("Punker", 11000, 1, "+12% Fork Time", bonusType.surf, 12);
			myHats[13] = new myItem("Sunglasses", 15000, 1, "6% more presents", bonusType.presents, 6);
			myHats[14] = new myItem("Afro", 15000, 1, "+6% Speed Plane", bonusType.plane, 6);
			myHats[15] = new myItem("Sombrero", 17000, 1, "15% More Chickens!", bonusType.chickens, 15);
			myHats[16] = new myItem("Monocle", 10000, 1, "+5% to Run Score", bonusType.score, 5);
			myHats[17] = new myItem("Golden Horns", 10000, 1, "7% Angrier", bonusType.rage, 0);
			myHats[18] = new myItem("Crown", 15000, 1, "8% more coins", bonusType.coins, 8);
			myHats[19] = new myItem("Banana Horns", 10000, 1, "10% more coins", bonusType.doubleCoins, 1);
		}

		/// <summary>
		/// Code 0 hides the power timer panel. Codes 1 to 3 show it with the rage, surf or plane
		/// upgrade level, which are itemLevel 0 to 2.
		/// </summary>
		public void countPowerRemaining(int codeC)
		{
			switch (codeC)
			{
			case 0:
				panelPowerRemaining.SetActive(false);
				break;
			case 1:
				panelPowerRemaining.SetActive(true);
				panelPowerRemaining.GetComponent<countdownPower>().Init(1, itemLevel[0]);
				break;
			case 2:
				panelPowerRemaining.SetActive(true);
				panelPowerRemaining.GetComponent<countdownPower>().Init(2, itemLevel[1]);
				break;
			case 3:
				panelPowerRemaining.SetActive(true);
				panelPowerRemaining.GetComponent<countdownPower>().Init(3, itemLevel[2]);
				break;
			}
		}

		//---------------------------------------------------BUTTONS---------------------------
		public void button_CloseShop()
		{
			// Later checks override earlier ones, so the cow selector wins over the hat selector,
			// which wins over the run stats, which wins over the main menu.
			inMenu = 0;
			if (inMenuStats)
			{
				inMenu = 98;
			}
			if (inMenuHats)
			{
				inMenu = 2;
			}
			if (inMenuCows)
			{
				inMenu = 1;
			}
			panelUpgrades.SetActive(false);
			panelShop.SetActive(false);
			panelGetCash.SetActive(false);
			panelMoneysB.SetActive(false);
		}

		/// <summary>
		/// Leaves the menu, starts the camera action and the delayed run, plays the start animation
		/// on the "UsiSura" object, and applies the chosen cow and hat.
		/// </summary>
		public void button_StartGame()
		{
			inMenu = 100;
			panelCowSel_B.SetActive(false);
			panelCowSel_F.SetActive(false);
			modelCowSELECT.SetActive(false);
			panelMainMENU.SetActive(false);

			cameraMAIN.GetComponent<camera_ActiveDeactive>().RunCameraAction();
			StartRunning();
			GameObject.FindGameObjectWithTag("UsiSura").GetComponent<Animator>().SetTrigger(Animator.StringToHash("start_run"));
			SelectCowRefresh();
			modelCowbase.GetComponent<Player>().BreakDoor();
		}

		/// <summary>
		/// Shows the cow selector and hides the in-game cow, starting the preview from the equipped
		/// cow.
		/// </summary>
		public void button_CustomizeMenu()
		{
			inMenuCows = true;
			inMenu = 1;
			panelCowSel_B.SetActive(true);
			panelCowSel_F.SetActive(true);
			modelCowSELECT.SetActive(true);
			panelMainMENU.SetActive(false);
			modelCowbase.SetActive(false);

			panelCowButtons.SetActive(true);
			panelHatButtons.SetActive(false);
			panelCowBottom.SetActive(true);
			panelHatSel.SetActive(false);
			SelectCowRefresh_inMenu();

			updateMoneysDisplay();
		}

		/// <summary>
		/// All shop panels use menu code 3 so the back key closes them through button_CloseShop.
		/// </summary>
		public void button_ShoppingMenu()
		{
			inMenu = 3;
			panelUpgrades.SetActive(true);
			panelMoneysB.SetActive(true);
			updateMoneysDisplay();
		}

		public void button_ShoppingMenuCash()
		{
			inMenu = 3;
			panelNotEnough.SetActive(false);
			panelUpgrades.SetActive(false);
			panelShop.SetActive(true);
			panelGetCash.SetActive(false);
			panelMoneysB.SetActive(true);
			updateMoneysDisplay();
        }

		public void button_ShoppingGet()
		{
			inMenu = 3;
			panelNotEnough.SetActive(false);
			panelUpgrades.SetActive(false);
			panelShop.SetActive(false);
			panelGetCash.SetActive(true);
			panelMoneysB.SetActive(true);
			updateMoneysDisplay();
			updateAds();
			GameObject.Find("forksTotal").GetComponent<Text>().text = "" + forksTotal;
			GameObject.Find("planesTotal").GetComponent<Text>().text = "" + planesTotal;
		}

		/// <summary>
		/// A timeScale of 0 also stops FixedUpdate and the WaitForSeconds coroutines, so speed
		/// gears, bends and timers freeze until unpaused.
		/// </summary>
		public void button_Pause(bool makePause)
		{
			if (makePause)
			{
				inMenu = 99;
				Time.timeScale = 0;
				panelPauseMenu.SetActive(true);
				if (playerUIOptions[1])
				{
					AudioListener.pause = true;
				}

				modelCowbase.GetComponent<Player>().setControl(false);
	
			}
			else
			{
				inMenu = 100;
				Time.timeScale = 1;
				panelPauseMenu.SetActive(false);
				if (playerUIOptions[1])
				{
					AudioListener.pause = false;
				}
	
				modelCowbase.GetComponent<Player>().setControl(true);
			}
		}

		public void button_selectHats()
		{
			inMenuHats = true;
			inMenuCows = false;
			inMenu = 2;
			Vector3 first = new Vector3(-3.25f, 8.8f, -23f);
			panelCowButtons.SetActive(false);
			panelHatButtons.SetActive(true);
			panelCowBottom.SetActive(false);
			panelHatSel.SetActive(true);
			modelHatSELECT.SetActive(true);

			// The strip shifts 0.4 left per hat index. For currentHat 5, x = -3.25 - 2.0 = -5.25.
			first.x = first.x - (currentHat * 0.4f);
			modelHatSELECT.transform.position = first;

			SelectCowRefresh_inMenu();
			SelectHatRefresh_inMenu();
			changeHatInMenu_Info();
        }

		/// <summary>
		/// Switches back to browsing cows and puts the preview hat back on the equipped one.
		/// </summary>
		public void button_selectCows()
		{
			inMenu = 1;
			inMenuHats = false;
			inMenuCows = true;
			panelCowButtons.SetActive(true);
			panelHatButtons.SetActive(false);
			panelCowBottom.SetActive(true);
			panelHatSel.SetActive(false);
			modelHatSELECT.SetActive(false);
			SelectHatRefresh_inMenu();
			changeCowInMenu_Info();
		}

		/// <summary>
		/// Leaves the selector and applies the equipped cow and hat to the in-game model.
		/// </summary>
		public void button_Back()
		{
			inMenuHats = false;
			inMenuCows = false;
			inMenu = 0;
			panelCowSel_B.SetActive(false);
			panelCowSel_F.SetActive(false);
			modelCowSELECT.SetActive(false);
			panelMainMENU.SetActive(true);
			modelCowbase.SetActive(true);
			modelHatSELECT.SetActive(false);
			panelCowBottom.SetActive(false);
			panelHatSel.SetActive(false);
			SelectCowRefresh();
			SelectHatRefresh();
		}

		/// <summary>
		/// After the offer window ends, hides the plane button and brings back any power-up
		/// buttons.
		/// </summary>
		IEnumerator planeButtonExistence(float delay)
		{
			yield return new WaitForSeconds(delay);
			buttonPlane.SetActive(false);
			DecreasePU(0);
		}

		/// <summary>
		/// Clears the tutorial flag so it shows on only one run.
		/// </summary>
		IEnumerator panelTutorialExistence(float delay)
		{
			yield return new WaitForSeconds(delay);
			firstTutorialNeed = false;
			panelTutorialF.SetActive(false);
		}
			
			
		public void button_SetOnPlane()
		{
			buttonPlane.SetActive(false);
			modelCowbase.GetComponent<Player>().setIntoOnPlane();
		}

		/// <summary>
		/// Spends and saves a fork when one is available. The return value says whether surfing may
		/// start.
		/// </summary>
		public bool CanSurf()
		{
			bool hasFork = (forksTotal > 0);
			if (hasFork)
			{
				forksTotal--;
				PlayerPrefs.SetInt("forkTotal", forksTotal);
			}
			return hasFork;
		}

		/// <summary>
		/// Toggles and saves the music flag, then plays or stops the soundtrack, sets the global
		/// listener pause and swaps the icon.
		/// </summary>
		public void button_Mute()
		{
			playerUIOptions[1] = !playerUIOptions[1];
			playerUIOptions_s = saveFromCodeBool(playerUIOptions);
			PlayerPrefs.SetString("playerUIOptions", playerUIOptions_s);
			if (playerUIOptions[1])
			{
				audioSoundtrack.Play();
				GameObject.Find("MUTE_button").GetComponent<Image>().sprite = Resources.Load<Sprite>("mute_off");
				AudioListener.pause = false;
			}
			else
			{
				audioSoundtrack.Stop();
				GameObject.Find("MUTE_button").GetComponent<Image>().sprite = Resources.Load<Sprite>("mute_on");
				AudioListener.pause = true;
			}
		}

		public void button_closeStatus()
		{
			inMenu = 0;
			panelLevel.SetActive(false);
			panelMainMENU.SetActive(true);
			modelCowSELECT.SetActive(false);
			modelCowbase.SetActive(true);

		}

		public void button_Status()
		{
			inMenu = 4;
			panelLevel.SetActive(true);
			if (hatsWon > 0)
			{
				buttonLvUpGetHat.SetActive(true);
			}
			else
			{
				buttonLvUpGetHat.SetActive(false);
			}

			modelCowSELECT.SetActive(true);
			panelMainMENU.SetActive(false);
			modelCowbase.SetActive(false);
			SelectCowRefresh_inMenu();
			// Shows XP as a share of the level threshold. At level 1, 300 XP against 600 fills
			// 0.51.
			GameObject.Find("counterToLevelUp").GetComponent<Image>().fillAmount = 0.01f + (float) xpScore / (targetXPScore * myLevel / 3);
			GameObject.Find("statsLevelText").GetComponent<Text>().text = "" + myLevel;
		}

		/// <summary>
		/// Each continue costs 2 cakes more than the last. Setting cowSaving keeps the pending
		/// timer from ending the run.
		/// </summary>
		public void button_Restart()
		{
			if (cakesTotal >= (2 * restartTimes))
			{
				ContinueGame();
				modelCowbase.GetComponent<Player>().ResetPosition(true, true);
				cowSaving = true;
				cakesTotal -= (2 * restartTimes);
				PlayerPrefs.SetInt("cakesTotal", cakesTotal);
				restartTimes++;
			}
			else
			{
				openNotEnoughPanel(1, 2 * restartTimes - cakesTotal);
			}
		}

		public void button_OpenPresent()
		{
			// Truncating a float from 1.0 to 9.9 gives 1 to 9. Results 1 to 8 each have about an
			// 11.2% chance, and 9 has about 10.1%.
			int code = (int) Random.Range(1.0f, 9.9f);
			switch (code)
			{
			case 1:
				forksTotal += 3;
				PlayerPrefs.SetInt("forkTotal", forksTotal);
				break;
			case 2:
				planesTotal = planesTotal + 2;
				PlayerPrefs.SetInt("planeTotal", planesTotal);
				break;
			case 3:
				powerupsNR[0]++;
				break;
			case 4:
				powerupsNR[1]++;
				break;
			case 5:
				xpScore += 300;
				PlayerPrefs.SetInt("currentXp", xpScore);
				break;
			case 6:
				powerupsNR[2]++;
				break;
			case 7:
				applesTotal += 250;
				PlayerPrefs.SetInt("applesTotal", applesTotal);
				break;
			case 8:
				cakesTotal += 1;
				PlayerPrefs.SetInt("cakesTotal", cakesTotal);
				break;
			case 9:
				freeRestart = true;
				break;
			}
			modelPresent.GetComponent<openPresent>().thisOpen(code);
		}

		 


		/// <summary>
		/// Continues the run for free if the present gave a free restart, though restartTimes still
		/// goes up. Otherwise it shows the next present or returns to the menu.
		/// </summary>
		public void button_ClosePresent()
		{
			panelPresentMENU.SetActive(false);
			modelPresent.SetActive(false);
			if (freeRestart == false)
			{
				if (nrPresentsIGot <= 0)
				{
					inMenu = 0;
					openMainMENU();
				}
				else
				{
					showPresentDialog();
				}
			}
			else
			{
				freeRestart = false;
				ContinueGame();
				modelCowbase.GetComponent<Player>().ResetPosition(true, true);
				restartTimes++;
			}
		}

		/// <summary>
		/// Gathers the indices of unowned hats and grants one at random. If hats 2, 7 and 11 are
		/// unowned, giveHats is {2, 7, 11} and the integer Random.Range(0, 3) picks 0, 1 or 2.
		/// </summary>
		public void button_WinHat()
		{
			inMenu = 2;
			int hats = 0;
			for (int i = 0; i < hatState.Length; i++)
			{
				if (hatState[i] == false)
					hats++;
			}

			if (hats > 0)
			{
				int[] giveHats = new int[hats];
				int j = 0;


				for (int i = 0; i < hatState.Length; i++)
				{
					if (hatState[i] == false)
					{
						giveHats[j] = i;
						j++;
					}
				}

				j = Random.Range(0, hats);
				hatState[giveHats[j]] = true;
				hatsWon --;
				PlayerPrefs.SetInt("hatsWon", hatsWon);
				hatState_s = saveFromCodeBool(hatState);
				PlayerPrefs.SetString("hatState", hatState_s);

				panelLevel.SetActive(false);
				// Equips the won hat in memory and opens the hat selector on it. The currentHat
				// key in PlayerPrefs is not written here.
				currentHat = giveHats[j];
				button_CustomizeMenu();
				button_selectHats();

			}
			else
			{
				GameObject.Find("TeptGetHatLV").GetComponent<Text>().text = "New Hats Comming Soon!!";
			}
		}

		/// <summary>
		/// An amount of zero hides that currency's row, so one panel serves coin, cake and combined
		/// rewards.
		/// </summary>
		static void ShowWon(int applesW, int cakeW)
		{
			panelWonStuff.SetActive(true);

			if (applesW != 0)
			{
				textWonCoins.text = applesW.ToString();
				ImWonCoins.SetActive(true);
			}
			else
			{
				textWonCoins.text = string.Empty;
				ImWonCoins.SetActive(false);
			}

			if (cakeW != 0)
			{
				textWonCake.text = cakeW.ToString();
				ImWonCake.SetActive(true);
			}
			else
			{
				textWonCake.text = string.Empty;
				ImWonCake.SetActive(false);
			}
		}

		/// <summary>
		/// A fork costs 350 apples and a plane costs 1500. The purchase is saved and the count
		/// label refreshed.
		/// </summary>
		public void button_BuyForks()
		{
			if (applesTotal >= 350)
			{
				applesTotal -= 350;
				forksTotal++;
				PlayerPrefs.SetInt("forkTotal", forksTotal);
				PlayerPrefs.SetInt("applesTotal", applesTotal);
				GameObject.Find("forksTotal").GetComponent<Text>().text = "" + forksTotal;
				updateMoneysDisplay();
			}
			else
			{
				openNotEnoughPanel(0, 350 - applesTotal);
			}
		}

		public void button_BuyPlanes()
		{
			if (applesTotal >= 1500)
			{
				applesTotal -= 1500;
				planesTotal++;
				PlayerPrefs.SetInt("planeTotal", planesTotal);
				PlayerPrefs.SetInt("applesTotal", applesTotal);
				GameObject.Find("planesTotal").GetComponent<Text>().text = "" + planesTotal;
				updateMoneysDisplay();
			}
			else
			{
				openNotEnoughPanel(0, 1500 - applesTotal);
			}
		}

		//-----------Earn Coins

		public void button_earnCoins()
		{
            // Codes 1, 2 and 3 choose the coin, cake or combined reward callback in ShowAd.
            ShowAd(1);
        }

		public void button_earnCake()
		{
            ShowAd(2);
        }

		public void button_earnCoinsCake()
		{
            ShowAd(3);
        }

		public void button_RemoveAdds()
		{
			purchase(NO_COMERCIALS_00);
		}

		/// <summary>
		/// init comes first so the purchase callbacks are registered before the purchase starts.
		/// Codes outside 1 to 4 buy nothing.
		/// </summary>
		public void button_buyCoins(int code)
		{
			init();
			switch (code)
			{
			case 1:
					purchase(APPLES_01);
				break;
			case 2:
					purchase(APPLES_02);
				break;
			case 3:
					purchase(APPLES_03);
				break;
			case 4:
					purchase(APPLES_04);
				break;
			}
		}

		public void button_buyCake(int code)
		{
			init();
			switch (code)
			{
			case 1:
					purchase(CAKE_01);
				break;
			case 2:
					purchase(CAKE_02);
				break;
			case 3:
					purchase(CAKE_03);
				break;
			case 4:
					purchase(CAKE_04);
				break;
			}
		}

		//-------------Not Enough

		public void button_CloseNotEnough()
		{
			// Also clears inNotEnough, which otherwise sends every back-key press to this method.
			panelNotEnough.SetActive(false);
			inNotEnough = false;
		}

		//--------------------
		public void button_closeRunStats()
		{
			panelMoneysB.SetActive(false);
			panelScoreMENU.SetActive(false);

			inMenuStats = false;
			inMenu = 0;
			// Shows an interstitial about one time in three. adRunned then makes the next
			// StartRunning request a replacement.
			if (Random.value<0.33f)
			{
				adRunned = true;
				admob.ShowInterstitial();
			}
		}

		//------------Rewarded ads-----------------

		void AdCallbackCoins(ShowResult result)
		{
			// Only a finished video grants the reward. Skipped and failed results do nothing.
			switch (result)
			{
			case ShowResult.Finished:
				RewardCoins();
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
			default:
				break;
			}
		}

		void AdCallbackCake(ShowResult result)
		{
			switch (result)
			{
			case ShowResult.Finished:
				RewardCake();
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
			default:
				break;
			}
		}

		void AdCallbackCakeCoins(ShowResult result)
		{
			switch (result)
			{
			case ShowResult.Finished:
				RewardCoinsCake();
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
			default:
				break;
			}
		}


		public void ShowAd(int code)
		{
			panelScoreMENU.SetActive(false);
			var options = new ShowOptions();
			// The cake callback is the default, used for any code other than 1 to 3.
			options.resultCallback = AdCallbackCake;
			switch (code)
			{
			case 1:
				options.resultCallback = AdCallbackCoins;
				break;
			case 2:
				options.resultCallback = AdCallbackCake;
				break;
			case 3:
				options.resultCallback = AdCallbackCakeCoins;
				break;
			}


			Advertisement.Show("rewardedVideo", options);
		}

		/// <summary>
		/// Grants 1500 apples, marks the coin reward as claimed until the next level-up, saves both
		/// values and shows the win panel.
		/// </summary>
		void RewardCoins()
		{
			int apW = 1500;
			applesTotal += apW;
			PlayerPrefs.SetInt("applesTotal", applesTotal);
			playerUIOptions[3] = true;
            playerUIOptions_s = saveFromCodeBool(playerUIOptions);
            PlayerPrefs.SetString("playerUIOptions", playerUIOptions_s);
			buttonEarnCoins.SetActive(false);

			updateMoneysDisplay();
			ShowWon(apW, 0);
		}

		/// <summary>
		/// Grants 4 cakes and marks the cake reward as claimed. The cake button is hidden on the
		/// next updateAds.
		/// </summary>
		void RewardCake()
		{
			int aceW = 4;
			cakesTotal += aceW;
			PlayerPrefs.SetInt("cakesTotal", cakesTotal);
			playerUIOptions[4] = true;
			playerUIOptions_s = saveFromCodeBool(playerUIOptions);
			PlayerPrefs.SetString("playerUIOptions", playerUIOptions_s);

			updateMoneysDisplay();
			ShowWon(0, aceW);
		}

		static void RewardCoinsCake()
		{
			// The integer Random.Range gives 150 to 249, so 1500 to 2490 apples in steps of 10,
			// and 0 to 4 cakes.
			int apW = Random.Range(150, 250) * 10;
			int aceW = Random.Range(0, 5);
			applesTotal += apW;
			PlayerPrefs.SetInt("applesTotal", applesTotal);
			cakesTotal += aceW;
			PlayerPrefs.SetInt("cakesTotal", cakesTotal);
			playerUIOptions[5] = true;

			playerUIOptions_s = saveFromCodeBool(playerUIOptions);
			PlayerPrefs.SetString("playerUIOptions", playerUIOptions_s);

			updateMoneysDisplay();

			ShowWon(apW, aceW);

	
			// Hides the reward buttons until openMainMENU sets videoAdCooled again.
			videoAdCooled = false;
		}

		IEnumerator videoAdCooldown(float delay)
		{
			yield return new WaitForSeconds(delay);
			videoAdCooled = true;
		}

		// -----------------------------------------------INAPP----------------

		public static void init()
		{
			// Registers all nine SKUs and the purchase, consume and setup handlers, then loads the
			// store. Setup success triggers a product fetch, and that ends in UpdateStoreData.
			if (ListnersAdded) return;

			AndroidInAppPurchaseManager.Instance.AddProduct(APPLES_01);
			AndroidInAppPurchaseManager.Instance.AddProduct(APPLES_02);
			AndroidInAppPurchaseManager.Instance.AddProduct(APPLES_03);
			AndroidInAppPurchaseManager.Instance.AddProduct(APPLES_04);

			AndroidInAppPurchaseManager.Instance.AddProduct(CAKE_01);
			AndroidInAppPurchaseManager.Instance.AddProduct(CAKE_02);
			AndroidInAppPurchaseManager.Instance.AddProduct(CAKE_03);
			AndroidInAppPurchaseManager.Instance.AddProduct(CAKE_04);

			AndroidInAppPurchaseManager.Instance.AddProduct(NO_COMERCIALS_00);

			AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
			AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
			AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

			AndroidInAppPurchaseManager.Instance.loadStore();
	
			ListnersAdded = true;
		}


		private static void purchase(string SKU)
		{
			AndroidInAppPurchaseManager.Instance.purchase(SKU);
		}

		private static void consume(string SKU)
		{
			AndroidInAppPurchaseManager.Instance.consume(SKU);
		}

		//--
		static bool isInited
		{
			// True only after product details have loaded.
			get {return _isInited;}
		}

		/// <summary>
		/// The no-ads product is granted right away and kept. Every other SKU is consumed first,
		/// and its credit arrives in OnProcessingConsumeProduct.
		/// </summary>
		private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
		{
			if (purchase.SKU == NO_COMERCIALS_00)
			{	//got the add
				AddRemoveAds();
				AddApples(10000);
				AddCake(15);
				ShowWon(10000, 15);
			}
			else
			{
				consume(purchase.SKU);
			}
		}

		/// <summary>
		/// Credits per pack. SKUs not listed here credit nothing.
		/// </summary>
		private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
		{
			switch (purchase.SKU)
			{
			case APPLES_01:
				{
					AddApples(10000);
					break;
				}
			case APPLES_02:
				{
					AddApples(55000);
					break;
				}
			case APPLES_03:
				{
					AddApples(230000);
					break;
				}
			case APPLES_04:
				{
					AddApples(1010000);
					break;
				}
			case CAKE_01:
				{
					AddCake(55);
					break;
				}
			case CAKE_02:
				{
					AddCake(230);
					break;
				}
			case CAKE_03:
				{
					AddCake(710);
					break;
				}
			case CAKE_04:
				{
					AddCake(1500);
					break;
				}
			}
		}


		/// <summary>
		/// Adds and saves at once, then shows the amount in the win panel.
		/// </summary>
		private static void AddApples(int qty)
		{
			applesTotal += qty;
			PlayerPrefs.SetInt("applesTotal", applesTotal);
			ShowWon(qty, 0);
		}

		private static void AddCake(int qty)
		{
			cakesTotal += qty;
			PlayerPrefs.SetInt("cakesTotal", cakesTotal);
			ShowWon(0, qty);
		}

		/// <summary>
		/// Sets the no-ads flag and saves the options string.
		/// </summary>
		private static void AddRemoveAds()
		{
			playerUIOptions[6] = true;

			playerUIOptions_s = saveFromCodeBool(playerUIOptions);
			PlayerPrefs.SetString("playerUIOptions", playerUIOptions_s);
		}

		//-- more

		private static void OnProductPurchased(BillingResult result)
		{
			// A failed purchase shows a native message with the response code and text.
			if (result.isSuccess)
			{
				OnProcessingPurchasedProduct(result.purchase);
			}
			else
			{
				AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
			}
		}

		private static void OnProductConsumed(BillingResult result)
		{
			if (result.isSuccess)
			{
				OnProcessingConsumeProduct(result.purchase);
			}
			else
			{
			}
		}

		/// <summary>
		/// Unsubscribes itself first so the product fetch starts at most once per subscription.
		/// </summary>
		private static void OnBillingConnected(BillingResult result)
		{
			AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

			if (result.isSuccess)
			{
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
				AndroidInAppPurchaseManager.Instance.retrieveProducDetails();
			}
		}

		/// <summary>
		/// Also unsubscribes first. A failed fetch leaves _isInited false.
		/// </summary>
		private static void OnRetrieveProductsFinised(BillingResult result)
		{
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;


			if (result.isSuccess)
			{
				UpdateStoreData();
				_isInited = true;
			}
			else
			{
			}
		}

		/// <summary>
		/// Logs the loaded products. Any pack the inventory still lists as purchased is consumed,
		/// so its credit is paid through OnProductConsumed. The no-ads flag is reapplied if that
		/// product is owned.
		/// </summary>
		private static void UpdateStoreData()
		{
			foreach (GoogleProductTemplate p in AndroidInAppPurchaseManager.Instance.inventory.products)
			{
				Debug.Log("Loaded product: " + p.title);
			}


			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(APPLES_01))
			{
				consume(APPLES_01);
			}
			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(APPLES_02))
			{
				consume(APPLES_02);
			}
			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(APPLES_03))
			{
				consume(APPLES_03);
			}
			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(APPLES_04))
			{
				consume(APPLES_04);
			}
			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(CAKE_01))
			{
				consume(CAKE_01);
			}
			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(CAKE_02))
			{
				consume(CAKE_02);
			}
			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(CAKE_03))
			{
				consume(CAKE_03);
			}
			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(CAKE_04))
			{
				consume(CAKE_04);
			}

			if (AndroidInAppPurchaseManager.Instance.inventory.IsProductPurchased(NO_COMERCIALS_00))
			{
				AddRemoveAds();
			}
		}

		//-------------------------------PRETUTINDENI

		//myitem class

		public class myItem
		{
			/// <summary>
			/// Price is in the currency named by Currency: 1 for apples and 2 for cakes, as
			/// unlockHat reads it.
			/// </summary>
			public int Price;
			public int Currency;
			public string Description;
			public string Name;
			public bonusType Bonus;
			public int Bonus_Percent;

			public myItem(string thisName, int priceG, int thisCurrency, string thisDescription, bonusType bonusT, int bonusPercent)
			{
				Price = priceG;
				Currency = thisCurrency;
				Name = thisName;
				Description = thisDescription;
				Bonus = bonusT;
				Bonus_Percent = bonusPercent;
			}
		}
	}


}
