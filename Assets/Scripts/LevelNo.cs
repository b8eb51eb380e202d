using UnityEngine;

/// <summary>
/// Holds a Level value reachable through Instance from other scripts.
/// </summary>
public class LevelNo : MonoBehaviour {

	 static LevelNo instance;
	public static LevelNo Instance {
		get { return instance; }
	} 


	public int Level;
	// Use this for initialization
	void Awake () {
			// The last LevelNo to wake wins. Instance is null until one does.
			instance = this;
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
