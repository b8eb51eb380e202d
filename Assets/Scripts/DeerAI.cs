/*
 * Drives one deer target: it walks a four-point loop with pauses, flees around a six-point loop
 * once shot, and reports kills, timeouts and player contact to the shared singletons GUIManager,
 * ScoreManager, Targets and AdsManager. Update counts down the level timer and moves the deer
 * toward whichever waypoint flag is set. It advances the flag when the deer comes within one unit
 * of that point on x and z. Shots arrive through BulletHit or BulletHitHead, which lower health
 * and call Running or DeerDead. End states are reached through delayed Invoke calls to
 * levelComplete, gameover or gameoverkill. Each of these sets GUIManager.what before showing its
 * screen and then schedules an ad.
 */
using UnityEngine;


public class DeerAI : MonoBehaviour {

	/// <summary>
	/// Only DeerDead enables this.
	/// </summary>
	public GameObject blood;

	/// <summary>
	/// pA starts true, so the walking loop heads to pointa first.
	/// </summary>
	private bool pA = true;
	/// <summary>
	/// pointa to pointd form the walking loop a→b→c→d→a, pointe to pointj form the running loop
	/// e→f→g→h→i→j→e, and pointk is the destination only for a shot deer tagged WildDeerAttack.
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
	/// Each arrival check leaves at most one of these true, but Running sets pE and BulletHit then
	/// sets pK, so two can be true at once.
	/// </summary>
	private bool  pB; 
	private bool pC;
	private bool  pD; 
	private bool pE; 
	private bool pF; 
	private bool pG;
	private bool pH; 
	private bool pI; 
	private bool pJ;
	private bool pK;


	/// <summary>
	/// While true, the running block skips pE to pJ and moves only toward pointk.
	/// </summary>
	private bool attack;
	public bool iswalking;
	public bool isRunning;

	/// <summary>
	/// Body hits take 50 and head hits take 100, so from 100 one head shot or two body shots kill.
	/// </summary>
	public int health=100;

	private Animator anim;

	public float smooth = 2F;
	public float speed;
	/// <summary>
	/// All movement in Update runs only while this is below zero. Arrivals at pointa or pointc
	/// reset it to timestep, which holds the deer still for that many seconds. With the default of
	/// 0, the first frame already drives it negative.
	/// </summary>
	public float Timer;
	private Vector3 targetPoint;
	public float timestep=5;
	public float gravity = 20.0f;

	/// <summary>
	/// Cleared on a killing shot, which shuts the running block even if isRunning were set again.
	/// </summary>
	public bool notMove;
	public bool notTimer;
	public bool moveTowrds;

	public float gameTimer;

	/// <summary>
	/// Stays true until the timeout has fired, so gameover is scheduled at most once.
	/// </summary>
	public bool gameOverBool;
	public bool deadDeer;
	public bool missionComplete;

	private Vector3 moveDirection = Vector3.zero;	
	private GameObject player;


	void Start()
	{
		// Hides the bloody overlay, which cameraRotation turns back on.
		GUIManager.Instance.bloody.SetActive (false);

		GUIManager.Instance.Targettxt.text = Targets.Instance.Target.ToString ();
		anim = GetComponent<Animator> ();
		// With iswalking false, the walking block in Update does nothing until walkingtrue or
		// backtowalk sets it.
		if (iswalking) {
			pA = true;
			walking ();
		}
		gameOverBool = true;		
		notMove = true;

		notTimer = true;
		// The level countdown, in seconds.
		gameTimer = 100;
		deadDeer = false;
		missionComplete = false;

	}

	public void AdsCall()
	{
		// Scheduled 0.6 s after each end screen.
		AdsManager.Instance.ShowUnityAdmobHeyzap ();
	}


