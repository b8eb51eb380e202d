/*
 * Exposes the most recently awakened instance statically; its one method shows a default Unity ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {

	private static AdsManager instance;

	public static AdsManager Instance
	{
		get { return instance; }
	}

	void Awake ()
	{
		instance = this;
	}

	public void ShowUnityAdmobHeyzap ()
	{
		Advertisement.Show ();
	}
}
