// One short test a job (shared/JOBS.md), played through the host's commands, then the rules the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, PlayerPrefs, Time and Console are static, so tests run one at a time. Each constructor
/// clears PlayerPrefs, restores the time scale and loads MainMenu again, while Time.time and any
/// objects kept across loads carry over.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Touches the level's three markers in order, then gives the complete dialog two seconds to
	/// appear.
	/// </summary>
	static readonly string[] WinLevel = { "touch CheckPoint1", "touch CheckPoint2", "touch finalPos", "wait 2" };
	/// <summary>
	/// Console output is captured here from the constructor on; Printed reads all of it and ToLevel
	/// empties it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Host.Start();
	}

	string Printed => output.ToString();
	static void Play(params string[] commands) { foreach (string c in commands) Host.Run(c); }
	static bool Shown(string name) => GameObject.Find(name) != null;
	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static string Text(string name) => Get<Text>(name).text;
	/// <summary>
	/// Single fails unless exactly one of Vehicle1 to Vehicle6 is shown, so this also checks that
	/// the shop shows one vehicle at a time.
	/// </summary>
	static int VehicleOnShow() => Enumerable.Range(1, 6).Single(i => Shown("Vehicle" + i));
	/// <summary>
	/// The lock image is the button's first child, as Host.LevelSelection builds it.
	/// </summary>
	static float LockAlpha(int level) => GameObject.Find("LevelButton" + level).transform.GetChild(0).GetComponent<Image>().color.a;

	/// <summary>
	/// "RightClicked" becomes "click BusSelectionScript.RightClicked". Each click is followed by
	/// its frames, so the shop has started before the first shop click.
	/// </summary>
	static void ToShop(params string[] clicks) =>
		Play(clicks.Select(c => "click BusSelectionScript." + c).Prepend("click MainMenuScript.PlayClicked").ToArray());

	/// <summary>Plays the level with the chosen vehicle until the countdown ends, forgetting what was printed.</summary>
	void ToLevel(int level, params string[] shop)
	{
		ToShop(shop.Append("SelectButtonClicked").ToArray());
		// SelectLevel takes a zero-based index, so ToLevel(1) passes 0. "wait 2" covers the level
		// list's loading screen and "wait 3" covers the countdown.
		Play("wait 2", "click LevelSelectionScript.SelectLevel " + (level - 1), "wait 3");
		output.GetStringBuilder().Clear();
	}

	[Fact]
	public void MainMenuOpens()
	{
		// The first open writes the defaults: Tick 1 and Music 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Tick"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Music"));
		Assert.True(Shown("PrivacyDial"));
		Assert.Contains("StartApp: banner STANDARD added at TOP", Printed);
		Assert.StartsWith("Background", Get<Image>("Background").sprite.name);
		Assert.True(Shown("Loading"));
		// The loading screen is gone within two seconds, after the splash ad.
		Play("wait 2");
		Assert.False(Shown("Loading"));
		Assert.Contains("StartApp: splash shown", Printed);
		ToShop();
		// Music changed while away is applied to both sound sources when the menu opens again.
		PlayerPrefs.SetFloat("Music", 0.5f);
		Play("click BusSelectionScript.BackButtonClicked");
		Assert.Equal(0.5f, Get<AudioSource>("Ad2").volume);
		Assert.Equal(0.5f, Get<AudioSource>("MainMenuSound").volume);
	}

	[Fact]
	public void RatePromptEverySecondOpenUntilRated()
	{
		// Each reopen is one more menu visit. The prompt shows on the second visit and Later hides
		// it. After two more visits, Like opens the store page, and two further visits show
		// nothing.
		string[] reopen = { "click MainMenuScript.PlayClicked", "click BusSelectionScript.BackButtonClicked" };
		Assert.False(Shown("RateDialouge"));
		Play(reopen);
		Assert.True(Shown("RateDialouge"));
		Play("click MainMenuScript.LaterClicked");
		Assert.False(Shown("RateDialouge"));
		Play(reopen.Concat(reopen).Append("click MainMenuScript.LikeClicked").ToArray());
		Assert.Contains("OpenURL: market://details?id=com.example.megarampstunts", Printed);
		Assert.False(Shown("RateDialouge"));
		Play(reopen.Concat(reopen).ToArray());
		Assert.False(Shown("RateDialouge"));
	}

	[Fact]
	public void Exit()
	{
		// Escape opens the exit dialog along with an interstitial. Cancel hides it, and confirm
		// quits, the quit being the last thing printed.
		Play("key Escape");
		Assert.True(Shown("ExitDialouge"));
		Assert.Contains("IronSource: interstitial shown", Printed);
		Play("click MainMenuScript.CancleExit");
		Assert.False(Shown("ExitDialouge"));
		Play("key Escape", "click MainMenuScript.ConfirmExit");
		Assert.EndsWith("Application: quit\n", Printed);
	}

	[Fact]
	public void MenuLinks()
	{
		// Both links are opened, and Play still leads to the shop.
		Play("click MainMenuScript.PrivacyClicked", "click MainMenuScript.MoreApps_Clicked", "click MainMenuScript.PlayClicked");
		Assert.Contains("OpenURL: http://privacy.example/2018/05/privacy-policy.html", Printed);
		Assert.Contains("OpenURL: market://search?q=Example+Studio", Printed);
		Assert.True(Shown("VehicleSelection"));
	}

	[Fact]
	public void BrowseVehiclesWrapsBothWays()
	{
		// The first RightClicked still shows Vehicle1; LeftClicked then wraps to Vehicle6, and two
		// RightClicked go 6, 1, 2.
		ToShop("RightClicked");
		Assert.Equal(1, VehicleOnShow());
		Play("click BusSelectionScript.LeftClicked");
		Assert.Equal(6, VehicleOnShow());
		Play("click BusSelectionScript.RightClicked", "click BusSelectionScript.RightClicked");
		Assert.Equal(2, VehicleOnShow());
		// BikeClick jumps straight to a vehicle: 4 shows Vehicle4 at its price of 4000, with a
		// dollar sign.
		Play("click BusSelectionScript.BikeClick 4");
		Assert.Equal(4, VehicleOnShow());
		Assert.Equal("4000$", Text("Price"));
		Play("click BusSelectionScript.BackButtonClicked");
		// A fresh visit starts at Vehicle1 again, so one LeftClicked wraps to 6.
		ToShop("LeftClicked");
		Assert.Equal(6, VehicleOnShow());
	}

	[Fact]
	public void BuyVehicle()
	{
		// With 2500 cash the purchase here costs 1000: 1500 is left, shown without a dollar sign,
		// and Bus1Status becomes 1.
		PlayerPrefs.SetFloat("Cash", 2500);
		ToShop("RightClicked", "BuyButtonClicked");
		Assert.True(Shown("BuyDialog"));
		Play("click BusSelectionScript.YesButtonClickedBuyDialog");
		Assert.Equal(1, PlayerPrefs.GetInt("Bus1Status"));
		Assert.Equal(1500f, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal("1500", Text("Cash"));
		Assert.True(Shown("SelectButton"));
		Assert.False(Shown("Locked"));
	}

	[Fact]
	public void ShopRefusesLockedVehiclesAndShortCash()
	{
		// With no cash, choosing a locked vehicle shows NotEnoughCashDialog and no loading screen.
		// Then, with 1000, declining the buy dialog leaves the vehicle locked and unpaid.
		ToShop("RightClicked", "SelectButtonClicked");
		Assert.True(Shown("NotEnoughCashDialog"));
		Assert.False(Shown("Loading"));
		Play("click BusSelectionScript.OkButtonNotEnoughCash");
		Assert.False(Shown("NotEnoughCashDialog"));
		PlayerPrefs.SetFloat("Cash", 1000);
		Play("click BusSelectionScript.BuyButtonClicked", "click BusSelectionScript.NoButtonClickedBuyDialog");
		Assert.False(Shown("BuyDialog"));
		Assert.True(Shown("BuyButton"));
		Assert.True(Shown("Locked"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bus1Status"));
	}

	[Fact]
	public void ChooseVehicle()
	{
		// After unlocking all, two RightClicked make SelectedCar 2. Loading shows, and after two
		// seconds an interstitial plays and LevelSelection opens.
		ToShop("UnlockAll_Vehicles", "RightClicked", "RightClicked", "SelectButtonClicked");
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
		Assert.True(Shown("Loading"));
		Play("wait 2");
		Assert.Contains("IronSource: interstitial shown", Printed);
		Assert.True(Shown("LevelSelection"));
	}

	[Fact]
	public void VideoForCash()
	{
		// The rewarded event fires while the video is shown, and the static handler in
		// ISMediationManager adds 500 cash through the shop.
		ToShop("VideoButtonClicked");
		Assert.Contains("IronSource: rewarded video shown", Printed);
		Assert.Equal(500f, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal("500", Text("Cash"));
	}

	[Fact]
	public void VideoToUnlock()
	{
		// One video unlocks the vehicle that two RightClicked reach: Bus2Status becomes 1 and
		// Video2 is back at 0.
		ToShop("RightClicked", "RightClicked", "ShowRewardedVideoVehicle");
		Assert.Equal(0, PlayerPrefs.GetInt("Video2"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
		Assert.False(Shown("Locked"));
	}

	[Fact]
	public void UnlockAllVehicles()
	{
		// After UnlockAll_Vehicles, even Vehicle6 shows Select rather than Buy.
		ToShop("UnlockAll_Vehicles", "BikeClick 6");
		Assert.All(Enumerable.Range(1, 6), i => Assert.Equal(1, PlayerPrefs.GetInt("Bus" + i + "Status")));
		Assert.True(Shown("SelectButton"));
		Assert.False(Shown("BuyButton"));
	}

	[Fact]
	public void ChooseLevelPastTheLocks()
	{
		// T_Levels 3 unlocks levels 1 to 3: level 3's button is enabled with a transparent lock,
		// and level 4's is disabled with an opaque one.
		PlayerPrefs.SetInt("T_Levels", 3);
		ToShop("SelectButtonClicked");
		Play("wait 2");
		Assert.True(Get<Button>("LevelButton3").enabled);
		Assert.Equal(0f, LockAlpha(3));
		Assert.False(Get<Button>("LevelButton4").enabled);
		Assert.Equal(1f, LockAlpha(4));
		Play("click LevelSelectionScript.BackClicked");
		Assert.True(Shown("MainMenu"));
		ToShop("SelectButtonClicked");
		// Index 2 is level 3, stored as C_Level 3 before the level loads.
		Play("wait 2", "click LevelSelectionScript.SelectLevel 2");
		Assert.Equal(3, PlayerPrefs.GetInt("C_Level"));
		Assert.True(Shown("GamePlay"));
	}

	[Fact]
	public void FreeMode()
	{
		// Three RightClicked pick index 3. FreeMode stores its argument as NOOO and shows Loading
		// with an interstitial; a second later the FreeMode scene shows Vehicle3 of the seven
		// built.
		ToShop("UnlockAll_Vehicles", "RightClicked", "RightClicked", "RightClicked", "SelectButtonClicked");
		Play("wait 2");
		output.GetStringBuilder().Clear();
		Play("click LevelSelectionScript.FreeMode 2");
		Assert.Equal(2, PlayerPrefs.GetInt("NOOO"));
		Assert.True(Shown("Loading"));
		Assert.Contains("IronSource: interstitial shown", Printed);
		Play("wait 1");
		Assert.True(Shown("Vehicle3"));
		Assert.True(Shown("Pause"));
		Assert.False(Shown("LevelSelection"));
	}

	[Fact]
	public void LevelStart()
	{
		// Level 3's texts are set at once and the countdown starts at "3". Controls and brake
		// lights stay hidden, only Checkpoints3 shows, and Vehicle1 stands at CarsPositions, (0,
		// 1, -50).
		PlayerPrefs.SetInt("T_Levels", 3);
		ToShop("UnlockAll_Vehicles", "RightClicked", "SelectButtonClicked");
		Play("wait 2", "click LevelSelectionScript.SelectLevel 2");
		Assert.Equal("Level 3", Text("LevelText"));
		Assert.Equal("3", Text("StartText"));
		Assert.False(Shown("Controls"));
		Assert.False(Shown("BackLights"));
		Assert.True(Shown("Level3"));
		Assert.True(Shown("Checkpoints3"));
		Assert.False(Shown("Checkpoints1"));
		Assert.Equal("Vehicle1", VehicleManagerScript.SelectedCar.name);
		Assert.Equal(new Vector3(0, 1, -50), VehicleManagerScript.SelectedCar.transform.position);
		// Once the countdown ends, Vehicle1 gets the bike controls and RCC's buttons are switched
		// off.
		Play("wait 3");
		Assert.True(Shown("BikeControls"));
		Assert.False(Shown("CARControls"));
		Assert.False(Get<RCC_MobileButtons>("RCC").enabled);
	}

	[Fact]
	public void Checkpoints()
	{
		// Touching CheckPoint1 plays the checkpoint sound, hides the checkpoint, shows CheckPoint2
		// and stores its transform as the last checkpoint.
		ToLevel(1);
		GameObject first = GameObject.Find("CheckPoint1");
		Play("touch CheckPoint1");
		Assert.Contains("AudioSource: checkPointSoundEffect plays", Printed);
		Assert.False(first.activeSelf);
		Assert.True(Shown("CheckPoint2"));
		Assert.Same(first.transform, LevelsHandlerScript.lastCheckPointPosition);
	}

	[Fact]
	public void CheckpointsCountFromZeroAfterRestart()
	{
		ToLevel(1);
		// The restart reloads Level1, so the touch reaches the new CheckPoint1. Reaching only
		// CheckPoint2 with one touch shows the count began again at zero.
		Play("touch CheckPoint1", "click GamePlayScript.pausebuttonclicked", "click PauseScript.RestartGame", "touch CheckPoint1");
		Assert.True(Shown("CheckPoint2"));
		Assert.False(Shown("finalPos"));
	}

	[Fact]
	public void Targets()
	{
		// A hit scores one enemy and disables the target's collider, so a second hit reports
		// nothing; the target is gone within two seconds.
		ToLevel(1);
		GameObject target = GameObject.Find("Target");
		Play("hit Target");
		Assert.Equal("1", Text("EnemiesScore"));
		Assert.False(target.GetComponent<BoxCollider>().enabled);
		Play("wait 2");
		Assert.False(Shown("Target"));
	}

	[Fact]
	public void Win()
	{
		ToLevel(1);
		// One target gives 1 cash, and passing level 1 sets T_Levels to 2 at once. The complete
		// dialog and its interstitial follow within two seconds.
		Play("hit Target", "touch CheckPoint1", "touch CheckPoint2", "touch finalPos");
		Assert.True(Shown("CompleteImg"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("T_Levels"));
		Play("wait 2");
		Assert.Contains("IronSource: interstitial shown", Printed);
		Assert.True(Shown("CompleteDialog"));
		Assert.Equal("1", Text("RewardCash"));
	}

	[Fact]
	public void Lose()
	{
		ToLevel(1);
		// Finish is the losing trigger: the failed image shows at once, and the interstitial and
		// FailDialog follow within two seconds.
		Play("touch Finish");
		Assert.True(Shown("FailedImg"));
		Play("wait 2");
		Assert.Contains("IronSource: interstitial shown", Printed);
		Assert.True(Shown("FailDialog"));
	}

	[Fact]
	public void RaceFinishGoesToWhoeverIsFirst()
	{
		ToLevel(1);
		// The AI car reaching RaceFinish first loses the race even though the player follows.
		// After a restart the player alone wins and the car turns kinematic; finalPos1 wins the
		// same way.
		Play("touch RaceFinish AICar", "touch RaceFinish", "wait 2");
		Assert.True(Shown("FailDialog"));
		Assert.False(Shown("CompleteDialog"));
		Play("click GameFailedScript.RestartClicked", "touch RaceFinish", "wait 2");
		Assert.True(Shown("CompleteDialog"));
		Assert.True(VehicleManagerScript.SelectedCar.GetComponent<Rigidbody>().isKinematic);
		Play("click GameCompleteScript.RestartClicked", "touch finalPos1", "wait 2");
		Assert.True(Shown("CompleteDialog"));
		Assert.True(VehicleManagerScript.SelectedCar.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void CrashThenContinueNoOrWait()
	{
		ToLevel(1);
		// Touching CheckPoint1 first gives the continue a place to return to: the car goes to (0,
		// 1.6, 0), keeping only CheckPoint1's yaw of 45.
		Play("touch CheckPoint1", "hit hurdle");
		Assert.True(Shown("CrashedImage"));
		Play("wait 1");
		Assert.True(Shown("StuntFailedDialouge"));
		// Within a second of the crash, the dialog shows and the video bar has started draining.
		Assert.True(Get<Image>("videoBar").fillAmount < 1);
		Play("click GamePlayScript.ShowRewardedVideoVehicle");
		Assert.False(Shown("StuntFailedDialouge"));
		Assert.Equal(new Vector3(0, 1.6f, 0), VehicleManagerScript.SelectedCar.transform.position);
		Assert.Equal(new Vector3(0, 45, 0), VehicleManagerScript.SelectedCar.transform.eulerAngles);
		// Declining fails the level at once.
		Play("hit hurdle", "click GamePlayScript.NoClickedCrashedDialouge");
		Assert.True(Shown("FailedImg"));
		// With no answer, the level fails by itself between 4.5 and 5.5 seconds after the crash.
		Play("click PauseScript.RestartGame", "hit hurdle", "wait 4.5");
		Assert.False(Shown("FailedImg"));
		Play("wait 1");
		Assert.True(Shown("FailedImg"));
	}

	[Fact]
	public void Pause()
	{
		ToLevel(1);
		GamePlayScript game = Get<GamePlayScript>("GamePlay");
		// Pausing sets timeScale to 0, so Time.time stops and no Invoke or coroutine comes due; it
		// also shows an interstitial. Resume, restart and home each set it back to 1, and restart
		// loads a new GamePlayScript.
		Play("click GamePlayScript.pausebuttonclicked");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PauseDialouge"));
		Assert.Contains("IronSource: interstitial shown", Printed);
		Play("click PauseScript.ResumeGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PauseDialouge"));
		Play("click GamePlayScript.pausebuttonclicked", "click PauseScript.RestartGame");
		Assert.NotSame(game, Get<GamePlayScript>("GamePlay"));
		Assert.Equal(1f, Time.timeScale);
		Play("click GamePlayScript.pausebuttonclicked", "click PauseScript.GoToHome");
		Assert.True(Shown("MainMenu"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AfterTheLevel()
	{
		ToLevel(1);
		// Next loads level 2, and a restart after failing level 2 stays on level 2; Home after
		// winning returns to the menu.
		Play(WinLevel.Append("click GameCompleteScript.NextClicked").ToArray());
		Assert.Equal("Level 2", Text("LevelText"));
		Play("touch Finish", "wait 2", "click GameFailedScript.RestartClicked");
		Assert.Equal("Level 2", Text("LevelText"));
		Assert.False(Shown("FailDialog"));
		Play(WinLevel.Append("click GameCompleteScript.HomeClicked").ToArray());
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void Level20IsTheLast()
	{
		PlayerPrefs.SetInt("T_Levels", 20);
		ToLevel(20);
		// Winning level 20 leaves T_Levels at 20 and C_Level at 21, and Next goes to the menu
		// instead of a level 21.
		Play(WinLevel.Append("click GameCompleteScript.NextClicked").ToArray());
		Assert.Equal(20, PlayerPrefs.GetInt("T_Levels"));
		Assert.Equal(21, PlayerPrefs.GetInt("C_Level"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void BrakesAndNitro()
	{
		ToLevel(1);
		// Brakes true shows BackLights and false hides them.
		Play("click GamePlayScript.Brakes true");
		Assert.True(Shown("BackLights"));
		Play("click GamePlayScript.Brakes false");
		Assert.False(Shown("BackLights"));
		Rigidbody car = VehicleManagerScript.SelectedCar.GetComponent<Rigidbody>();
		// Each nitro frame adds 20 × 1/32 = 0.625 to the velocity along the car's forward. The
		// test reads x, which is the forward of a car at CarsPositions' yaw of 90. Each frame also
		// drains 1/32 ÷ 5 = 1/160 of the gauge, a fifth per second, so both values still change
		// during the second second.
		Play("click GamePlayScript.NoseClicked true", "wait 1");
		float speed = car.velocity.x, gauge = Get<Image>("NosImg").fillAmount;
		Play("wait 1");
		Assert.True(car.velocity.x > speed && speed > 0);
		Assert.True(Get<Image>("NosImg").fillAmount < gauge && gauge < 1);
		// NosPicker refills the gauge to 1 and hides, then comes back within two seconds.
		Play("click GamePlayScript.NoseClicked false", "touch NosPicker");
		Assert.Equal(1f, Get<Image>("NosImg").fillAmount);
		Assert.False(Shown("NosPicker"));
		Play("wait 2");
		Assert.True(Shown("NosPicker"));
	}

	[Fact]
	public void Settings()
	{
		// The slider's value is set through its property setter, and the volume and Music follow
		// it. Medium sets quality level 2, shows its tick a2 instead of a1 and stores Tick 2.
		Play("click Slider.set_value 0.25", "click SettingScript.Medium");
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Music"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(Shown("a2"));
		Assert.False(Shown("a1"));
		Assert.Equal(2, PlayerPrefs.GetInt("Tick"));
	}

	[Fact]
	public void OneMenuMusicSurvivesSceneLoads()
	{
		GameObject music = GameObject.Find("MainMenuSound");
		// After leaving and coming back there is exactly one active MainMenuSound, the first one;
		// Single would fail on two.
		Play("click MainMenuScript.PlayClicked", "click BusSelectionScript.BackButtonClicked");
		Assert.Same(music, Engine.Active().Single(g => g.name == "MainMenuSound"));
	}

	[Fact]
	public void Scenery()
	{
		ToLevel(1);
		Vector3 danda = GameObject.Find("Danda").transform.eulerAngles, jhula = GameObject.Find("Jhula").transform.eulerAngles;
		// Half a second is 16 frames, enough for Danda and Jhula to turn and for the water to set
		// _WaveOffset.
		Play("wait 0.5");
		Assert.NotEqual(danda, GameObject.Find("Danda").transform.eulerAngles);
		Assert.NotEqual(jhula, GameObject.Find("Jhula").transform.eulerAngles);
		Assert.NotEqual(default, Get<Renderer>("Water").sharedMaterial.GetVector("_WaveOffset"));
	}

	[Fact]
	public void AlphaMaskedButton()
	{
		// A tap at x 60 counts, while one at x 180, over the transparent pixel's half of the
		// 200-wide rect, is ignored.
		Play("tap MaskedButton 60 50", "tap MaskedButton 180 50");
		Assert.EndsWith("tap counts\ntap ignored\n", Printed);
		// Start is called directly with the texture unreadable. The error is logged, and
		// afterwards the tap that was ignored before counts.
		Get<Image>("MaskedButton").sprite.texture.isReadable = false;
		Get<AlphaButtonClickMask>("MaskedButton").Start();
		Assert.Contains("Error: Texture 'MaskedButton' is not readable.", Printed);
		Play("tap MaskedButton 180 50");
		Assert.EndsWith("tap counts\n", Printed);
	}
}