	void Update()
	{
		// The shown value is taken before the decrement and truncated toward zero, so 99.7 shows
		// 99. A negative timer such as -1.5 would give -1 and is clamped to 0.
		int second = (int)gameTimer;
		if (second <= 0) {
			second = 0;		
		}

		gameTimer -= Time.deltaTime;
		GUIManager.Instance.gameTimerTxt.text = second.ToString ();



		Timer -= Time.deltaTime;
		// The rest of Update, the timeout check included, sits inside this gate. During a 5 s
		// pause, an expired game timer therefore waits until Timer drops below zero again.
		if (Timer < 0) 
		{
			// missionComplete blocks a timeout after the level is won. The deer is sent running
			// and the game-over screen follows 3 s later.
			if (gameTimer <= 0 && gameOverBool && !missionComplete) {
				gameOverBool = false;
				gameTimer = 0;
				Running ();
				Invoke ("gameover", 3);
			}

			if (isRunning && notMove) {
				iswalking = false;
				anim.SetInteger ("DeerState", 2);
				
				// These are separate ifs, not else-if, so every set flag moves the deer in the
				// same frame. With attack true, only the pK branch acts.
				if (pE && !attack)  {
					targetPoint = pointe.transform.position;
					
					Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					// The Slerp fraction is deltaTime*smooth, so with smooth 2 at 60 fps the deer
					// turns about 3% of the remaining angle per frame. MoveTowards steps
					// speed*deltaTime without overshooting, for example 60*0.016 ≈ 1 unit per
					// frame at run speed.
					transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (this.transform.position, pointe.transform.position, Time.deltaTime * speed);
				}
				if (pF && !attack)  {
					targetPoint = pointf.transform.position;          
					
					Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (this.transform.position, pointf.transform.position, Time.deltaTime * speed);
				}
				if (pG && !attack)  {				
					targetPoint = pointg.transform.position;
					
					Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (this.transform.position, pointg.transform.position, Time.deltaTime * speed);						
				}	
				if (pH && !attack)  				
					
				{				
					targetPoint = pointh.transform.position;					
					Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (this.transform.position, pointh.transform.position, Time.deltaTime * speed);						
				}	
				if (pI && !attack)  {			
					
					targetPoint = pointi.transform.position;			
					Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (this.transform.position, pointi.transform.position, Time.deltaTime * speed);						
				}	
				if (pJ && !attack) 
				{			
					
					targetPoint = pointj.transform.position;			
					Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (this.transform.position, pointj.transform.position, Time.deltaTime * speed);						
				}	
				if (pK && attack)
				{
					targetPoint = pointk.transform.position;			
					Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (this.transform.position, pointk.transform.position, Time.deltaTime * speed);						
				}
				
				// Arrival means being inside a 2-unit square on x and z, with height ignored. Each
				// point hands off to the next, and pointj leads back to pE.
				if ((transform.position.x <= pointe.transform.position.x + 1f) && (transform.position.x >= (pointe.transform.position.x - 1f))) {
					if ((transform.position.z <= pointe.transform.position.z + 1f) && (transform.position.z >= (pointe.transform.position.z - 1f))) {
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
				if ((transform.position.x <= pointf.transform.position.x + 1f) && (transform.position.x >= (pointf.transform.position.x - 1f))) {
					if ((transform.position.z <= pointf.transform.position.z + 1f) && (transform.position.z >= (pointf.transform.position.z - 1f))) {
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
				if ((transform.position.x <= pointg.transform.position.x + 1f) && (transform.position.x >= (pointg.transform.position.x - 1f))) {
					if ((transform.position.z <= pointg.transform.position.z + 1f) && (transform.position.z >= (pointg.transform.position.z - 1f))) {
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
				if ((transform.position.x <= pointh.transform.position.x + 1f) && (transform.position.x >= (pointh.transform.position.x - 1f))) {
					if ((transform.position.z <= pointh.transform.position.z + 1f) && (transform.position.z >= (pointh.transform.position.z - 1f))) {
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
				if ((transform.position.x <= pointi.transform.position.x + 1f) && (transform.position.x >= (pointi.transform.position.x - 1f))) {
					if ((transform.position.z <= pointi.transform.position.z + 1f) && (transform.position.z >= (pointi.transform.position.z - 1f))) {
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
				if ((transform.position.x <= pointj.transform.position.x + 1f) && (transform.position.x >= (pointj.transform.position.x - 1f))) {
					if ((transform.position.z <= pointj.transform.position.z + 1f) && (transform.position.z >= (pointj.transform.position.z - 1f))) {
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
				// Reaching pointk clears every flag, so the deer stops there while the running
				// animation state keeps being set.
				if ((transform.position.x <= pointk.transform.position.x + 1f) && (transform.position.x >= (pointk.transform.position.x - 1f))) {
					if ((transform.position.z <= pointk.transform.position.z + 1f) && (transform.position.z >= (pointk.transform.position.z - 1f))) {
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
		
		
		// else-if here means only the first set flag in a, b, c, d order moves the deer.
		if (iswalking && !deadDeer) 
		{
			
			if (pA) {			
				targetPoint = pointa.transform.position;				
				Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
				transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
				transform.position = Vector3.MoveTowards (this.transform.position, pointa.transform.position,Time.deltaTime * speed);
			}
			else if (pB) {
				targetPoint = pointb.transform.position;                    
				Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
				transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
				transform.position = Vector3.MoveTowards (this.transform.position, pointb.transform.position,Time.deltaTime * speed);
			}
			else if (pC) {
				targetPoint = pointc.transform.position;                    
				Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
				transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
				transform.position = Vector3.MoveTowards (this.transform.position, pointc.transform.position,Time.deltaTime * speed);
			}
			else if (pD) {
				targetPoint = pointd.transform.position;				
				Quaternion _lookRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
				transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, Time.deltaTime * smooth);
				transform.position = Vector3.MoveTowards (this.transform.position, pointd.transform.position,Time.deltaTime * speed);
			}

			
			// pointa and pointc are the pause points. Arriving sets the next flag and restarts
			// Timer, and unless the deer is running it stops walking. Timer equals timestep right
			// after the assignment, so only isRunning decides.
			if ((transform.position.x <= pointa.transform.position.x + 1f) && (transform.position.x >= (pointa.transform.position.x - 1f))) {
				if ((transform.position.z <= pointa.transform.position.z + 1f) && (transform.position.z >= (pointa.transform.position.z - 1f))) {	
					
					pB = true;
					pA = false;
					pC = false;
					pD = false;
					Timer = timestep;
					if (Timer == timestep && !isRunning){
						
						anim.SetInteger("DeerState", 0);
						iswalking =false;
						Debug.Log ("walking stop");
						// Timer waits timestep seconds but this Invoke waits a fixed 5 s, so the
						// two waits match only while timestep is 5.
						Invoke ("walkingtrue", 5);
					}
				}
			}	
			// pointb and pointd only hand off: b goes to c and d goes back to a.
			if ((transform.position.x <= pointb.transform.position.x + 1f) && (transform.position.x >= pointb.transform.position.x - 1f)) {
				if ((transform.position.z <= pointb.transform.position.z + 1f) && (transform.position.z >= (pointb.transform.position.z - 1f))) {
					pB = false;
					pA = false;
					pC = true;
					pD = false;
				}
			}
			if ((transform.position.x <= pointc.transform.position.x + 1f) && (transform.position.x >= (pointc.transform.position.x - 1f))) {
				if ((transform.position.z <= pointc.transform.position.z + 1f) && (transform.position.z >= (pointc.transform.position.z - 1f))) {	
					
					pB = false;
					pA = false;
					pC = false;
					pD = true;
					Timer = timestep;
					if (Timer == timestep && !isRunning) {
						
						anim.SetInteger ("DeerState", 0);
						iswalking = false;				
						Debug.Log ("walking stop");
						Invoke ("walkingtrue", 5);
					}
				}
			}			
			if ((transform.position.x <= pointd.transform.position.x + 1f) && (transform.position.x >= (pointd.transform.position.x - 1f))) {
				if ((transform.position.z <= pointd.transform.position.z + 1f) && (transform.position.z >= (pointd.transform.position.z - 1f))) {
					pB = false;
					pA = true;
					pC = false;
					pD = false;
				}
			}
		}
		}
	}









	/// <summary>
	/// Scheduled by DeerDead 5 s after death.
	/// </summary>
	public void DestroyGameObject()
	{

		Debug.Log ("Game Object Destroy");
		Destroy (this.gameObject);
	}
	
	/// <summary>
	/// Ends a pause. The deadDeer check keeps a pending Invoke from restarting movement after
	/// death.
	/// </summary>
	public void walkingtrue()
	{
		if (deadDeer) return;
		iswalking= true;
		anim.SetInteger ("DeerState", 1);
		Debug.Log ("walking true");
	}
	
	public void BulletHit()
	{
		if (deadDeer) return;
		// Only these two tags take damage, but any tag still reaches the health check below.
		if(this.gameObject.tag == "WildDeer")
		{
			Debug.Log ("Bullet Hit");
			health = health - 50;
			anim.SetInteger("DeerState",3);
			Running ();
		}
		else if(this.gameObject.tag == "WildDeerAttack")
		{
			Debug.Log ("Bullet Hit Attack");
			// Together with pK, this redirects the flight from the running loop to pointk.
			attack=true;
			health = health - 50;
			anim.SetInteger("DeerState",3);
			Running ();
			
			pK = true;
		}
		
		
		
		// Killing shots stop both movement blocks before DeerDead runs.
		if(health <= 0)
		{
			
			notMove = false;
			Debug.Log ("Health Less Than 0");
			isRunning = false;
			iswalking = false;
			pE = false;
			DeerDead ();
		}
	}	
	
	
	
	public void BulletHitHead()
	{		
		if (deadDeer) return;
		Debug.Log ("Bullet Hit Head");
		
		// This adds 25 coins on top of the 25 that DeerDead adds, so a head kill yields 50 coins
		// and a body kill 25.
		health = health - 100;
		anim.SetInteger ("DeerState", 3);		
		ScoreManager.Instance.addcoins (25);		
		if (health <= 0) 
		{					
			notMove = false;			
			Debug.Log ("Health Less Than 0");
			isRunning = false;
			iswalking = false;
			pE = false;
			DeerDead ();
		}
	}
	
	/// <summary>
	/// Sets the running animation state and speed 50 without touching the route flags.
	/// </summary>
	void getWalkInvoke()
	{
		anim.SetInteger ("DeerState", 2);
		speed = 50;
	}
	
	
	public void DeerDead()
	{
		
		// The guard makes the coins, the target decrement and the level-complete check happen once
		// per deer, even if later hits arrive.
		if (!deadDeer)
		{	
			deadDeer = true;			
			Debug.Log ("Deer Dead Call");
			pE = false;
			iswalking = false;
			isRunning = false;			
			Debug.Log ("DeerDead");			
			blood.SetActive(true);			
			anim.SetInteger ("DeerState", 4);			
			ScoreManager.Instance.addcoins (25);			
			// Targets is shared by all deer. The kill that brings it to zero or below schedules
			// levelComplete.
			Targets.Instance.Target--;			
			GUIManager.Instance.Targettxt.text = Targets.Instance.Target.ToString ();
			
			
			
			if (Targets.Instance.Target <= 0) {
				
				Invoke ("levelComplete", 3);

			}					

			// Destruction at 5 s comes after levelComplete at 3 s and its AdsCall at 3.6 s, so
			// both still run on this object first.
			Invoke ("DestroyGameObject", 5.0f);
		}
		
	}
	
	public void walking()
	{
		anim.SetInteger ("DeerState", 1);

	}
	/// <summary>
	/// Starts the flee loop at pointe with speed 60, and leaves the walking flags as they are. The
	/// timeout also calls this.
	/// </summary>
	public void Running()
	{
		
		iswalking =false;
		isRunning =true;		
		pE = true;
		Debug.Log ("IN RUNNING");
		anim.SetInteger ("DeerState", 2);
		speed=60;
	}
	/// <summary>
	/// Restarts the walking loop from pointa at speed 10.
	/// </summary>
	void backtowalk()		
	{
		iswalking = true;
		isRunning = false;
		pE = false;
		pA = true;				
		speed = 10;		
		walking ();		
		Debug.Log ("back to walk");
	}
	
	/// <summary>
	/// Setting missionComplete stops the game timer from ending the level afterwards. The value 3
	/// for what marks this screen as the completion screen.
	/// </summary>
	public void levelComplete()
	{
		

		Debug.Log("Level Complete");
		missionComplete = true;
		GUIManager.Instance.what = 3;
		GUIManager.Instance.LevelComplete ();
		
		// LockLevel is set to the loaded scene index. Only indices 2 to 10 write it, and other
		// scenes leave it unchanged. A replayed earlier level keeps the higher value already saved.
		int lockLevel = PlayerPrefs.GetInt ("LockLevel", 1);
		if (Application.loadedLevel == 2) 
		{
			PlayerPrefs.SetInt ("LockLevel", 2 );
			GUIManager.Instance.unLock2.SetActive(false);
		}
		if (Application.loadedLevel == 3) 
		{
			PlayerPrefs.SetInt ("LockLevel", 3);
			
			GUIManager.Instance.unLock3.SetActive(false);
		}
		if (Application.loadedLevel == 4) 
		{
			PlayerPrefs.SetInt("LockLevel",  4);
			GUIManager.Instance.unLock4.SetActive(false);
		}
		if (Application.loadedLevel == 5) 
		{
			PlayerPrefs.SetInt ("LockLevel", 5);
			
			GUIManager.Instance.unLock5.SetActive(false);
		}	
		if (Application.loadedLevel == 6) 
		{
			PlayerPrefs.SetInt ("LockLevel", 6);
			
			GUIManager.Instance.unLock6.SetActive(false);
		}
		if (Application.loadedLevel == 7) 
		{
			PlayerPrefs.SetInt ("LockLevel", 7);
			GUIManager.Instance.unLock7.SetActive(false);
		}
		if (Application.loadedLevel == 8) 
		{
			
			PlayerPrefs.SetInt("LockLevel", 8);
			GUIManager.Instance.unLock8.SetActive(false);
		}
		if (Application.loadedLevel == 9) 
		{
			PlayerPrefs.SetInt ("LockLevel", 9);
			
			GUIManager.Instance.unLock9.SetActive(false);
		}	
		if (Application.loadedLevel == 10) 
		{
			PlayerPrefs.SetInt ("LockLevel", 10);
			GUIManager.Instance.unLock10.SetActive(false);
			
		}
		// For example, with 7 saved, replaying scene 4 writes 4 and then writes 7 back.
		if (lockLevel > PlayerPrefs.GetInt ("LockLevel", 1))
			PlayerPrefs.SetInt ("LockLevel", lockLevel);
		
		
		
		Invoke ("AdsCall", 0.6f);

	}





	
	/// <summary>
	/// Touching a GetAttack collider clears both movement flags, so Update no longer moves the
	/// deer. cameraRotation follows 1 s later and the game-over screen 3 s later.
	/// </summary>
	void OnTriggerEnter (Collider coll)
	{
		
		if (coll.gameObject.tag == "GetAttack") 
		{
			Debug.Log ("get Attack by Dear");
			isRunning = false;
			iswalking = false;
			anim.SetInteger ("DeerState", 5);
			
			Invoke ("cameraRotation", 1);
			Invoke("gameoverkill",3);
		}
	}
	
	public void cameraRotation()
	{
		// Uses the first object tagged Player and sets a fixed local rotation on it.
		player = GameObject.FindGameObjectWithTag ("Player");
		player.transform.localEulerAngles = new Vector3 (0, -140, 75);
		GUIManager.Instance.bloody.SetActive (true);
		
	}
	
	public void gameoverkill()
	{
		
		// The value 2 marks a game over by contact, 1 a timeout, and 3 a completed level.
		GUIManager.Instance.what = 2;
		GUIManager.Instance.GameOver ();		
		Invoke ("AdsCall", 0.6f);

	}
	
	public void gameOverAds(){
		
		
		
	}
	
	public void gameover()
	{
		
		Debug.Log ("GameOverCall");
		// Reached only from the timeout in Update.
		GUIManager.Instance.what = 1;
		
		
		GUIManager.Instance.GameOver ();
		
		Invoke ("AdsCall", 0.6f);

	}
}
