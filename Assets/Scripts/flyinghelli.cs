using UnityEngine;

public class flyinghelli : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 5 degrees per frame, so the spin follows frame rate: 300 degrees a second at 60
		// fps.
		gameObject.transform.Rotate(new Vector3(0,5,0));
	}
}
