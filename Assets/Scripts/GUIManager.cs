/*
 * Drives the game's menus and in-game HUD from the single state value in
 * GameManager.Instance.mainstate. Button handlers mostly set that state, load scenes, write coins
 * and unlock flags to PlayerPrefs, and raise or mute the SoundManager arrays. Update then turns on
 * the panels for the current state and hides the rest. Weapon purchases take coins from
 * ScoreManager.Instance.totalCoins and show a message that MsgDeactive clears after a delay.
 * Methods started through Invoke are found by their string names, so renaming AdsCall or
 * MsgDeactive breaks those delayed calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using SmartLocalization;

public class GUIManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so Instance is null until this object has woken, and the last GUIManager to
	/// wake is the one every caller reaches.
	/// </summary>
	private static GUIManager instance;

    public static GUIManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Turned off on start, on restart, on the next level, on the return to the menu and in most
    /// panel branches of Update; nothing in this class turns it on.
    /// </summary>
    public GameObject bloody;

    /// <summary>
    /// Hidden by MsgDeactive; nothing in this class shows these.
    /// </summary>
    public GameObject notpurchasedDelta;
    public GameObject notpurchasedModern;
    public GameObject notpurchasedVictor;

    public GameObject buyModern;
    public GameObject buyDelta;
    public GameObject buyVictor;

    public GameObject ModernSuccess;
    public GameObject DeltaSuccess;
    public GameObject VictorSuccess;

    public GameObject ModernFail;
    public GameObject DeltaFail;
    public GameObject VictorFail;

    public Text MissionCompleteCoins;
	public Text MissionFailed1Coins;
	public Text MissionFailed2Coins;
	public Text coins;
	public Text MainMenuCoins;

	public GameObject Zooming;

	public GameObject levelsObject;

	public GameObject TiltButton;

	public GameObject TouchButton;


	public GameObject quitObj;
	public GameObject missionCompleteObject;
	public GameObject missionFailedObject;
	public GameObject missionFailed2Object;
	public GameObject howToPlayObj;
	public GameObject OptionsObj;
	public GameObject MenuObj; // this is sub menu object within mainmenu
	public GameObject mainMenuObject;

	public GameObject gameHUDObj;
	public GameObject StoreObj;

	public GameObject pauseObj;



	public GameObject Missions;

	public GameObject WeaponsObj;

	public GameObject activeImage1;
	public GameObject activeImage2;
	public GameObject activeImage3;
	public GameObject activeImage4;

	float panelTime;



	/// <summary>
	/// Picks the end-of-round screen: 3 lets LevelComplete show mission complete, and 1 or 2 let
	/// GameOver show one of the two failure screens; any other value only saves coins and schedules
	/// the ad.
	/// </summary>
	public int what = 0;

	public Text gameTimerTxt;


	public GameObject Loading;

	public Text Targettxt;
	public Text Leveltxt;

	public GameObject unLock2;
	public GameObject unLock3;
	public GameObject unLock4;
	public GameObject unLock5;
	public GameObject unLock6;
	public GameObject unLock7;
	public GameObject unLock8;
	public GameObject unLock9;
	public GameObject unLock10;

	/// <summary>
	/// Written here but never read here: true after a pause, restart, next level or result screen,
	/// false in Start and OnResume.
	/// </summary>
	public bool overGame = false;

	public GameObject left, right;
	// Use this for initialization
	void Awake()
	{
		// Restores normal time speed and keeps the screen awake; Instance points here from now on,
		// so other scripts must not reach it before this Awake.
		Time.timeScale = 1;
		instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start () 
	{
		// The MENU branch of Update runs only while MenuObj is inactive, so hiding it here lets
		// that branch set up the menu panels once the state turns MENU.
		MenuObj.SetActive (false);
		overGame = false;
        bloody.SetActive(false);

		Zooming.SetActive (false);
		// LockLevel holds the highest unlocked level and defaults to 1. Each test hides one lock
		// overlay, so LockLevel 4 hides unLock2 to unLock4 and leaves unLock5 to unLock10 visible,
		// while 1 hides none. Nothing here shows an overlay again.
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 2) 
		{
			GUIManager.Instance.unLock2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 3) 
		{
			GUIManager.Instance.unLock3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 4) 
		{
			GUIManager.Instance.unLock4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 5) 
		{
			GUIManager.Instance.unLock5.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 6) 
		{
			GUIManager.Instance.unLock6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 7) 
		{
			GUIManager.Instance.unLock7.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 8) 
		{
			GUIManager.Instance.unLock8.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 9) 
		{
			GUIManager.Instance.unLock9.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("LockLevel", 1) >= 10) 
		{
			GUIManager.Instance.unLock10.SetActive (false);
		}
	}


	#region BUTTON COMMANDS
	public void NoAds()
	{
	}

	public void CoinPurchase()
	{
    }
	/// <summary>
	/// Target of the delayed Invoke in OnPause, LevelComplete and GameOver.
	/// </summary>
	public void AdsCall ()
	{
		AdsManager.Instance.ShowUnityAdmobHeyzap ();
	}

	public void OnHowToPlay()
	{
		GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;
		SoundManager.Instance.onButtonClick ();
	}
	public void OnOptions()
	{
		// Controls is 0 for tilt and 1, the default, for touch; the visible button marks the
		// current mode, the same way OnTilt and OnTOuch set it.
		if(PlayerPrefs.GetInt("Controls",1) == 0)
		{
			TiltButton.SetActive (true);
			TouchButton.SetActive (false);
		}
		else
		{
			TiltButton.SetActive (false);
			TouchButton.SetActive (true);
		}

		GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
		SoundManager.Instance.onButtonClick ();
	}
	public void OnGameLevels()
	{
		// Only changes the state; Update shows levelsObject on its next pass. Unlike the other
		// menu buttons, no click sound plays.
		GameManager.Instance.mainstate = GameManager.MainStates.MISSION;
	}

    public void MoreApps()
    {
        // Opens the developer's store page in the platform's browser or store app.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=MileVio");

        SoundManager.Instance.onButtonClick();
    }

    public void share()
    {
		SocialNetworks.ShareURL ("Hunter Squad - Sniper Game 2016", "https://play.google.com/store/apps/details?id=com.milevio.hunter.squad.snipergame");
		SoundManager.Instance.onButtonClick ();
    }

	public void FreeCoinsAds()
	{
		AdsManager.Instance.ShowUnityAdmobHeyzap ();
	}

	void OnRight()
	{
		right.SetActive (true);
	}
	void OnLeft()
	{
		left.SetActive (true);
	}

	public void onShoot()
	{
		// Resets time scale to 1 before firing, so the shot runs at normal speed whatever scale
		// was set before.
		Time.timeScale = 1f;
		GunHanddle.instance.Shoot ();
	}

	public void OnQuit()
	{
		Application.Quit ();
	}

	public void OnQuitInGame()
	{
		// Writes the coin total before leaving the scene, so the stored value matches
		// ScoreManager's count.
		PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
		Application.LoadLevel ("main menui");
		// MENU makes Update bring up the main menu panels.
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		Debug.Log ("Quit Call");

	}
	public void OnRestart()
	{
        bloody.SetActive(false);
       
		// The Loading overlay stays on until MsgDeactive hides it.
		Loading.SetActive (true);

		Time.timeScale = 1f;
		zoommanager.Instance.Slider.value = 0;
		// Reloads the current scene by index and goes back to GAME, with the zoom slider reset to
		// 0.
		Application.LoadLevel( Application.loadedLevel);
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		
		
		mainMenuObject.SetActive(false);
		Missions.SetActive(false);
		SoundManager.Instance.onButtonClick ();
		overGame = true;
		
		// Restores the sound arrays that OnPause set to zero: s1 entries to 100, m1 entries to
		// 0.3.
		for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
		{
			SoundManager.Instance.s1[i].volume  =100;
		}
		
		for (int i = 0; i < SoundManager.Instance.m1.Length; i++) 
		{
			SoundManager.Instance.m1[i].volume = 0.3f;
		}
	}

	public void onNextLevel()
	{

        Loading.SetActive(true);
		Time.timeScale = 1f;
		zoommanager.Instance.Slider.value = 0;

		// Scene index 11 is treated as the last mission: from there the game loads scene 1, hides
		// the overlay and returns to MENU. Any other index loads the next one in GAME, so index 5
		// loads 6.
		if (Application.loadedLevel == 11)
		{
			Application.LoadLevel(1);
			Loading.SetActive (false);
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else
		{
			Debug.Log ("Mission"+(Application.loadedLevel + 1));
			Application.LoadLevel(Application.loadedLevel+1);
			GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		}
		
		
		bloody.SetActive(false);
		mainMenuObject.SetActive(false);
		Missions.SetActive(false);
		SoundManager.Instance.onButtonClick ();
		overGame = true;
		
		
		for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
		{
			SoundManager.Instance.s1[i].volume  =100;
		}
		
		for (int i = 0; i < SoundManager.Instance.m1.Length; i++) 
		{
			SoundManager.Instance.m1[i].volume = 0.3f;
		}

		// Filled from LevelNo.Instance after the load request, so it shows whatever LevelNo holds
		// at the time of this call.
		Leveltxt.text= LevelNo.Instance.Level.ToString ();

		
	}

	/// <summary>
	/// Reverses OnPause: back to GAME, the pause panel hidden, s1 back to 100 and m1 back to 0.3.
	/// </summary>
	public void OnResume()
	{
		overGame = false;
		Time.timeScale = 1f;
		SoundManager.Instance.onButtonClick ();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		pauseObj.SetActive (false);
		Debug.Log ("Sound Resume");

		for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
		{
			SoundManager.Instance.s1[i].volume  =100;

		}
		
		for (int i = 0; i < SoundManager.Instance.m1.Length; i++) 
		{
			SoundManager.Instance.m1[i].volume = 0.3f;
		}

	}
	public void OnPause()
	{
        // Moves to PAUSE and mutes every entry of s1 and m1 but leaves the time scale alone.
        // Update shows pauseObj on every frame while in PAUSE.
        overGame = true;
        SoundManager.Instance.onButtonClick ();
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
		Debug.Log ("Sound Pause");
        for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
		{
			SoundManager.Instance.s1[i].volume  =0;
		}

		Debug.Log ("Music Pause");

		for (int i = 0; i < SoundManager.Instance.m1.Length; i++) 
		{
			SoundManager.Instance.m1[i].volume = 0;
		}
		// Invoke counts scaled time, so the ad shows 0.6 seconds later only while the time scale
		// stays above zero.
		Invoke ("AdsCall",0.6f);
        }
	public void gameoverTimeScale()
	{
		
	}

	public void LevelComplete()
	{
        // Coins are saved and the ad scheduled whatever value what holds; only when what is 3 does
        // the state change to MISSIONCOMPLETE and the coin text get filled.
        PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);

        if (what == 3)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;
            MissionCompleteCoins.text = ScoreManager.Instance.totalCoins.ToString();
            overGame = true;
        }

        Invoke("AdsCall",0.6f);
	}

	public void GameOver()
	{
        PlayerPrefs.SetInt("Totalcoins", ScoreManager.Instance.totalCoins);
        // Both failure paths also call ScoreManager.UpdateKills before their screen appears.
        if (what == 1)
        {
            overGame = true;
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONFAILED;
            MissionFailed1Coins.text = ScoreManager.Instance.totalCoins.ToString();
            ScoreManager.Instance.UpdateKills();
        }
        else if (what == 2)
        {
            overGame = true;
            GameManager.Instance.mainstate = GameManager.MainStates.MISSIONFAILED2;
            MissionFailed2Coins.text = ScoreManager.Instance.totalCoins.ToString();
            ScoreManager.Instance.UpdateKills();
        }

        Invoke("AdsCall", 0.6f);
    }


	public void onWeaponsScreen()
	{
		// Update has no panel branch for WEAPONS, so this method switches the panels itself below.
		GameManager.Instance.mainstate = GameManager.MainStates.WEAPONS;

		// A lock flag of 1 means that gun was bought, so its buy button is hidden.
		if (PlayerPrefs.GetInt ("DeltaLock") == 1) {
			buyDelta.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("ModernLock") == 1) {
			buyModern.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("VictorLock") == 1) {
			buyVictor.SetActive (false);
		}
		
		
		// CurrentGun 0 to 3 maps to EquipGun1 to EquipGun4; any other value equips nothing and
		// leaves the markers as they were.
		if (PlayerPrefs.GetInt ("CurrentGun", 0) == 0) {
			EquipGun1 ();
		} else if (PlayerPrefs.GetInt ("CurrentGun", 0) == 1) {
			EquipGun2 ();
		} else if (PlayerPrefs.GetInt ("CurrentGun", 0) == 2) {
			EquipGun3 ();
		} else if (PlayerPrefs.GetInt ("CurrentGun", 0) == 3) {
			EquipGun4 ();
		}

		Debug.Log ("weaponmain");
		SoundManager.Instance.onButtonClick ();

		WeaponsObj.SetActive (true);
		gameHUDObj.SetActive (false);
		mainMenuObject.SetActive (false);
		pauseObj.SetActive(false);
		missionCompleteObject.SetActive (false);
		missionFailedObject.SetActive (false);
		missionFailed2Object.SetActive (false);
		howToPlayObj.SetActive (false);
		OptionsObj.SetActive (false);
		MenuObj.SetActive (false);
		quitObj.SetActive (false);

		MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString();
	}

	#endregion

	#region OPTIONSMENU COMMANDS

	public void OnTilt()
	{
		// Saved at once, so the choice survives even if the app closes right away.
		PlayerPrefs.SetInt("Controls",0);
		PlayerPrefs.Save ();
		TiltButton.SetActive (true);
		TouchButton.SetActive (false);
	}

	public void OnTOuch()
	{
		// Stores 1, the same value OnOptions assumes when the key is missing.
		PlayerPrefs.SetInt("Controls",1);
		TiltButton.SetActive (false);
		TouchButton.SetActive (true);
	}

	#endregion

	#region WEAPON COMMANDS

	public void EquipGun1()
	{
		SoundManager.Instance.onButtonClick ();
		// CurrentGun is a zero-based gun index. The marker of the equipped gun is hidden and the
		// other three are shown, so this method hides activeImage1.
		PlayerPrefs.SetInt ("CurrentGun",0);
		
		activeImage1.SetActive(false);
		activeImage2.SetActive(true);
		activeImage3.SetActive(true);
		activeImage4.SetActive(true);
		
	}
	
	public void EquipGun2()
	{
        SoundManager.Instance.onButtonClick();

		// Same pattern with index 1, hiding activeImage2.
		PlayerPrefs.SetInt ("CurrentGun",1);

        activeImage1.SetActive(true);
		activeImage2.SetActive(false);
		activeImage3.SetActive(true);
		activeImage4.SetActive(true);
		
	}
	
	public void EquipGun3()
	{
		SoundManager.Instance.onButtonClick ();
		// Same pattern with index 2, hiding activeImage3.
		PlayerPrefs.SetInt ("CurrentGun",2);
		
		activeImage1.SetActive(true);
		activeImage2.SetActive(true);
		activeImage3.SetActive(false);
		activeImage4.SetActive(true);
		
	}
	
	public void EquipGun4()
	{
		SoundManager.Instance.onButtonClick ();
		// Same pattern with index 3, hiding activeImage4.
		PlayerPrefs.SetInt ("CurrentGun",3);
		
		activeImage1.SetActive(true);
		activeImage2.SetActive(true);
		activeImage3.SetActive(true);
		activeImage4.SetActive(false);
		
	}
	
	public void BuyModern()
	{
		SoundManager.Instance.onButtonClick ();
		// Costs 5000 coins: with 7000 the total drops to 2000, the unlock flag and the new total
		// are saved, gun index 1 is equipped, and a success message shows until MsgDeactive runs
		// 1.3 seconds later. Below 5000 nothing is charged and the fail message shows instead.
		if (ScoreManager.Instance.totalCoins >= 5000) {
			PlayerPrefs.SetInt ("ModernLock", 1);
			ScoreManager.Instance.totalCoins -= 5000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString ();
			buyModern.SetActive (false);
			ModernSuccess.SetActive (true);
			EquipGun2 ();
			Invoke ("MsgDeactive"	, 1.3f);
        } else {
            ModernFail.SetActive (true);
            Invoke ("MsgDeactive"	, 1.3f);
        }
	
	}
	
	public void BuyDelta()
	{
		SoundManager.Instance.onButtonClick ();
		// Same flow at 10000 coins, setting DeltaLock and equipping gun index 2.
		if (ScoreManager.Instance.totalCoins >= 10000)
		{
			PlayerPrefs.SetInt ("DeltaLock",1);
			ScoreManager.Instance.totalCoins -= 10000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString();
			buyDelta.SetActive (false);
			DeltaSuccess.SetActive (true);
			Invoke ("MsgDeactive"	, 1.3f);
			EquipGun3 ();
		}
		else
		{
			DeltaFail.SetActive (true);
			Invoke ("MsgDeactive"	, 1.3f);
		}
	}

	public void BuyVictor()
	{
		SoundManager.Instance.onButtonClick ();
		// Same flow at 15000 coins, setting VictorLock and equipping gun index 3.
		if (ScoreManager.Instance.totalCoins >= 15000) {
			PlayerPrefs.SetInt ("VictorLock",1);
			ScoreManager.Instance.totalCoins -= 15000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			MainMenuCoins.text = ScoreManager.Instance.totalCoins.ToString ();
			buyVictor.SetActive (false);
			VictorSuccess.SetActive (true);
			EquipGun4 ();

			Invoke ("MsgDeactive"	, 1.3f);
		}
		else
		{
			VictorFail.SetActive (true);
			Invoke ("MsgDeactive"	, 1.3f);
		}

	}

	#endregion



	public void StartLevel()
	{
		SoundManager.Instance.onButtonClick ();
		// Only sets the state; on its next pass Update shows the HUD and hides the menu panels.
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
	}

	public void BackTOMenu()
	{

        // Loads scene 1, the same scene onNextLevel uses as the menu, and switches the state to
        // MENU.
        Application.LoadLevel(1);
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;

		SoundManager.Instance.onButtonClick ();
	
		missionFailedObject.SetActive (false);
		missionFailed2Object.SetActive (false);
		missionCompleteObject.SetActive (false);

		WeaponsObj.SetActive (false);
		Missions.SetActive (false);	
		// Turned on here and hidden later by MsgDeactive.
		Loading.SetActive (true);

		// Both arrays are set to 100 here, unlike the 0.3 music level that OnResume and OnRestart
		// use.
		for (int i = 0; i < SoundManager.Instance.s1.Length; i++)
        {
            SoundManager.Instance.s1[i].volume = 100;
           
        }

        for (int i = 0; i < SoundManager.Instance.m1.Length; i++)
        {
            SoundManager.Instance.m1[i].volume = 100;
        }

		zoommanager.Instance.Slider.value = 0;


		bloody.SetActive(false);
	}

	/// <summary>
	/// Hides the Loading overlay and every purchase message at once. The Buy methods start it 1.3
	/// seconds after a purchase, and LevelManager.DisableLoading calls it.
	/// </summary>
	public void MsgDeactive()
	{
		Loading.SetActive (false);

		notpurchasedModern.SetActive (false);
		notpurchasedDelta.SetActive (false);
		notpurchasedVictor.SetActive (false);

		ModernFail.SetActive (false);
		DeltaFail.SetActive (false);
		VictorFail.SetActive (false);

		ModernSuccess.SetActive (false);
		DeltaSuccess.SetActive (false);
		VictorSuccess.SetActive (false);

	}

	/// <summary>
	/// Each frame this refreshes the HUD coin text during GAME, then handles the Escape key, then
	/// shows the panel set for the current state.
	/// </summary>
	void Update()
	{
		if (GameManager.Instance.mainstate == GameManager.MainStates.GAME)
		{

			coins.text = ScoreManager.Instance.totalCoins.ToString ();
		}

		#region Android back

		// Escape is matched against the states in order and only the first match runs. STORE,
		// WEAPONS and RECORD go through BackTOMenu and reload the menu scene. MENU opens the quit
		// prompt and QUIT closes it again. GAME pauses, and the three result screens save coins
		// and leave for the menu.
		if (Input.GetKeyDown (KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.STORE || GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS || GameManager.Instance.mainstate == GameManager.MainStates.RECORD)) {
			BackTOMenu ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU) {
			GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
		} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT) {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME) {
			OnPause ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS) {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY) {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS) {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MISSION) {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} else if (Input.GetKeyDown (KeyCode.Escape)) {
			if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE || GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED || GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED2) {
				OnQuitInGame ();
			}
		}

		#endregion

		// Each branch runs only while its own panel is inactive, so the panels switch once when a
		// state begins rather than on every frame. PAUSE has no such test and applies its panels
		// again on every frame.
		if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && !gameHUDObj.activeSelf) {
			Time.timeScale = 1f;
			gameHUDObj.SetActive (true);
			MenuObj.SetActive (false);
			levelsObject.SetActive (false);
			MenuObj.SetActive (false);
			mainMenuObject.SetActive (false);
			missionFailedObject.SetActive (false);
			missionFailed2Object.SetActive (false);
			missionCompleteObject.SetActive (false);
			WeaponsObj.SetActive (false);
			Missions.SetActive (false);
			pauseObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			quitObj.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !MenuObj.activeSelf) {
			Time.timeScale = 1f;
			Debug.Log ("Menu");
			mainMenuObject.SetActive (true);
			missionFailedObject.SetActive (false);
			missionFailed2Object.SetActive (false);
			missionCompleteObject.SetActive (false);
			Missions.SetActive (false);
			gameHUDObj.SetActive (false);
			MenuObj.SetActive (true);
			levelsObject.SetActive (false);
			pauseObj.SetActive (false);
			levelsObject.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			quitObj.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE) {
			gameHUDObj.SetActive (false);
			Missions.SetActive (false);
			missionFailedObject.SetActive (false);
			missionFailedObject.SetActive (false);
			missionCompleteObject.SetActive (false);
			pauseObj.SetActive (true);
			quitObj.SetActive (false);
        } else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED && !missionFailedObject.activeSelf) {
            Missions.SetActive (true);
			missionFailedObject.SetActive (true);
			missionFailed2Object.SetActive (false);
			missionCompleteObject.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObject.SetActive (false);
			MenuObj.SetActive (false);
			pauseObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			quitObj.SetActive (false);
			bloody.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED2 && !missionFailed2Object.activeSelf) {
			Missions.SetActive (true);
			missionFailed2Object.SetActive (true);
			missionFailedObject.SetActive (false);
			missionCompleteObject.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObject.SetActive (false);
			MenuObj.SetActive (false);
			pauseObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			quitObj.SetActive (false);
			bloody.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && !missionCompleteObject.activeSelf) {
			Missions.SetActive (true);
			missionFailedObject.SetActive (false);
			missionFailed2Object.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObject.SetActive (false);
			MenuObj.SetActive (false);
			pauseObj.SetActive (false);
			levelsObject.SetActive (false);
			missionCompleteObject.SetActive (true);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			quitObj.SetActive (false);
			bloody.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSION && !levelsObject.activeSelf) {
			levelsObject.SetActive (true);
			Missions.SetActive (false);
			missionFailedObject.SetActive (false);
			missionFailed2Object.SetActive (false);
			missionCompleteObject.SetActive (false);
			mainMenuObject.SetActive (false);
			gameHUDObj.SetActive (false);
			MenuObj.SetActive (false);
			pauseObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			quitObj.SetActive (false);
			bloody.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && !howToPlayObj.activeSelf) {
			missionFailedObject.SetActive (false);
			missionFailed2Object.SetActive (false);
			missionCompleteObject.SetActive (false);
			mainMenuObject.SetActive (true);
			gameHUDObj.SetActive (false);
			MenuObj.SetActive (false);
			levelsObject.SetActive (false);
			pauseObj.SetActive (false);
			howToPlayObj.SetActive (true);
			OptionsObj.SetActive (false);
			quitObj.SetActive (false);
			bloody.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && !OptionsObj.activeSelf) {
			mainMenuObject.SetActive (true);
			missionFailedObject.SetActive (false);
			missionFailed2Object.SetActive (false);
			missionCompleteObject.SetActive (false);
			gameHUDObj.SetActive (false);
			MenuObj.SetActive (false);
			levelsObject.SetActive (false);
			pauseObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (true);
			quitObj.SetActive (false);
			bloody.SetActive (false);
		} else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf) {
			missionFailedObject.SetActive (false);
			missionFailed2Object.SetActive (false);
			missionCompleteObject.SetActive (false);
			mainMenuObject.SetActive (false);
			gameHUDObj.SetActive (false);
			MenuObj.SetActive (false);
			levelsObject.SetActive (false);
			pauseObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			quitObj.SetActive (true);
			bloody.SetActive (false);
		}
	}
}
