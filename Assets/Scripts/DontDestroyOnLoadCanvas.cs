using UnityEngine;

public class DontDestroyOnLoadCanvas : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		// Passing the component still keeps its whole GameObject across scene loads.
		DontDestroyOnLoad (this);
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
