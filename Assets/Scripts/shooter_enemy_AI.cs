using UnityEngine;

public class shooter_enemy_AI : MonoBehaviour {
	private Animator anim;
	 public float Timestep;
	 public float timer;
	
	int state = 0;
		// Use this for initialization
		void Start () {
			anim = gameObject.GetComponent<Animator>();
			timer = Timestep;
		}
		
		// Update is called once per frame
		void Update () {
		// Cycles EnemState through 0 to 5, one step every Timestep seconds.
		if (timer < 0) {
			timer = Timestep;
			anim.SetInteger ("EnemState", state);
			state ++;
			if (state == 6) {
				state = 0;
			}
		}
		timer -= Time.deltaTime;
			
	}

}
