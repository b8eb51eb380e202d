/*
 * Spawns the shooter prefab on a timer into the first free of eight slots and records the slot in
 * enemygeneratedforpoint. Each slot is used once, so it spawns at most eight times. After every
 * max spawns, the next wait doubles and max grows by five.
 */
using UnityEngine;

public class shootergenerator : MonoBehaviour {


	private int counter;
	private static shootergenerator shooterinstance;

	public static shootergenerator shooterInstance{
		get {
			return shooterinstance;
		}
	}
		
	void Awake()
	{
		shooterinstance = this;
	}

	public int enemygeneratedforpoint;

	public float Timestep;
	public float timer;
	public GameObject shooter;

	public GameObject[] points;

	private int max = 5;
	public bool [] pointindicator = new bool[8];
	// Use this for initialization
	void Start () {

		timer = Timestep;

		for (int i = 0; i < pointindicator.Length - 1; i++) {
			pointindicator [i] = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (timer < 0) {
			// With Timestep 3 and max 5, the first five spawns come 3 s apart. The next wait is 6
			// s, then max becomes 10.
			if(counter == max){
				max = max + 5;
				counter = 0;
				timer = 2 * Timestep;
			}
			else {
				timer = Timestep;
			}
			for (int i = 0; i < pointindicator.Length; i++) {
				if (pointindicator [i] == false) {
					pointindicator [i] = true;
					enemygeneratedforpoint = i;
					Instantiate (shooter, transform.position, Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
					counter = counter + 1;
					break;

				}	
			}
		} else {
			timer -= Time.deltaTime;
		}

	}




}
