/*
 * Instantiates the canvas prefab on Awake unless an active DontDestroyOnLoadCanvas component
 * already exists.
 */
using UnityEngine;

public class InstantiateCanvas : MonoBehaviour {

	public GameObject canvas;

	void Awake () {
		
		// A null result from FindObjectOfType converts to false, so the canvas is created.
		if(GameObject.FindObjectOfType<DontDestroyOnLoadCanvas>())
		{
			return;
		}
		else
		{
			Instantiate(canvas);
		}
	}
	
	void Update () {
	
	}
}
