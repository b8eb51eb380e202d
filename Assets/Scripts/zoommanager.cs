/*
 * Turns a UI scrollbar into scope zoom steps on the tagged player's GunHanddle. The scene's
 * singleton is reached through Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public enum Alignment{
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}

public enum TouchPosition{
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
}

internal struct casthit{
	public int index;
	public float distance;
	public string name;
}

public class zoommanager : MonoBehaviour {
	static zoommanager instance;
	public Scrollbar Slider;

	public GameObject player;

	public static zoommanager Instance{
		get{
			return instance;
		}
	}

	void Awake(){

		instance = this;
	}
	// Use this for initialization
	void Start () {
		if (Slider != null) {
			Slider.value = 0f;
		
		}
		player = GameObject.FindGameObjectWithTag ("Player");

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void GetPlayer()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
	}

	/// <summary>
	/// Bands: 0.75–1 gives level 3, 0.5 up to 0.75 gives 2, and 0.25 up to 0.5 gives 1. Any value
	/// above 0 and below 0.25 zooms out and sets level 0. So 0.6 gives level 2, while exactly 0
	/// changes nothing. Each change also sets Time.timeScale to 1. If the player is gone, it is
	/// looked up again by the "Player" tag.
	/// </summary>
	public void onvaluchaged()
	{
		if (player == null) {
			GetPlayer ();
		}

		Time.timeScale = 1;
		if (Slider.value >= 0.75 && Slider.value <= 1f) {
			player.GetComponent<GunHanddle>().Zoom ();
			player.GetComponent<GunHanddle>().ZoomAdjust (3);
		}
		else if(Slider.value >= 0.5 && Slider.value < 0.75) {
			player.GetComponent<GunHanddle>().Zoom ();
			player.GetComponent<GunHanddle>().ZoomAdjust (2);
		}
		else if (Slider.value >= 0.25 && Slider.value < 0.5) {
			player.GetComponent<GunHanddle>().Zoom ();
			player.GetComponent<GunHanddle>().ZoomAdjust (1);
		}
		else if (Slider.value > 0 && Slider.value < 0.25) {
			
			player.GetComponent<GunHanddle>().Zoomminus ();
			player.GetComponent<GunHanddle>().ZoomAdjust (0);
		}
	}
}
