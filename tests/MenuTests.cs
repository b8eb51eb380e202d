/*
 * Checks the menu and interface flow: start-up and the canvas, level locks, mission loading,
 * options, the weapons store, pause, the back key, end screens, restart and leave, ads and links,
 * and score storage. Part and Text read GUIManager fields by name through reflection, Call invokes
 * a public parameterless method by name, Sounds joins both sound arrays, and Ads counts ad lines
 * printed to the captured Output. Tests act as the player would, then assert the state, the panels
 * shown and PlayerPrefs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using S = GameManager.MainStates;

public class MenuTests : GameTest
{
	/// <summary>
	/// An unknown field name makes GetField return null and GetValue throw, so a misspelled name
	/// fails the test instead of passing.
	/// </summary>
	static GameObject Part(string field) => (GameObject)typeof(GUIManager).GetField(field).GetValue(Gui);

	static string Text(string field) => ((UnityEngine.UI.Text)typeof(GUIManager).GetField(field).GetValue(Gui)).text;

	static void Call(object target, string method) => target.GetType().GetMethod(method).Invoke(target, null);

	/// <summary>
	/// Sound effects come first, then music. Pause and back-to-menu set every volume, while resume
	/// sets s1 to 100 and m1 to 0.3.
	/// </summary>
	static AudioSource[] Sounds => SoundManager.Instance.s1.Concat(SoundManager.Instance.m1).ToArray();

	/// <summary>
	/// This counts every ad line printed since the test began, so the count is cumulative.
	/// </summary>
	int Ads => Regex.Matches(Output.ToString(), "Advertisement: an ad is shown").Count;

	// Start-up
	[Fact]
	public void CanvasIsCopiedOnceAndOutlivesSceneLoads()
	{
		OpenMenu();
		GameObject canvas = Gui.gameObject;
		Assert.True(Gui.mainMenuObject.activeSelf && Gui.MenuObj.activeSelf);
		LevelManager.Instance.Level1();
		Host.Run(0.2f);
		Assert.Equal("Mission1", Application.loadedLevelName);
		Assert.True(canvas != null);
		// The same canvas object must still be the GUIManager's after the mission scene loads.
		Assert.Same(canvas, Gui.gameObject);
	}

	[Fact]
	public void MySceneStartsInGame()
	{
		// The new scene holds only a canvas copier. Unlike the splash scene, it starts in GAME and
		// is still there 3.2 s later.
		int index = Host.AddScene("myScene", () => new GameObject("Scene").AddComponent<InstantiateCanvas>().canvas = Scenes.Canvas);
		Host.Load(index);
		Host.Frame();
		Assert.Equal(S.GAME, State);
		Assert.True(Gui.gameHUDObj.activeSelf);
		Host.Run(3.2f);
		Assert.Equal(S.GAME, State);
	}

	// Level locks
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(9)]
	[InlineData(10)]
	public void LevelLocksUpToLockLevelAreHidden(int lockLevel)
	{
		PlayerPrefs.SetInt("LockLevel", lockLevel);
		Host.Load(0);
		Host.Frame();
		// For example, a stored 3 hides locks 2 and 3 and shows locks 4 to 10.
		for (int n = 2; n <= 10; n++)
			Assert.Equal(n > lockLevel, Part("unLock" + n).activeSelf);
	}

	// Missions
	[Fact]
	public void EachMissionButtonLoadsItsMissionInGame()
	{
		OpenMenu();
		Gui.OnGameLevels();
		Host.Frame();
		Assert.Equal(S.MISSION, State);
		Assert.True(Gui.levelsObject.activeSelf);
		for (int n = 1; n <= 10; n++)
		{
			// Each button shows Loading and sets GAME at once. After 0.2 s, MissionN is loaded
			// with the HUD showing 100 coins.
			Call(LevelManager.Instance, "Level" + n);
			Assert.True(Gui.Loading.activeSelf);
			Assert.Equal(S.GAME, State);
			Host.Run(0.2f);
			Assert.Equal("Mission" + n, Application.loadedLevelName);
			Assert.False(Gui.Loading.activeSelf);
			Assert.True(Gui.gameHUDObj.activeSelf);
			Assert.Equal("100", Gui.coins.text);
		}
	}

	[Fact]
	public void DisableLoadingHidesLoadingAndShopMessages()
	{
		OpenMenu();
		string[] parts = { "Loading", "notpurchasedModern", "DeltaFail", "VictorSuccess" };
		foreach (string part in parts) Part(part).SetActive(true);
		LevelManager.Instance.DisableLoading();
		Assert.All(parts, part => Assert.False(Part(part).activeSelf));
	}

	// How to play and options
	[Fact]
	public void HowToPlayAndControlOptions()
	{
		OpenMenu();
		Gui.OnHowToPlay();
		Host.Frame();
		Assert.Equal(S.HOWTOPLAY, State);
		Assert.True(Gui.howToPlayObj.activeSelf);
		Assert.True(SoundManager.Instance.s1[1].isPlaying);
		Gui.OnOptions();
		Host.Frame();
		Assert.Equal(S.OPTIONS, State);
		Assert.True(Gui.OptionsObj.activeSelf);
		Assert.True(Gui.TouchButton.activeSelf && !Gui.TiltButton.activeSelf);
		Gui.OnTilt();
		// Tilt stores 0 and touch stores 1. OnOptions then shows the button matching the stored
		// choice, so it re-shows tilt after OnTilt.
		Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
		Gui.OnTOuch();
		Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
		Assert.True(Gui.TouchButton.activeSelf && !Gui.TiltButton.activeSelf);
		Gui.OnTilt();
		Gui.TiltButton.SetActive(false);
		Gui.OnOptions();
		Assert.True(Gui.TiltButton.activeSelf && !Gui.TouchButton.activeSelf);
	}

	// Weapons store
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void WeaponsScreenHidesBoughtGunAndShowsCurrent(int gun)
	{
		// Index 0 is the starting gun. Its key is plain "Lock", and it has no buy button.
		string[] guns = { "", "Modern", "Delta", "Victor" };
		OpenMenu();
		PlayerPrefs.SetInt(guns[gun] + "Lock", 1);
		PlayerPrefs.SetInt("CurrentGun", gun);
		Gui.onWeaponsScreen();
		Host.Frame();
		Assert.Equal(S.WEAPONS, State);
		Assert.True(Gui.WeaponsObj.activeSelf);
		Assert.False(Gui.mainMenuObject.activeSelf);
		Assert.Equal(gun, PlayerPrefs.GetInt("CurrentGun"));
		for (int g = 1; g <= 3; g++)
			Assert.Equal(g != gun, Part("buy" + guns[g]).activeSelf);
		for (int g = 0; g <= 3; g++)
			Assert.Equal(g != gun, Part("activeImage" + (g + 1)).activeSelf);
	}

	[Theory]
	[InlineData("Modern", 5000, 1)]
	[InlineData("Modern", 4999, 1)]
	[InlineData("Delta", 10000, 2)]
	[InlineData("Delta", 9999, 2)]
	[InlineData("Victor", 15000, 3)]
	[InlineData("Victor", 14999, 3)]
	public void BuyTakesThePriceOnlyWhenCoinsReachIt(string name, int coins, int gun)
	{
		// Only the exact prices 5000, 10000 and 15000 are divisible by 1000. For example, 4999 %
		// 1000 is 999, so that row lacks the coins.
		bool enough = coins % 1000 == 0;
		OpenMenu();
		Gui.onWeaponsScreen();
		PlayerPrefs.SetInt("Totalcoins", 1);
		ScoreManager.Instance.totalCoins = coins;
		Call(Gui, "Buy" + name);
		Assert.Equal(enough ? 1 : 0, PlayerPrefs.GetInt(name + "Lock"));
		// With enough coins, buying spends them all, saves 0 as Totalcoins and equips the gun. The
		// success or fail message hides again within 1.3 s.
		Assert.Equal(enough ? 0 : coins, ScoreManager.Instance.totalCoins);
		Assert.Equal(enough ? 0 : 1, PlayerPrefs.GetInt("Totalcoins"));
		Assert.Equal(enough ? gun : 0, PlayerPrefs.GetInt("CurrentGun"));
		Assert.Equal(!enough, Part("buy" + name).activeSelf);
		Assert.Equal(enough, Part(name + "Success").activeSelf);
		Assert.Equal(!enough, Part(name + "Fail").activeSelf);
		Host.Run(1.3f);
		Assert.False(Part(name + "Success").activeSelf || Part(name + "Fail").activeSelf);
	}

	// Pause and resume
	[Fact]
	public void PauseMutesAndShowsAnAdResumeRestoresSound()
	{
		OpenMission(1);
		Gui.OnPause();
		Host.Frame();
		Assert.Equal(S.PAUSE, State);
		Assert.True(Gui.pauseObj.activeSelf);
		Assert.False(Gui.gameHUDObj.activeSelf);
		Assert.All(Sounds, s => Assert.Equal(0, s.volume));
		Assert.Equal(0, Ads);
		// The ad appears 0.6 s after the pause, not at once.
		Host.Run(0.6f);
		Assert.Equal(1, Ads);
		Gui.OnResume();
		Assert.Equal(S.GAME, State);
		Assert.False(Gui.pauseObj.activeSelf);
		Assert.All(SoundManager.Instance.s1, s => Assert.Equal(100, s.volume));
		Assert.All(SoundManager.Instance.m1, s => Assert.Equal(0.3f, s.volume));
	}

	// Back key
	[Theory]
	[InlineData(S.MENU, S.QUIT, 0)]
	[InlineData(S.QUIT, S.MENU, 0)]
	[InlineData(S.GAME, S.PAUSE, 0)]
	[InlineData(S.PAUSE, S.PAUSE, 0)]
	[InlineData(S.START, S.START, 0)]
	[InlineData(S.WEAPONS, S.MENU, 1)]
	[InlineData(S.STORE, S.MENU, 1)]
	[InlineData(S.RECORD, S.MENU, 1)]
	[InlineData(S.HOWTOPLAY, S.MENU, 0)]
	[InlineData(S.OPTIONS, S.MENU, 0)]
	[InlineData(S.MISSION, S.MENU, 0)]
	[InlineData(S.MISSIONCOMPLETE, S.MENU, 1)]
	[InlineData(S.MISSIONFAILED, S.MENU, 1)]
	[InlineData(S.MISSIONFAILED2, S.MENU, 1)]
	public void EscapeLeadsFromEachState(S from, S to, int scene)
	{
		OpenMenu();
		GameManager.Instance.mainstate = from;
		// The scene column is 1 where escape also loads scene 1, and 0 where the scene opened by
		// OpenMenu stays.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(to, State);
		Host.Frame();
		Assert.Equal(scene, Application.loadedLevel);
	}

	// End screens
	[Theory]
	[InlineData(1, "GameOver", S.MISSIONFAILED, "MissionFailed1Coins", "missionFailedObject", 4)]
	[InlineData(2, "GameOver", S.MISSIONFAILED2, "MissionFailed2Coins", "missionFailed2Object", 4)]
	[InlineData(3, "LevelComplete", S.MISSIONCOMPLETE, "MissionCompleteCoins", "missionCompleteObject", 0)]
	[InlineData(3, "GameOver", S.GAME, "coins", "gameHUDObj", 0)]
	[InlineData(1, "LevelComplete", S.GAME, "coins", "gameHUDObj", 0)]
	public void EndScreenByWhat(int what, string method, S state, string text, string panel, int best)
	{
		OpenMission(1);
		ScoreManager.Instance.currentKills = 4;
		ScoreManager.Instance.addcoins(25);
		// Only GameOver with what 1 or 2, or LevelComplete with what 3, leaves GAME. Every row
		// shows and saves 100 + 25 = 125, and best kills are stored only on a failure.
		Gui.what = what;
		Call(Gui, method);
		Host.Frame();
		Assert.Equal(state, State);
		Assert.Equal("125", Text(text));
		Assert.True(Part(panel).activeSelf);
		Assert.Equal(best, PlayerPrefs.GetInt("bestkills"));
		Assert.Equal(125, PlayerPrefs.GetInt("Totalcoins"));
		Assert.Equal(0, Ads);
		Host.Run(0.6f);
		Assert.Equal(1, Ads);
	}

	// Replay and leave
	[Fact]
	public void RestartReloadsTheMissionInGame()
	{
		OpenMission(2);
		GameObject deer = GameObject.Find("Deer");
		zoommanager.Instance.Slider.value = 0.5f;
		Gui.what = 1;
		Gui.GameOver();
		Host.Frame();
		Gui.OnRestart();
		// The slider is reset at once. Mission 2 reloads as scene 3 with a new Deer.
		Assert.Equal(0, zoommanager.Instance.Slider.value);
		Host.Run(0.2f);
		Assert.Equal(S.GAME, State);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(deer == null && GameObject.Find("Deer") != null);
		Assert.True(Gui.gameHUDObj.activeSelf);
		Assert.False(Gui.missionFailedObject.activeSelf || Gui.Loading.activeSelf);
	}

	[Theory]
	[InlineData(1, 3, S.GAME)]
	[InlineData(10, 1, S.MENU)]
	public void NextLevelLoadsTheNextSceneOrTheMenuAfterTheLast(int level, int scene, S state)
	{
		OpenMission(level);
		zoommanager.Instance.Slider.value = 0.5f;
		Gui.onNextLevel();
		Assert.Equal(0, zoommanager.Instance.Slider.value);
		Host.Run(0.2f);
		// Mission 1 moves on to scene 3 in GAME. After mission 10, scene 1 and the menu load.
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(state, State);
		Assert.False(Gui.Loading.activeSelf);
	}

	[Fact]
	public void BackToMenuLoadsTheMenuWithFullVolume()
	{
		OpenMission(1);
		Gui.OnPause();
		Gui.BackTOMenu();
		Assert.Equal(S.MENU, State);
		Assert.True(Gui.Loading.activeSelf);
		// Unlike resume, going back to the menu sets the music to 100 as well.
		Assert.All(Sounds, s => Assert.Equal(100, s.volume));
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Gui.mainMenuObject.activeSelf);
		Assert.False(Gui.Loading.activeSelf);
	}

	[Fact]
	public void QuitInGameStoresCoinsAndShowsTheMenuThenStartLevelAndQuit()
	{
		OpenMission(1);
		ScoreManager.Instance.addcoins(25);
		Gui.what = 1;
		Gui.GameOver();
		Host.Frame();
		Assert.True(Gui.missionFailedObject.activeSelf);
		Gui.OnQuitInGame();
		// Within 0.1 s "main menui" is loaded and the 125 coins are saved. StartLevel then sets
		// GAME, and OnQuit ends the application.
		Host.Run(0.1f);
		Assert.Equal("main menui", Application.loadedLevelName);
		Assert.Equal(S.MENU, State);
		Assert.True(Gui.mainMenuObject.activeSelf && Gui.MenuObj.activeSelf);
		Assert.False(Gui.missionFailedObject.activeSelf || Gui.Missions.activeSelf);
		Assert.Equal(125, PlayerPrefs.GetInt("Totalcoins"));
		Gui.StartLevel();
		Assert.Equal(S.GAME, State);
		Gui.OnQuit();
		Assert.True(Host.Quit);
	}

	// Ads, links, share
	[Fact]
	public void AdsLinksAndShareWithTheClick()
	{
		OpenMenu();
		AudioSource click = SoundManager.Instance.s1[1];
		Gui.AdsCall();
		Gui.FreeCoinsAds();
		Assert.Equal(2, Ads);
		Gui.MoreApps();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/", Output.ToString());
		Assert.True(click.isPlaying);
		// The click is stopped here, so the next assertion sees the click that share plays.
		click.Stop();
		Gui.share();
		Assert.Matches("Share: .+ https://play.google.com/store/apps/details", Output.ToString());
		Assert.True(click.isPlaying);
	}

	// Score
	[Fact]
	public void CoinsStartAt100AndChangeScoreIsSavedAsCoins()
	{
		OpenMenu();
		ScoreManager score = ScoreManager.Instance;
		Assert.Equal(100, score.totalCoins);
		score.addcoins(25);
		score.minuscoins(2);
		// 100 + 25 - 2 = 123, saved as Totalcoins. SaveScore stores score separately under
		// "coins".
		Assert.Equal(123, score.totalCoins);
		Assert.Equal(123, PlayerPrefs.GetInt("Totalcoins"));
		score.score = 7;
		score.SaveScore();
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
	}

	[Theory]
	[InlineData(4, 5)]
	[InlineData(5, 5)]
	[InlineData(6, 6)]
	public void BestKillsRisesOnlyWhenBeaten(int kills, int best)
	{
		OpenMenu();
		PlayerPrefs.SetInt("bestkills", 5);
		ScoreManager.Instance.currentKills = kills;
		ScoreManager.Instance.UpdateKills();
		// The record changes only when beaten: 5 kills against a best of 5 leave it at 5.
		Assert.Equal(best, PlayerPrefs.GetInt("bestkills"));
	}

	[Theory]
	[InlineData(125, "02:05")]
	[InlineData(130, "02:10")]
	[InlineData(605, "10:05")]
	[InlineData(754, "12:34")]
	[InlineData(6000, "100:00")]
	public void TimeStringIsMinutesAndSeconds(int seconds, string text)
	{
		OpenMenu();
		// Minutes have no cap: 6000 s gives 100:00, and 754 s is 12 × 60 + 34, giving 12:34.
		Assert.Equal(text, ScoreManager.Instance.GetTimeString(seconds));
	}
}
