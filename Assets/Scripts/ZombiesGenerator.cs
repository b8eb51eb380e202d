/*
 * Spawns the shooter prefab on a timer, once per free slot in pointindicator. It spawns only while
 * the helicopter's pF, pG, pA or pE flag is set. It records the slot in enemygeneratedforpoint for
 * ZombiesAI.Start to read. Each slot is used once, so it spawns at most eight times.
 */
using UnityEngine;

	public class ZombiesGenerator : MonoBehaviour {

		static ZombiesGenerator Zombieinstance;
		public int counter = 0;

		public static ZombiesGenerator ZombieInstance{
			get {
				return Zombieinstance;
			}
		}

		void Awake()
		{
			Zombieinstance = this;
		}

		public int enemygeneratedforpoint;

		public float Timestep;
		public float timer;
		public GameObject shooter;

		public GameObject[] points;

		public int max = 5;

		public bool [] pointindicator = new bool[8];
		public int i = 0;
		// Use this for initialization
		void Start () {

			timer = Timestep;

			for (int i = 0; i < pointindicator.Length - 1; i++) {
				pointindicator [i] = false;
			}
		}

		// Update is called once per frame
		void Update () {
			// The timer resets even when the helicopter flags block spawning. With Timestep 4 and
			// max 5, the first five spawns come 4 s apart. Then one interval is halved to 2 s, max
			// rises to 10 and counter restarts.
			if (timer < 0) {
				if (counter == max) {
					max	= max + 5;
					counter = 0;
					timer = Timestep/2;
				} else {
					timer = Timestep;
				}

				for (i = 0; i < pointindicator.Length; i++) {
					if(!pointindicator[i]){
						if (newHeliMovement.Instance.pF || newHeliMovement.Instance.pG ||	newHeliMovement.Instance.pA || newHeliMovement.Instance.pE) {

							Debug.Log ("Point Indicated");
							pointindicator [i] = true;
							enemygeneratedforpoint = i;
							Instantiate (shooter, transform.position, Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
							counter = counter + 1;
							break;
						}	
					}		
				}
				
			} else {
				timer -= Time.deltaTime;
			}

		}




	}
