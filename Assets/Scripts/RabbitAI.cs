/*
 * Drives a rabbit along a walking loop of points a→b→c→d→a with idle pauses, and along a fleeing
 * loop e→f→g→h→i→j→e once it is shot or the round timer runs out. Update counts down a round timer
 * each frame. All movement and the timeout check wait while the pause Timer is non-negative. The
 * one-hot p flags name the current target point, and each arrival check moves that flag to the
 * next point. Body and head hits lower health and lead to RabbitDead. RabbitDead pays coins,
 * decrements Targets and can schedule levelComplete. A GetAttack trigger or the timeout leads to a
 * game-over screen, and every ending schedules an ad.
 */
using UnityEngine;
using System;

public class RabbitAI : MonoBehaviour {
	/// <summary>
	/// Each body hit subtracts 50 and each head hit 100, so from 100 the rabbit dies after two body
	/// hits or one head hit.
	/// </summary>
	public int health = 100;
	public GameObject blood;
	/// <summary>
	/// Points a–d form the walking loop and e–j the fleeing loop.
	/// </summary>
	public GameObject pointa;
	public GameObject pointb;
	public GameObject pointc;
	public GameObject pointd;
	public GameObject pointe;
	public GameObject pointf;
	public GameObject pointg;
	public GameObject pointh;
	public GameObject pointi;
	public GameObject pointj;
	public GameObject pointk;
	/// <summary>
	/// Only one of these is set at a time. Each arrival check clears them all and sets the next
	/// one. pA starts true, so walking heads to point a first.
	/// </summary>
	public bool pA = true;
	public bool pB;
	public bool pC;
	public bool pD;
	public bool pE;
	public bool pF;
	public bool pG;
	public bool pH;
	public bool pI;
	public bool pJ;
	public bool pK;
	private bool attack;

	
	public bool iswalking;
	
	public bool isRunning;
	private Animator anim;
	/// <summary>
	/// Units per second passed to MoveTowards; Running sets it to 60.
	/// </summary>
	public float speed;
	/// <summary>
	/// Slerp factor per second for turning; with 2 at 60 fps each frame closes about 3.3% of the
	/// remaining angle.
	/// </summary>
	public float smooth = 2.0f;
	/// <summary>
	/// Length of the halt after reaching a, b or c: Timer is set to it, and Update moves nothing
	/// until Timer drops below zero.
	/// </summary>
	public float timestep = 5.0f;
	public float Timer;
	/// <summary>
	/// Must be true for the fleeing route to move; Start sets it and a lethal hit clears it.
	/// </summary>
	public bool notMove = false;
	public bool notTimer = false;
	public bool moveTowrds;
	private Vector3 targetPoint;
	/// <summary>
	/// Seconds left in the round; Start sets 100 and Update counts it down.
	/// </summary>
	public float gameTimer;
	/// <summary>
	/// One-shot latch so the timeout game over is scheduled only once.
	/// </summary>
	public bool gameOverBool; 
	/// <summary>
	/// Set once by RabbitDead; it blocks further hits, walking restarts and repeated death rewards.
	/// </summary>
	public bool deadDeer;
	public bool missionComplete;
	public float gravity = 20.0f;
	GameObject player;
	private Vector3 moveDirection = Vector3.zero;
	// Use this for initialization
	void Start () {
		// Resets the global time scale so the countdowns and Invoke delays below run at normal
		// speed.
		Time.timeScale = 1;
		GUIManager.Instance.Loading.SetActive (false);
		GUIManager.Instance.bloody.SetActive (false);
		GUIManager.Instance.Targettxt.text = Targets.Instance.Target.ToString();
		anim = gameObject.GetComponent<Animator>();
		if (iswalking) {
			pA = true;
			walking ();
		}
		gameOverBool = true;
		notMove = true;
		notTimer = true;
		gameTimer = 100f;
		deadDeer = false;
		missionComplete = false;
		GUIManager.Instance.Leveltxt.text = LevelNo.Instance.Level.ToString ();
	}

