// The scene that the engine would load: the objects that the game's scripts look up by name or tag,
// with the components they get from them and the values the scene sets on public fields. Art, sound
// and models are blank placeholders. Also the host's commands that act on it.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using VacuumShaders.CurvedWorld;

public static class Scene
{
	// A canvas and what sits under it: '$' a Text, '#' an Image, '/' a child of the part before it.
	static readonly string[] canvases =
	{
		"Canvas_Main_MENU MUTE_button# InfoAppleQty$ InfoCakeQty$ button_RewardMM",
		"Canvas_Score_MENU scoreMText$ scoreMCurrentS$ scoreMBestS$ scoreMCoins$ button_RewardMS",
		"Canvas_RestartMENU timerTimeText$ restartPrice$",
		"Canvas_PresentMENU",
		"Canvas_Power powerBar#",
		"Canvas_Upgrades btnTextUp_1$ btnTextUp_2$ btnTextUp_3$ btnTextUp_4$ btnTextUp_5$ btnTextUp_6$ btnTextUp_7$ counterUP_1# counterUP_2# counterUP_3# counterUP_4# counterUP_5# counterUP_6# counterUP_7#",
		"Canvas_Shop",
		"Canvas_Get earnCoins earnCake earnCoinsCake forksTotal$ planesTotal$",
		"Canvas_Status_MENU statsLevelText$ counterToLevelUp# buttonGetHat TeptGetHatLV$",
		"Canvas_CurrentMission",
		"Canvas_MoneysTotal coinTotalB$ cakeTotalB$",
		"Canvas_NotEnoughCash needMoreWhat$",
		"Canvas_RunningNow currentRunScoreTx$ currentRunCoinTx$ scoreMultiplierTx$ counterToRecord# button_Plane button_ForkRun/forksRunText$ button_RageRun/rageRunText$ button_CloudsRun/cloudsRunText$ button_MagnetRun/magnetRunText$",
		"Canvas_PauseMenu",
		"Canvas_Winnings_MENU wonMCoins$ wonCoinsIm wonMCake$ wonCakeIm",
		"Canvas_FirstTutorial",
		"Canvas_CloseAsk",
		"Canvas_B_COW_SELECTOR",
		"Canvas_F_COW_SELECTOR InfoName$ InfoBonus$ InfoUnlockStatus$ Text_priceButton$ ImagePriceButton panelCowButtons panelHatButtons panel_CowBottom",
		"Canvas_B_HAT_SELECTOR",
	};

