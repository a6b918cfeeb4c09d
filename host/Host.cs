// The start: plays the engine's part. It builds each scene the game loads from placeholder objects wired as the
// scripts expect (no art), loads MainMenu, runs frames and takes a player's input as commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static class Host
{
	/// <summary>
	/// Reads one command per line until input ends, a line reads "quit" once trimmed, or the game
	/// has called Application.Quit; each line goes to Run.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	public static void Start()
	{
		Engine.scenes = new() { ("MainMenu", MainMenu), ("VehicleSelection", VehicleSelection), ("LevelSelection", LevelSelection), ("Level1", Level1), ("FreeMode", FreeMode) };
		// LoadLevel only marks MainMenu as pending. Step's first frame builds it and wakes its
		// objects, and the second frame runs their Start. Builders can set script fields before
		// Awake runs, because Frame holds activation messages back until the builder returns.
		Application.LoadLevel("MainMenu");
		// Registration order fixes the scene indices that LoadLevel(int) and loadedLevel use:
		// MainMenu 0, VehicleSelection 1, LevelSelection 2, Level1 3, FreeMode 4.
		Step();
	}

	/// <summary>A frame; after a scene load one more, so the new scene has started before the next input.</summary>
	static void Step()
	{
		// For example, "click MainMenuScript.PlayClicked" loads the shop at the end of its frame,
		// and the second frame runs the shop's Start, so the next click finds it ready.
		if (Engine.Frame()) Engine.Frame();
	}

	public static void Run(string line)
	{
		// Empty words are dropped, so extra spaces do no harm; a blank line has no first word and
		// gets the help text.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A missing word, an unknown name or a bad number throws here; its message is printed and
		// no frame runs for that command.
		try
		{
			switch (word.FirstOrDefault())
			{
				case "click":
					string[] target = word[1].Split('.');
					// Takes the first active component whose type name matches, in the order the
					// objects were created.
					Component script = Engine.Active().SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == target[0])
						?? throw new Exception("no active " + target[0]);
					// GetMethod finds public methods only. Each parameter takes the next word,
					// converted with the invariant culture, so "click GamePlayScript.Brakes true"
					// passes a bool and "click Slider.set_value 0.25" passes a float through the
					// property setter.
					object[] args = script.GetType().GetMethod(target[1]).GetParameters()
						.Select((p, i) => Convert.ChangeType(word[2 + i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
					// The call is sent as a message, so an exception inside the method is logged
					// as an error instead of reaching the catch below.
					Engine.Send(script, target[1], args);
					break;
				case "key":
					// The key counts for the Step below and is cleared after it.
					Input.pressed = Enum.Parse<KeyCode>(word[1]);
					break;
				case "wait":
					// Runs frames of 1/32 s until the seconds are covered: "wait 2" runs 64 frames
					// and "wait 0.5" runs 16. Returning skips the Step below, so a load in the
					// last frame starts only with the next command.
					for (float t = 0; t < float.Parse(word[1], CultureInfo.InvariantCulture); t += Engine.frame) Engine.Frame();
					return;
				case "touch":
				case "hit":
					// With no second object, the contact comes from the selected car. It is
					// reported to both sides: "touch" sends OnTriggerEnter with the other side's
					// collider, and "hit" sends OnCollisionEnter with a Collision naming the other
					// object.
					GameObject other = Find(word[1]), by = word.Length > 2 ? Find(word[2]) : VehicleManagerScript.SelectedCar;
					Contact(by, other, word[0] == "touch");
					Contact(other, by, word[0] == "touch");
					break;
				case "tap":
					// As the event system does, a disabled filter lets every hit count.
					ICanvasRaycastFilter filter = Find(word[1]).GetComponent<ICanvasRaycastFilter>();
					// The point is in screen space and no camera is passed; no click or frame
					// follows, so only the filter's answer is printed.
					bool counts = !((Behaviour)filter).enabled || filter.IsRaycastLocationValid(
						new Vector2(float.Parse(word[2], CultureInfo.InvariantCulture), float.Parse(word[3], CultureInfo.InvariantCulture)), null);
					Console.WriteLine(counts ? "tap counts" : "tap ignored");
					return;
				case "show":
					// The state is printed as it stands; no frame runs.
					Show();
					return;
				default:
					Console.WriteLine("commands: click <Script>.<Method> [arg], key <KeyCode>, wait <seconds>, touch|hit <object> [<by>], tap <object> <x> <y>, show, quit");
					return;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			return;
		}
		// Only click, key, touch and hit reach this point.
		Step();
		Input.pressed = null;
	}

	/// <summary>
	/// Only active objects are found, so a hidden dialog counts as absent; Run prints the thrown
	/// message.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception("no active " + name);

	/// <summary>Reports a contact to the behaviours of one object; none when the other's collider is off.</summary>
	static void Contact(GameObject to, GameObject from, bool trigger)
	{
		// An object without a collider gets an enabled BoxCollider on its first contact; a script
		// that later disables it stops contacts from that side.
		Collider collider = from.GetComponent<Collider>() ?? from.AddComponent<BoxCollider>();
		if (!collider.enabled) return;
		// Every MonoBehaviour gets the message, enabled or not; Send skips those that lack the
		// method.
		foreach (MonoBehaviour b in to.GetComponents<MonoBehaviour>())
			Engine.Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? collider : new Collision { gameObject = from });
	}

	static void Show()
	{
		// Prints one line per active object: its name, then any Text in quotes, " disabled" for a
		// disabled Button, the sprite's name, a fill below 1, and " transparent" at alpha 0, as in
		// Cash "500".
		foreach (GameObject g in Engine.Active())
		{
			Text text = g.GetComponent<Text>();
			Image image = g.GetComponent<Image>();
			Button button = g.GetComponent<Button>();
			Console.WriteLine(g.name + (text != null ? " \"" + text.text + "\"" : "") + (button != null && !button.enabled ? " disabled" : "")
				+ (image?.sprite != null ? " sprite " + image.sprite.name : "") + (image?.fillAmount < 1 ? " fill " + image.fillAmount : "")
				+ (image?.color.a == 0 ? " transparent" : ""));
		}
		// PlayerPrefs follow in key order, as the SortedDictionary keeps them.
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// Parenting goes before SetActive so that the activation is judged against the hierarchy.
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.SetParent(parent.transform);
		// Objects start active; passing false makes one start hidden, as the dialogs do.
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

	static void MainMenu()
	{
		MainMenuScript menu = Add<MainMenuScript>("MainMenu");
		menu.ExitDialouge = Obj("ExitDialouge", active: false);
		menu.RateDialouge = Obj("RateDialouge", active: false);
		menu.Ad2 = Add<AudioSource>("Ad2");
		menu.Bg_img = Add<Image>("Background");
		// Five sprites, Background1 to Background5, for the menu script to choose from.
		menu.sprit = Enumerable.Range(1, 5).Select(i => new Sprite { name = "Background" + i }).ToArray();
		menu.Loading = Obj("Loading");
		menu.PrivacyDial = Obj("PrivacyDial", active: false);
		GameObject sound = Obj("MainMenuSound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<musicScript>();
		// A 2x1 mask: the left pixel opaque, the right one transparent; the rect's pivot at its centre.
		Texture2D mask = new Texture2D(2, 1) { name = "MaskedButton" };
		mask.SetPixel(0, 0, new Color(1, 1, 1, 1));
		Image button = Add<Image>("MaskedButton");
		// The sprite covers the whole 2x1 texture; the 200x100 rect centred at (100, 50) spans
		// screen x 0 to 200 and y 0 to 100.
		button.sprite = new Sprite { name = "MaskedButton", texture = mask, rect = new Rect(0, 0, 2, 1) };
		button.rectTransform.rect = new Rect(0, 0, 200, 100);
		button.rectTransform.position = new Vector3(100, 50, 0);
		button.gameObject.AddComponent<AlphaButtonClickMask>();
		// Level1 adds the same settings panel.
		Settings();
		Add<ISMediationManager>("ISMediationManager");
	}

	static void Settings()
	{
		SettingScript settings = Add<SettingScript>("Settings");
		settings.a1 = Obj("a1", settings.gameObject);
		settings.a2 = Obj("a2", settings.gameObject);
		settings.a3 = Obj("a3", settings.gameObject);
		// The slider is a child of the panel, so hiding the panel hides it.
		settings.music = Add<Slider>("MusicSlider", settings.gameObject);
	}

	static void VehicleSelection()
	{
		BusSelectionScript shop = Add<BusSelectionScript>("VehicleSelection");
		shop.Btn = Obj("Btn", active: false);
		shop.cashText = Add<Text>("Cash");
		shop.BuyButton = Obj("BuyButton", active: false);
		shop.SelectButton = Obj("SelectButton");
		shop.BuyDialog = Obj("BuyDialog", active: false);
		shop.NotEnoughCashDialog = Obj("NotEnoughCashDialog", active: false);
		shop.Locked = Obj("Locked", active: false);
		shop.VideoButton = Obj("VideoButton");
		shop.Loading = Obj("Loading", active: false);
		shop.BusPriceText = Add<Text>("Price");
		// One price per vehicle, in the order of Cars; only Vehicle1 starts shown.
		shop.busPrices = new[] { 1000, 2000, 3000, 4000, 5000, 6000 };
		shop.Cars = Enumerable.Range(1, 6).Select(i => Obj("Vehicle" + i, active: i == 1)).ToArray();
		Add<ISMediationManager>("ISMediationManager");
	}

	static void LevelSelection()
	{
		LevelSelectionScript picker = Add<LevelSelectionScript>("LevelSelection");
		picker.LocksParent = Obj("LevelButtons");
		// Each button's only child is its "Lock" image, which the tests read as GetChild(0).
		for (int i = 1; i <= 20; i++)
			Add<Image>("Lock", Add<Button>("LevelButton" + i, picker.LocksParent).gameObject);
		picker.Loading = Obj("Loading", active: false);
		Add<ISMediationManager>("ISMediationManager");
	}

	/// <summary>The vehicles, their sounds and crash dialog, the pause menu and the ads; FreeMode holds just these.</summary>
	static void FreeMode()
	{
		foreach (string sound in new[] { "checkPointSoundEffect", "winerSoundEffect", "LoseAudioEffect" })
			Add<AudioSource>(sound);
		GameObject crashed = Obj("CrashedImage", active: false), stuntFailed = Obj("StuntFailedDialouge", active: false);
		Image bar = Add<Image>("videoBar", stuntFailed);
		VehicleManagerScript vehicles = Add<VehicleManagerScript>("Vehicles");
		// Seven cars, Vehicle0 to Vehicle6, hidden and tagged Player under Vehicles. Each has a
		// Rigidbody, a collider and a pointScript, and all share one crash image, one stunt-failed
		// dialog and one video bar.
		vehicles.Cars = Enumerable.Range(0, 7).Select(i =>
		{
			GameObject car = Obj("Vehicle" + i, vehicles.gameObject, false, "Player");
			car.AddComponent<Rigidbody>();
			car.AddComponent<BoxCollider>();
			pointScript points = car.AddComponent<pointScript>();
			points.StuntFailedDialouge = stuntFailed;
			points.CrashedImage = crashed;
			points.videoBar = bar;
			return car;
		}).ToArray();
		Add<PauseScript>("Pause").Pausedialouge = Obj("PauseDialouge", active: false);
		Add<ISMediationManager>("ISMediationManager");
	}

	static void Level1()
	{
		GamePlayScript game = Add<GamePlayScript>("GamePlay");
		// FreeMode runs after GamePlay exists, and the pause dialog is then read from the Pause
		// object that FreeMode made; GameObject.Find finds it because Pause is active.
		FreeMode();
		game.PauseDialouge = GameObject.Find("Pause").GetComponent<PauseScript>().Pausedialouge;
		game.Controls = Obj("Controls", active: false);
		game.CARControls = Obj("CARControls", game.Controls);
		game.BikeControls = Obj("BikeControls", game.Controls);
		game.RCC = Add<RCC_MobileButtons>("RCC", game.Controls);
		game.Starttext = Add<Text>("StartText");
		game.levelText = Add<Text>("LevelText");
		game.EnemiesScore = Add<Text>("EnemiesScore");
		game.CompleteImg = Obj("CompleteImg", active: false);
		game.FailedImg = Obj("FailedImg", active: false);
		GameCompleteScript complete = Add<GameCompleteScript>("CompleteDialog", active: false);
		game.CompleteDialog = complete.gameObject;
		// The complete dialog's CashText and GamePlay's RewardCash are one Text.
		game.RewardCash = complete.CashText = Add<Text>("RewardCash", game.CompleteDialog);
		game.FailDialog = Add<GameFailedScript>("FailDialog", active: false).gameObject;
		Obj("BackLights");

		LevelsHandlerScript levels = Add<LevelsHandlerScript>("Levels");
		levels.CarsPositions = Obj("CarsPositions");
		// The car's start pose; a yaw of 90 makes forward point along +x.
		levels.CarsPositions.transform.position = new Vector3(0, 1, -50);
		levels.CarsPositions.transform.rotation = Quaternion.Euler(0, 90, 0);
		// Builds twenty sets, Checkpoints1 to Checkpoints20. In each, CheckPoint1 is shown,
		// CheckPoint2 is hidden at z 50 and finalPos is hidden at z 100, each tagged as the
		// scripts expect.
		for (int i = 1; i <= 20; i++)
		{
			GameObject level = Obj("Checkpoints" + i, levels.gameObject);
			Obj("CheckPoint1", level, true, "CheckPoint").transform.rotation = Quaternion.Euler(10, 45, 5);
			Obj("CheckPoint2", level, false, "CheckPoint").transform.position = new Vector3(0, 0, 50);
			Obj("finalPos", level, false, "finalPos").transform.position = new Vector3(0, 0, 100);
		}
		Obj("finalPos1", tag: "finalPos1");
		Obj("Finish", tag: "Finish");
		Obj("hurdle", tag: "hurdle");
		// Target gets its collider up front, so a script can disable it and end later hits.
		Obj("Target", tag: "Target").AddComponent<BoxCollider>();
		Add<finalPositionScript>("RaceFinish");
		Obj("AICar", tag: "AICAR");
		Add<NosPickerScript>("NosPicker");
		Add<VehicleNitro>("Nitro").NosImg = Add<Image>("NosImg");
		Settings();

		Add<DandaScript>("Danda");
		Add<JhulaScript>("Jhula");
		Material water = new Material();
		water.SetVector("WaveSpeed", new Vector4(19, 9, -16, -7));
		water.SetFloat("_WaveScale", 0.12f);
		// The Scenery test checks that the water sets "_WaveOffset" on this shared material.
		Add<WaterBasic>("Water").gameObject.AddComponent<Renderer>().sharedMaterial = water;
	}
}