	public void AdsCall(){
		AdsManager.Instance.ShowUnityAdmobHeyzap ();
	}
	// Update is called once per frame
	void  Update () {

		// The display uses gameTimer before this frame's decrement, truncated toward zero: 3.7
		// shows 3, and the clamp turns -1.2's -1 into 0.
		int second = (int)gameTimer;

		if (second <= 0) {
			second = 0;
		}
			gameTimer -= Time.deltaTime;
		GUIManager.Instance.gameTimerTxt.text = second.ToString ();
		

		// Timer gates everything below. After a waypoint halt sets it to timestep, no movement,
		// fleeing or timeout check runs until it is negative again.
		Timer -= Time.deltaTime;
		
		if (Timer < 0.0f) {

			
				// The timeout fires only while Timer is also negative and only if missionComplete
				// is not yet set; the rabbit flees and the game-over screen follows 3 s later.
				if (gameTimer <= 0.0f && gameOverBool && !missionComplete) {
					gameOverBool = false;
					gameTimer = 0;
					Running ();
					Invoke ("gameover",3);
				}
			
			// Forcing iswalking false every frame keeps the walking block below off, even if a
			// pending walkingtrue fires after the flee starts.
			if (isRunning && notMove) {
				iswalking = false;
				anim.SetInteger ( "RabbitState", 2 );
				// These blocks are independent ifs rather than else-if, so whichever single flag
				// is set chooses the point that is chased.
				if((pE)&&(!attack) ){
					targetPoint = pointe.transform.position ;
					Quaternion lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointe.transform.position, Time.deltaTime * speed);
				}
				if((pF)&&(!attack) ){
					targetPoint = pointf.transform.position ;
					Quaternion lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointf.transform.position, Time.deltaTime * speed);
				}
				if((pG)&&(!attack) ){
					targetPoint = pointg.transform.position ;
					Quaternion lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointg.transform.position, Time.deltaTime * speed);
				}
				if((pH)&&(!attack) ){
					targetPoint = pointh.transform.position ;
					Quaternion lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointh.transform.position, Time.deltaTime * speed);
				}
				if((pI)&&(!attack) ){
					targetPoint = pointi.transform.position ;
					Quaternion lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointi.transform.position, Time.deltaTime * speed);
				}
				if((pJ)&&(!attack) ){
					targetPoint = pointj.transform.position ;
					Quaternion lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointj.transform.position, Time.deltaTime * speed);
				}
				if((pK)&&(attack) ){
					targetPoint = pointk.transform.position ;
					Quaternion lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointk.transform.position, Time.deltaTime * speed);
				}

				// Arrival means being within ±1 of the point in both x and z, with height ignored.
				// Reaching e targets f, and so on until j wraps back to e.
				if (transform.position.x <= pointe.transform.position.x + 1 && transform.position.x >= pointe.transform.position.x - 1) {
					if (transform.position.z <= pointe.transform.position.z + 1 && transform.position.z >= pointe.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = true;
						pG = false;
						pH = false;
						pI = false;
						pJ = false;
						pK = false;
					}
				}

				if (transform.position.x <= pointf.transform.position.x + 1 && transform.position.x >= pointf.transform.position.x - 1) {
					if (transform.position.z <= pointf.transform.position.z + 1 && transform.position.z >= pointf.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = true;
						pH = false;
						pI = false;
						pJ = false;
						pK = false;
					}
				}

				if (transform.position.x <= pointg.transform.position.x + 1 && transform.position.x >= pointg.transform.position.x - 1) {
					if (transform.position.z <= pointg.transform.position.z + 1 && transform.position.z >= pointg.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = true;
						pI = false;
						pJ = false;
						pK = false;
					}
				}

				if (transform.position.x <= pointh.transform.position.x + 1 && transform.position.x >= pointh.transform.position.x - 1) {
					if (transform.position.z <= pointh.transform.position.z + 1 && transform.position.z >= pointh.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = false;
						pI = true;
						pJ = false;
						pK = false;
					}
				}

				if (transform.position.x <= pointi.transform.position.x + 1 && transform.position.x >= pointi.transform.position.x - 1) {
					if (transform.position.z <= pointi.transform.position.z + 1 && transform.position.z >= pointi.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = false;
						pI = false;
						pJ = true;
						pK = false;
					}
				}

				if (transform.position.x <= pointj.transform.position.x + 1 && transform.position.x >= pointj.transform.position.x - 1) {
					if (transform.position.z <= pointj.transform.position.z + 1 && transform.position.z >= pointj.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = true;
						pF = false;
						pG = false;
						pH = false;
						pI = false;
						pJ = false;
						pK = false;
					}
				}

				if (transform.position.x <= pointk.transform.position.x + 1 && transform.position.x >= pointk.transform.position.x - 1) {
					if (transform.position.z <= pointk.transform.position.z + 1 && transform.position.z >= pointk.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = false;
						pI = false;
						pJ = false;
						pK = false;
					}
				}
			}
			// Walking route, skipped once the rabbit is dead.
			if (iswalking && !deadDeer) {
				// Else-if chain, so if several flags were set the earliest letter wins.
				if (pA) {

					targetPoint = pointa.transform.position;
					Quaternion lookRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
				} else if (pB) {
					//Check target position
					targetPoint = pointb.transform.position;
					Quaternion lookRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);

				} else if (pC) {
					
					targetPoint = pointc.transform.position;
					Quaternion lookRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);

				} else if (pD) {
					targetPoint = pointd.transform.position;
					Quaternion lookRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);
				}
				// Reaching a targets b and starts a halt of timestep seconds. Random.Range with
				// int bounds excludes the max, so pose is 1 or 2 and picks animation state 4 or 0.
				// Points b and d swap which pose gets which state.
				if (transform.position.x <= pointa.transform.position.x + 1 && transform.position.x >= pointa.transform.position.x - 1) {
					if (transform.position.z <= pointa.transform.position.z + 1 && transform.position.z >= pointa.transform.position.z - 1) {
						pB = true;
						pA = false;
						pC = false;
						pD = false;

						
						Timer = timestep;


						int pose = UnityEngine.Random.Range(1,3);
						// Timer == timestep always holds right after the assignment, so only
						// isRunning decides. Walking resumes through walkingtrue 5 s later, while
						// Timer separately blocks movement for timestep seconds.
						if (Timer == timestep && isRunning == false && pose == 1 ) {
							anim.SetInteger("RabbitState",4);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke("walkingtrue", 5.0f);
						}
						else if (Timer == timestep && isRunning == false && pose == 2) {
							anim.SetInteger("RabbitState",0);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke ("walkingtrue", 5.0f);
						}
					}
				}
				if (transform.position.x <= pointb.transform.position.x + 1 && transform.position.x >= pointb.transform.position.x - 1) {
					if (transform.position.z <= pointb.transform.position.z + 1 && transform.position.z >= pointb.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = true;
						pD = false;


						Timer = timestep;
						
						
						int pose = UnityEngine.Random.Range(1,3);
						if (Timer == timestep && isRunning == false && pose == 1 ) {
							anim.SetInteger("RabbitState",0);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke("walkingtrue", 5.0f);
						}
						else if (Timer == timestep && isRunning == false && pose == 2) {
							anim.SetInteger("RabbitState",4);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke ("walkingtrue", 5.0f);
						}
					}
				}
				if (transform.position.x <= pointc.transform.position.x + 1 && transform.position.x >= pointc.transform.position.x - 1) {
					if (transform.position.z <= pointc.transform.position.z + 1 && transform.position.z >= pointc.transform.position.z - 1) {
						pB = false;
						pA = false;
						pC = false;
						pD = true;

						Timer = timestep;
						
						
						int pose = UnityEngine.Random.Range(1,3);
						if (Timer == timestep && isRunning == false && pose == 1 ) {
							anim.SetInteger("RabbitState",4);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke("walkingtrue", 5.0f);
						}
						else if (Timer == timestep && isRunning == false && pose == 2) {
							anim.SetInteger("RabbitState",0);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke ("walkingtrue", 5.0f);
						}
					}
				}
				if (transform.position.x <= pointd.transform.position.x + 1 && transform.position.x >= pointd.transform.position.x - 1) {
					if (transform.position.z <= pointd.transform.position.z + 1 && transform.position.z >= pointd.transform.position.z - 1) {
						pB = false;
						pA = true;
						pC = false;
						pD = false;

						// Timer is not reset on reaching d, and inside this branch it is negative.
						// With a non-negative timestep neither pose branch runs, and the rabbit
						// heads straight on to a.
						int pose = UnityEngine.Random.Range(1,3);
						if (Timer == timestep && isRunning == false && pose == 1 ) {
							anim.SetInteger("RabbitState",0);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke("walkingtrue", 5.0f);
						}
						else if (Timer == timestep && isRunning == false && pose == 2) {
							anim.SetInteger("RabbitState",4);
							iswalking = false;
							Debug.Log ("walking stop");
							Invoke ("walkingtrue", 5.0f);
						}
					}
				}
			}

			}
		
	}
	/// <summary>
	/// Runs 5 s after death through RabbitDead's Invoke.
	/// </summary>
	public void DestroyGameObject(){
		Debug.Log ("Game Object Destroy");
		Destroy (gameObject);
	}
	/// <summary>
	/// Target of the 5 s Invoke after a waypoint halt; the deadDeer check keeps a halt pending at
	/// death from restarting the walk animation.
	/// </summary>
	public void walkingtrue(){
		if (deadDeer) return;
		iswalking = true;
		anim.SetInteger ("RabbitState", 1);
		Debug.Log ("walking true");
	}
	/// <summary>
	/// Every body hit starts the flee through Running, including the lethal one. On a lethal hit
	/// the flee flags are cleared before RabbitDead runs. Example: 100→50 flees, 50→0 dies.
	/// </summary>
	public void BulletHit() {
		if (deadDeer) return;
		Debug.Log ("Bullet Hit");
		health -= 50;
		anim.SetInteger ("RabbitState",2);
		Running ();
		if (health <= 0) {
			notMove = false;
			Debug.Log ("Health Less Than 0");
			isRunning = false;
			iswalking = false;
			pE = false;

			RabbitDead();
		}
	}
	/// <summary>
	/// A head hit takes 100, killing from full health. It awards 250 coins here, and RabbitDead
	/// awards another 250, for 500 per head kill.
	/// </summary>
	public void BulletHitHead() {
		if (deadDeer) return;
		Debug.Log ("Bullet Hit Head");
		health -= 100;

		anim.SetInteger ("RabbitState",3);
		// Paid on every head hit that passes the deadDeer check, lethal or not.
		ScoreManager.Instance.addcoins(250);

		if (health <= 0) {
			notMove = false;
			Debug.Log ("Health Less Than 0");
			isRunning = false;
			iswalking = false;
			pE = false;

			RabbitDead();
		}
	}
	void getWalkInvoke() {
		anim.SetInteger("RabbitState",2);
		speed = 50;
	}
	/// <summary>
	/// The deadDeer latch means the blood, the 250 coins and the Targets decrement happen only
	/// once, even if both hit methods reach this call.
	/// </summary>
	public void RabbitDead() {

		if (!deadDeer) {
			deadDeer = true;
			Debug.Log ("Rabbit Dead Call");
			pE = false;
			iswalking = false;
			isRunning = false;
			Debug.Log ("RabbitDead");
			blood.SetActive (true);
			anim.SetInteger ("RabbitState", 3);
			ScoreManager.Instance.addcoins (250);
			Targets.Instance.Target--;
			GUIManager.Instance.Targettxt.text = Targets.Instance.Target.ToString();
			// The last target ends the level 3 s later. levelComplete then schedules AdsCall 0.6 s
			// after that, at 3.6 s, before the destroy at 5 s.
			if (Targets.Instance.Target <= 0) {
				Invoke ("levelComplete", 3);
			}
			Invoke ("DestroyGameObject", 5);
		}
	}

	public void walking() {
		anim.SetInteger ("RabbitState", 1);
	}
	/// <summary>
	/// Starts the flee: pE makes point e the first target, and speed becomes 60.
	/// </summary>
	public void Running() {
		iswalking = false;
		isRunning = true;
		pE = true;
		Debug.Log ("IN RUNNING");
		anim.SetInteger("RabbitState", 2);
		speed = 60;
	}
	
	void backtowalk() {
		iswalking = true;
		isRunning = false;
		pE = false;
		pA = true;
		speed = 10;
		walking ();
		Debug.Log ("back to walk");
	}
	public void levelComplete() {

		Debug.Log ("Level Complete");
		// Setting missionComplete stops the timeout game over from being scheduled afterward.
		missionComplete = true;
		// The what codes set in this file are 1 for timeout, 2 for being attacked and 3 for level
		// complete.
		GUIManager.Instance.what = 3;
		GUIManager.Instance.LevelComplete ();


		
		// LockLevel is set to the loaded scene index for indices 2 to 10, and that index's lock
		// overlay is hidden. Any other index stores nothing. A replayed earlier level keeps the
		// higher value already saved.
		int lockLevel = PlayerPrefs.GetInt("LockLevel", 1);
		// Application.loadedLevel is the build index of the current scene.
		if (Application.loadedLevel == 2) {
			PlayerPrefs.SetInt("LockLevel",2);
			GUIManager.Instance.unLock2.SetActive(false);
		}
		if (Application.loadedLevel == 3) {
			PlayerPrefs.SetInt("LockLevel",3);
			GUIManager.Instance.unLock3.SetActive(false);
		}
		if (Application.loadedLevel == 4) {
			PlayerPrefs.SetInt("LockLevel",4);
			GUIManager.Instance.unLock4.SetActive(false);
		}
		if (Application.loadedLevel == 5) {
			PlayerPrefs.SetInt("LockLevel",5);
			GUIManager.Instance.unLock5.SetActive(false);
		}
		if (Application.loadedLevel == 6) {
			PlayerPrefs.SetInt("LockLevel",6);
			GUIManager.Instance.unLock6.SetActive(false);
		}
		if (Application.loadedLevel == 7) {
			PlayerPrefs.SetInt("LockLevel",7);
			GUIManager.Instance.unLock7.SetActive(false);
		}
		if (Application.loadedLevel == 8) {
			PlayerPrefs.SetInt("LockLevel",8);
			GUIManager.Instance.unLock8.SetActive(false);
		}
		if (Application.loadedLevel == 9) {
			PlayerPrefs.SetInt("LockLevel",9);
			GUIManager.Instance.unLock9.SetActive(false);
		}
		if (Application.loadedLevel == 10) {
			PlayerPrefs.SetInt("LockLevel",10);
			GUIManager.Instance.unLock10.SetActive(false);
		}
		if (lockLevel > PlayerPrefs.GetInt("LockLevel", 1))
			PlayerPrefs.SetInt("LockLevel", lockLevel);

		// Every ending in this file, win or loss, shows an ad 0.6 s later through AdsCall.
		Invoke ("AdsCall", 0.6f);
	}
	void OnTriggerEnter(Collider coll) {
		// Contact with a GetAttack-tagged collider stops both routes and plays state 5. It then
		// turns the player 1 s later and shows the game-over screen 3 s after contact.
		if (coll.gameObject.tag == "GetAttack")
		{
			Debug.Log ("get Attack by Dear");
				isRunning = false;
				iswalking = false;
				anim.SetInteger ("RabbitState", 5);
			Invoke ("cameraRotation",1.0f);
			Invoke ("gameoverkill", 3);
		}
		
	}

	public void cameraRotation() {

		// FindGameObjectWithTag returns null when nothing is tagged Player, and the next line
		// would then throw.
		player = GameObject.FindGameObjectWithTag ("Player");
		player.transform.localEulerAngles = new Vector3 (0, -140, 75);
		GUIManager.Instance.bloody.SetActive (true);
	}
	public void gameoverkill() {
		GUIManager.Instance.what = 2;
			GUIManager.Instance.GameOver ();
		Invoke ("AdsCall", 0.6f);
	}

	public void gameOverAds() {
	}
	/// <summary>
	/// Timeout ending, scheduled 3 s after gameTimer runs out.
	/// </summary>
	public void gameover() {
		Debug.Log ("GameOverCall");
		GUIManager.Instance.what = 1;
		GUIManager.Instance.GameOver ();
		Invoke ("AdsCall", 0.6f);
	}
}
