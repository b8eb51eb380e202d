using UnityEngine;

public class destroyParentObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Destroys the GameObject this script is attached to, at the end of the frame.
	/// </summary>
	public void destoryGameObject() {

		Destroy (gameObject);
	}
}
