using UnityEngine;

public class bombergenerator : MonoBehaviour {
	
	public float Timestep;
	public float timer;
	public GameObject bomber;
	// Use this for initialization
	void Start () {
		timer = Timestep;
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns one bomber every Timestep seconds, with no limit.
		if (timer < 0) {
			timer = Timestep;
			Instantiate (bomber, transform.position, Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
		} else {
			timer -= Time.deltaTime;
		}
		
	}
}
