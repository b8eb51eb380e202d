/*
 * Drives one zombie. It takes a waypoint route at spawn, walks it, and breaks off to chase and
 * attack a nearby soldier. When its way is blocked it attacks the barrier instead. Start copies
 * one of the five path arrays into points, picked by the spawner's enemygeneratedforpoint. Update
 * drains energy every frame and picks one behaviour from the flags check, move, move1 and
 * movetowardsSoilder. ZombiesAttackTrigger sets check; ZombieAttackFence and ZombieAttackSoldier
 * clear move and move1. Hits go through bodyhit and headshot. Once energy reaches zero, dead()
 * shows blood and destroys the parent object two seconds later.
 */
using UnityEngine;

public class ZombiesAI : MonoBehaviour {
	private Animator anim;
	 public float timer = 3f;
	 public float gravity = 3f;
	 private float shootingtimer;
	 public GameObject blood;

	 public float shootingtimestep;

	 public float speed;

	 public GameObject[] points;

	 public GameObject[] path1;
	public GameObject[] path2;
	public GameObject[] path3;
	public GameObject[] path4;
	public GameObject[] path5;

	 public GameObject player;
	
	public GameObject SoundShooting;

	 /// <summary>
	 /// Index into points of the waypoint being walked to; Update raises it within 0.25 units and
	 /// holds it at the last index.
	 /// </summary>
	 public int currPt = 0;

	private int firestates = 0;

	/// <summary>
	/// Set only by dead(); once true, Update stops after the energy drain, so a dead zombie neither
	/// moves nor attacks.
	/// </summary>
	private bool reacheddestination = false;

	public int enemygeneratedforpoint;
	public float energy;

	/// <summary>
	/// Both true means walking; move1 false selects the soldier attack in Update and move false
	/// selects the barrier attack, and the soldier attack is tested first.
	/// </summary>
	public bool move1 = true;
	public bool move = true;

	public bool changestate = false;
	public bool changestate1 = false;

	/// <summary>
	/// Set by ZombiesAttackTrigger; while true, Update searches for a soldier within 5 units every
	/// frame.
	/// </summary>
	public bool check;

	public GameObject left;
	public GameObject right;

	public bool movetowardsSoilder = false;

	private float dis;
	private float dis1;

	public GameObject barrier;

	private SoldierHealth soldier;
	// Use this for initialization
	void Start () {
		check = false;
		movetowardsSoilder = false;
		// The spawner sets this value just before it instantiates, so it names this zombie's slot.
		// Slots 0–7 map to paths 1, 2, 3, 4, 5, 5, 4, 3; any other value leaves points as set in
		// the Inspector.
		enemygeneratedforpoint = ZombiesGenerator.ZombieInstance.enemygeneratedforpoint;
		if (enemygeneratedforpoint == 0) {
			points = new GameObject[path1.Length];
			for (int i =0;i < path1.Length; i++){
				points [i] = path1 [i];
			}
		} else if (enemygeneratedforpoint == 1) {
			points = new GameObject[path2.Length];
			for (int i =0;i < path2.Length; i++){
				points [i] = path2 [i];
			}
		} else if (enemygeneratedforpoint == 2) {
			points = new GameObject[path3.Length];
			for (int i =0;i < path3.Length; i++){
				points [i] = path3 [i];
			}
		} else if (enemygeneratedforpoint == 3) {
			points = new GameObject[path4.Length];
			for (int i =0;i < path4.Length; i++){
				points [i] = path4 [i];
			}
		} else if (enemygeneratedforpoint == 4) {
			points = new GameObject[path5.Length];
			for (int i =0;i < path5.Length; i++){
				points [i] = path5 [i];
			}
		} else if (enemygeneratedforpoint == 5) {
			points = new GameObject[path5.Length];
			for (int i =0;i < path5.Length; i++){
				points [i] = path5 [i];
			}
		} else if (enemygeneratedforpoint == 6) {
			points = new GameObject[path4.Length];
			for (int i =0;i < path4.Length; i++){
				points [i] = path4 [i];
			}
		} else if (enemygeneratedforpoint == 7) {
			points = new GameObject[path3.Length];
			for (int i =0;i < path3.Length; i++){
				points [i] = path3 [i];
			}
		} 

		anim = GetComponent<Animator>();
	}

	public void bodyhit()
	{
		if (energy <= 0f) return;
		// Every branch takes 50 and plays hit state 1, which StateChange resets after 1.1 s.
		// Starting from 200, the fourth hit reaches 0 and pays 10 coins.
		if (energy <= 200f) {
			energy -= 50f;
			Debug.Log ("first hit");
			anim.SetInteger ("ZombieAnim", 1);
			Invoke ("StateChange", 1.1f);
		} else if (energy <=100f) {
			energy -= 50f;
			Debug.Log ("first hit");
			anim.SetInteger ("ZombieAnim", 1);
			Invoke ("StateChange", 1.1f);
		}
		else {
			energy -= 50f;
			anim.SetInteger("ZombieAnim",1);
			Debug.Log("second hit");
			Invoke ("StateChange", 1.1f);
		}
		// Coins are paid on the hit that brings energy to zero or below; the guard at the top
		// blocks any later hits.
		if (energy <=0 ){
		ScoreManager.Instance.addcoins(10);
		}
	
	}