	static readonly string[] presentRewards = { "forks", "planes", "rage", "clouds", "xp", "magnet", "coins", "cake", "free continue" };

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		return go;
	}

	static GameObject Cow(int id)
	{
		GameObject cow = Make("cow" + id);
		cow.AddComponent<Animator>();
		Make("Character1_Head", cow).transform.localPosition = new Vector3(0, 1.8f, 0.6f);
		return cow;
	}

	// A track piece: 200 long and centred on its position, with a floor whose top is at 0.7.
	static GameObject Piece(string name)
	{
		GameObject piece = Make(name, null, "gamePrefab");
		piece.AddComponent<MoveElement_Chunk>();
		BoxCollider floor = piece.AddComponent<BoxCollider>();
		floor.center = new Vector3(0, 0.2f, 0);
		floor.size = new Vector3(15, 1, GameManager.chunkSize);
		return piece;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	// Loads the scene, with progress in the PlayerPrefs file named.
	public static void Load(string prefsFile)
	{
		Engine.Reset();
		PlayerPrefs.Open(prefsFile);
		GameObject[] cows = Enumerable.Range(0, 4).Select(Cow).ToArray();
		GameObject[] hats = Enumerable.Range(0, 20).Select(i => Make("hat" + i)).ToArray();

		GameObject manager = Make("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		manager.AddComponent<AdMobPlugin>();
		manager.AddComponent<AudioSource>();
		game.BendControl = manager.AddComponent<CurvedWorld_GlobalController>();
		game.cowState = new[] { true, false, false, false };
		game.hatState = new bool[20];
		game.itemLevel = Enumerable.Repeat(1, 7).ToArray();
		game.currentAudioClip = new[] { Clip("menuMusic"), Clip("runMusic") };
		game.start_deal = new[] { Piece("start0"), Piece("start1") };
		game.bucati_deal = Enumerable.Range(0, 4).Select(i => Piece("piece" + i)).ToArray();
		game.myCowsPrefabs = cows;

		GameObject cowbase = Make("cowbase", null, "Player");
		Player player = cowbase.AddComponent<Player>();
		cowbase.AddComponent<Rigidbody>();
		BoxCollider body = cowbase.AddComponent<BoxCollider>();
		body.center = new Vector3(0, 1.3f, 0);
		body.size = new Vector3(1, 1.2f, 1);
		cowbase.AddComponent<AudioSource>();
		Make("VACA", cowbase);
		player.sCows = cows;
		player.myPalarii = hats;
		player.sPlaca = Make("surfboard");
		player.sHorns = Make("horns");
		player.sPlane = Make("plane");
		player.bucatiNori = Make("clouds", null, "gamePrefab");
		player.sparksToSpawn = Make("sparks");
		player.sparksToSpawnR = Make("sparksRage");
		player.sparksToSpawnW = Make("sparksWings");
		player.sparksToSpawnO = Make("sparksBonus");
		player.currentAudioClip = new[] { Clip("swipeSound"), Clip("jumpSound") };

		GameObject camera = Make("Main Camera");
		camera.transform.position = new Vector3(0, 6, -10);
		camera.AddComponent<camera_ActiveDeactive>();
		camera.AddComponent<AbstractTargetFollower>().m_Target = cowbase.transform;
		camera.AddComponent<PlayerCamera>();

		GameObject cowSelect = Make("COWSELECT_3D");
		cowSelect.transform.position = new Vector3(0, 8, -23);
		cowSelect.AddComponent<CowSelector>().myPalarii = hats;
		GameObject hatSelect = Make("HATSELECT_3D");
		hatSelect.AddComponent<HatSelector>().sHats = hats;

		GameObject present = Make("presentWon");
		openPresent presentScript = present.AddComponent<openPresent>();
		presentScript.presentClosed = Make("closed", present);
		presentScript.presentOpen = Make("open", present);
		presentScript.presentRewards = presentRewards.Select(reward => Make(reward, present)).ToArray();

		GameObject door = Make("door", null, "UsiSura");
		door.AddComponent<Animator>();

		GameObject[] panels = canvases.Select(Canvas).ToArray();
		GameObject power = panels.First(panel => panel.name == "Canvas_Power");
		power.AddComponent<countdownPower>().powerBar = power.transform.Find("powerBar").GetComponent<Image>();

		Engine.Load(new[] { manager, cowbase, camera, cowSelect, hatSelect, present, door }.Concat(panels).ToArray());
	}

	static GameObject Canvas(string spec)
	{
		string[] parts = spec.Split(' ');
		GameObject canvas = Make(parts[0]);
		foreach (string path in parts.Skip(1))
		{
			GameObject parent = canvas;
			foreach (string part in path.Split('/'))
			{
				string name = part.TrimEnd('$', '#');
				GameObject go = parent.transform.Find(name)?.gameObject ?? Make(name, parent);
				if (part.EndsWith("$"))
					go.AddComponent<Text>();
				if (part.EndsWith("#"))
					go.AddComponent<Image>();
				parent = go;
			}
		}
		return canvas;
	}

	// A button of the UI: calls GameManager's public method, with its argument if it takes one, in a frame.
	public static void Click(string method, string argument = null)
	{
		var info = typeof(GameManager).GetMethod(method);
		object[] args = info.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray();
		info.Invoke(GameManager.get, args);
		Engine.Frame();
	}

	// The mouse goes down, and then moves by dx, dy.
	public static void Swipe(float dx, float dy)
	{
		Input.PressMouse();
		Engine.Frame();
		Input.mousePosition += new Vector3(dx, dy, 0);
	}

	// A pickup or obstacle on the track, distance ahead of the cow in lane -1, 0 or 1, on the piece
	// that carries it. A truck is an obstacle that drives toward the cow.
	public static GameObject Put(string tag, int lane, float distance)
	{
		GameObject thing = new GameObject(tag) { tag = tag == "truck" ? "Obstacol" : tag };
		Collider shape;
		if (tag == "coin")
		{
			shape = thing.AddComponent<CapsuleCollider>();
			thing.AddComponent<GetThisOver>();
		}
		else if (tag == "Obstacol" || tag == "fingRamp" || tag == "truck")
		{
			BoxCollider box = thing.AddComponent<BoxCollider>();
			box.size = new Vector3(3, 3, 2);
			shape = box;
			thing.AddComponent<rageDestroy>();
			if (tag == "truck")
				thing.AddComponent<GetTirMove>().tirSpeed = 10;
		}
		else
			shape = thing.AddComponent<BoxCollider>();
		shape.isTrigger = true;
		shape.center = new Vector3(0, 1.5f, 0);
		thing = UnityEngine.Object.Instantiate(thing);
		float z = Player.get.transform.position.z + distance;
		thing.transform.position = new Vector3(lane * 5, 0, z);
		thing.transform.parent = GameObject.FindGameObjectsWithTag("gamePrefab")
			.FirstOrDefault(piece => Math.Abs(piece.transform.position.z - z) <= GameManager.chunkSize / 2)?.transform;
		return thing;
	}

	// The screen: the active canvases with their texts and bars, then the cow and the menu's models.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		foreach (GameObject canvas in Engine.Roots().Where(go => go.name.StartsWith("Canvas_") && go.activeSelf))
		{
			screen.Append("[" + canvas.name + "]");
			foreach (GameObject part in Parts(canvas))
			{
				Text text = part.GetComponent<Text>();
				Image image = part.GetComponent<Image>();
				screen.Append("  " + part.name + (text != null ? " \"" + text.text + "\"" : "")
					+ (image != null ? " " + (image.sprite?.name ?? image.fillAmount.ToString("0.00")) : ""));
			}
			screen.AppendLine();
		}
		GameObject cowbase = GameObject.Find("cowbase");
		if (cowbase != null)
			screen.AppendLine("cow at " + cowbase.transform.position + ", speed " + GameManager.get.dspeed + ", wearing " + Wearing(cowbase));
		foreach (string model in new[] { "COWSELECT_3D", "presentWon" })
		{
			GameObject go = GameObject.Find(model);
			if (go != null)
				screen.AppendLine(model + ": " + Wearing(go));
		}
		return screen.ToString();
	}

	// The shown parts below an object, each followed by its own.
	public static System.Collections.Generic.IEnumerable<GameObject> Parts(GameObject go) =>
		go.transform.Cast<Transform>().Select(t => t.gameObject).Where(child => child.activeSelf).SelectMany(child => new[] { child }.Concat(Parts(child)));

	static string Wearing(GameObject go) => string.Join(" ", Parts(go).Select(part => part.name).Where(name => !name.StartsWith("sparks") && name != "Character1_Head" && name != "VACA"));
}
