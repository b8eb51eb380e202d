using UnityEngine;

/// <summary>
/// Holds min/max bounds and a direction flag; Start and Update are empty.
/// </summary>
public class yooeffect : MonoBehaviour {
	public float max;
	public float min;
	bool positive = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
