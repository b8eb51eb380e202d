/*
 * Holds the game state that GUIManager.Update reads each frame to pick its panels, and exposes
 * itself through a static Instance set in Awake. A scene named myScene starts straight in GAME;
 * any other scene starts in START and moves to MENU after three seconds.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	
	private static GameManager instance;
	
	public static GameManager Instance
	{
		get { return instance; }
	}

    public MainStates mainstate;

	// Use this for initialization
	void Awake () 
	{
		instance = this;
	}
	void Start () 
	{
		if (Application.loadedLevelName == "myScene") {
			
			Debug.Log("inapp");
			mainstate = MainStates.GAME;
			
		}
		else
		{
		
			mainstate = MainStates.START;
			Debug.Log ("Start");
			Invoke ("Menu", 3);
		}


	}
	void Menu ()
	{
		mainstate = MainStates.MENU;
		Debug.Log ("Main");
	}
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Each member has an explicit value, so a mainstate stored as a number keeps its meaning if
	/// the members are reordered.
	/// </summary>
	public enum MainStates
	{
		START = 0,
		MENU = 1,
		WEAPONS = 2,
		STORE = 3,
		GUN1 = 4,
		GUN2 = 5,
		GUN3 = 6,
		GUN4 = 7,
		GAME = 8,
		MISSIONCOMPLETE = 9,
		MISSIONFAILED =10,
		MISSIONFAILED2 = 11,
		GAMEOVERKILL = 12,
		GAMEOVERBBOMBER = 13,
		PAUSE = 14,
		HOWTOPLAY = 15,
		OPTIONS = 16,
		RECORD = 17,
		MISSION = 18,
		QUIT=19

	}
}
