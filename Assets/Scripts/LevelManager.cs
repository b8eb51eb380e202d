/*
 * Each Level method serves one mission button. It shows GUIManager's Loading overlay, loads the
 * scene named Mission1 to Mission10, sets the state to GAME so GUIManager shows the HUD, and
 * restores normal time speed. These methods need GUIManager.Instance and GameManager.Instance to
 * exist already, and the class exposes itself through a static Instance set in Awake.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	private static LevelManager instance;
	
	public static LevelManager Instance
	{
		get { return instance; }
	}
	
	void Awake () 
	{
		instance = this;
	}

	void Start () 
	{
	
	}

	void Update ()
	{
	

	}


	public void Level1()
	{
		

		GUIManager.Instance.Loading.SetActive (true);
		// The name given to LoadLevel has to match a scene in the build settings.
		Application.LoadLevel ("Mission1");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;


	}

	public void Level2()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission2");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level3()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission3");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level4()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission4");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level5()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission5");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level6()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission6");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level7()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission7");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level8()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission8");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level9()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission9");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	public void Level10()
	
	{

		GUIManager.Instance.Loading.SetActive (true);
		Application.LoadLevel ("Mission10");
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Hands off to GUIManager.MsgDeactive, which hides the Loading overlay and every purchase
	/// message.
	/// </summary>
	public void DisableLoading()
	{
		GUIManager.Instance.MsgDeactive();
	}
}