	public void StateChange()
	{
		anim.SetInteger("ZombieAnim",0);
	}

	/// <summary>
	/// Clearing move makes Update drain the barrier every frame while move1 stays true.
	/// </summary>
	public void ZombieAttackFence()
	{
		anim.SetInteger("ZombieAnim",4);
		move = false;
		SoundManager.Instance.s1[12].Play();
	}

	/// <summary>
	/// Clearing move1 makes Update drain the soldier every frame until its energy falls below zero.
	/// </summary>
	public void ZombieAttackSoldier()
	{
		anim.SetInteger("ZombieAnim",4);
		move1 = false;
		SoundManager.Instance.s1[13].Play();
	}

	public void headshot()
	{
		// Takes 200 and pays 25 coins, whatever energy was left; a dead zombie takes no more hits.
		if (energy <= 0f) return;
		energy -= 200f;
		anim.SetInteger("ZombieAnim",3);
		ScoreManager.Instance.addcoins(25);
		Invoke ("headshotOFF", 1f);
	}

	public void headshotOFF()
	{
	}


	public void Fire()
	{

	}


	public void Fall()
	{

	}

	public void Idle()
	{
		
	}

	public void Walk()
	{
		

	}

	public void dead()
	{	
		// Stops the movement logic in Update, so the zombie stays where it fell while the blood
		// shows.
		reacheddestination = true;
		blood.SetActive (true);
		Invoke ("destroy", 2f);

	}

	private void BulletPos(){ 
		
	}

	public void alertenemy()
	{
	}

	public void disablescript()
	{
		GetComponent<ZombiesAI> ().enabled = false;
	}

	public void destroy()
	{
	// Removes the whole parent hierarchy, not only this object, through the destroyParentObject
	// component above it.
	gameObject.transform.GetComponentInParent<destroyParentObject>().destoryGameObject();
	}

	private void  OnDisable(){
		Debug.Log("disabled called ");
	}

	// Update is called once per frame
	void Update () {
		// The drain is per frame, not per second. A Zombie11 loses 0.21 a frame, so 200 energy
		// lasts about 953 frames.
		energy -= 0.01f;
		if (gameObject.name == "Zombie4" || gameObject.name == "Zombie6") {
			energy -= 0.05f;
		}

		if (gameObject.name == "Zombie10") {
			energy -= 0.1f;
		}

		if (gameObject.name == "Zombie11") {
			energy -= 0.2f;
		}

		if (energy <= 0f) {
			dead();
		}

		if (reacheddestination)
			return;

		

		if (check) {
			// The first soldier tagged "shooters" within 5 units becomes the target. Setting i to
			// the array length ends the loop.
			GameObject[] shooters = GameObject.FindGameObjectsWithTag ("shooters");
			for (int i = 0; i < shooters.Length; i++) {
				dis = Vector3.Distance (shooters [i].transform.position, gameObject.transform.position);
				if (dis < 5f) {
					check = false;
					soldier = shooters [i].GetComponent<SoldierHealth> ();
					i = shooters.Length;
					movetowardsSoilder = true;
				}
			}
		} else if (soldier == null) {
			if (move) {
				move1 = true;
				movetowardsSoilder = false;
			}

		}

		// Chasing comes before walking. Within 1.5 units the chase ends, attack state 4 starts and
		// the soldier turns to face the zombie.
		if (movetowardsSoilder) {
			transform.LookAt (soldier.transform.position);
			transform.position = Vector3.MoveTowards (transform.position,soldier.transform.position, speed * Time.deltaTime);
			dis1 = Vector3.Distance (soldier.transform.position, gameObject.transform.position);
			if (dis1 <= 1.5) {
				anim.SetInteger ("ZombieAnim", 4);
				move1 = false;
				soldier.transform.LookAt(gameObject.transform.position);
				movetowardsSoilder = false;

			}
		}
		else if (move && move1) {
			anim.SetInteger ("ZombieAnim", 0);
			transform.LookAt (points [currPt].transform.position);
			transform.position = Vector3.MoveTowards (transform.position,
				points [currPt].transform.position, speed * Time.deltaTime);
		}
		else if (!move1) {
			// When the soldier's energy goes below zero, the soldier's death effects run, it is
			// destroyed after 1 s, and check is set again to look for the next target.
			if (soldier.Soldierenergy <0 ) {
				check = true;
				move1 = true;
				soldier.anim.SetInteger ("EnemState", 4);
				soldier.Invoke ("destroygameobject", 1f);
				soldier.blood.SetActive (true);
				soldier.sparksGun.SetActive (false);
				soldier.sparks.SetActive (false);
				soldier.SoundShooting.SetActive (false);
			} else {
				soldier.SoldierEnergy ();
			}
		
		}
		else if (!move) {
			anim.SetInteger("ZombieAnim",4);
			BarrierHealth.BarrierHealthInstance.BarrierEnergy();
		}
		
		// This runs even while chasing, so a waypoint reached along the way still advances the
		// route.
		if (Vector3.Distance (transform.position,
			    points [currPt].transform.position) < 0.25f) {
			if (currPt < points.Length - 1) {
				currPt++;
			}
		}


	}

}
