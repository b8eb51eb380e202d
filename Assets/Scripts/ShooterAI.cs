/*
 * Moves a spawned shooter along one of five waypoint paths and, once alerted, damages the player
 * on a fixed interval. Start picks the path from the shooter generator's index and a random firing
 * pose. Update runs the shooting timer first, then death, then walking; reacheddestination stops
 * walking once the shooter is alerted, dead or at its last point. Disabling the component frees
 * this shooter's slot in the generator's pointindicator array.
 */
using UnityEngine;

public class ShooterAI : MonoBehaviour {
	private Animator anim;
	private float shootingtimer;
	public GameObject blood;
	public float timer=3.0f;
	public float gravity=3.0f;

	public float shootingtimestep;
	public float speed;
	public GameObject[] points;

	public GameObject[] path1;
	public GameObject[] path2;
	public GameObject[] path3;
	public GameObject[] path4;
	public GameObject[] path5;

	public GameObject sparks;
	public GameObject sparksGun;
	public GameObject player;
	public GameObject SoundShooting;
	public int currPt;

    private int firestates;
	private bool isshooting;
    private bool reacheddestination;
    /// <summary>
    /// Stays true until dead runs, so Update calls dead only once.
    /// </summary>
    private bool deathcall = true;
	public int enemygeneratedforpoint;
	public int energy;
	public GameObject left;
	public GameObject right;


    // Use this for initialization
    void Start () {
		energy = 100;

		// Index 0–4 picks path1–path5 and 5 reuses path5; other values keep the inspector's
		// points.
		enemygeneratedforpoint = shootergenerator.shooterInstance.enemygeneratedforpoint;


		if(enemygeneratedforpoint==0){
			points= new GameObject[path1.Length];
			for(int i =0;i<path1.Length ; i++)
				points[i]=path1[i];
		}
		else if(enemygeneratedforpoint==1){
			points= new GameObject[path2.Length];
			for(int i =0;i<path2.Length ; i++)
				points[i]=path2[i];
		}
		else if(enemygeneratedforpoint==2){
			points= new GameObject[path3.Length];
			for(int i =0;i<path3.Length ; i++)
				points[i]=path3[i];
		}
		else if(enemygeneratedforpoint==3){
			points= new GameObject[path4.Length];
			for(int i =0;i<path4.Length ; i++)
				points[i]=path4[i];
		}
		else if(enemygeneratedforpoint==4){
			points= new GameObject[path5.Length];
			for(int i =0;i<path5.Length ; i++)
				points[i]=path5[i];
		}
        else if (enemygeneratedforpoint == 5)
        {
            points = new GameObject[path5.Length];
            for (int i = 0; i < path5.Length; i++)
                points[i] = path5[i];
        }
		anim = GetComponent<Animator>();
		// Integer Random.Range excludes its upper bound, so firestates is 0, 1 or 2.
		firestates = Random.Range (0, 3);
	}
	

	/// <summary>
	/// A body hit takes 50 and alerts the shooter; two hits take 100 to 0, and Update then calls
	/// dead, which stops the firing.
	/// </summary>
	public void bodyhit(){
		if (energy <= 0) return;
		energy-=50;
		alertenemy ();

	}

	public void headshot(){
	

			// One head shot takes a full 100 to 0; Update handles the death.
			energy-=100;
			Invoke ("headshotOFF",1f);
		

	}

	public void headshotOFF(){
	}

	public void Fire(){
		anim.SetInteger("animState", 3);
		sparksGun.SetActive(true);

	}

	public void Fall(){


	}

	public void Idle(){


	}

	public void Walk(){


	}

	public void dead(){
		deathcall = false;
		reacheddestination = true;

        sparks.SetActive(false);
		sparksGun.SetActive(false);
		isshooting = false;
        anim.SetInteger("EnemState", 4);

        SoundManager.Instance.EnemyFiringStop();
		blood.SetActive(true);
		SoundShooting.SetActive (false);
		Invoke ("destroy", 5f);
	}

    void BulletPos()
    {
        sparks.transform.parent.parent.LookAt(Camera.main.transform.position);
    }

	/// <summary>
	/// Alerting stops path walking, plays firing state 3, faces the object named "Player 1" and
	/// starts the timer at shootingtimestep, so the first hit lands one interval later.
	/// </summary>
	public void alertenemy(){
        sparks.SetActive(true);
        sparks.transform.parent.parent.LookAt(Camera.main.transform.position);
        Debug.Log("this enemy is  allerted");
        reacheddestination = true;

        anim.SetInteger("EnemState", 3);
        isshooting = true;
		sparksGun.SetActive(true);
		shootingtimer = shootingtimestep;
		gameObject.transform.LookAt(GameObject.Find("Player 1").transform.position);
        SoundShooting.SetActive (true);
        SoundManager.Instance.EnemyFiringStart();

        Invoke("BulletPos", 0.2f);
    }

	public void disablescript(){
		gameObject.GetComponent<ShooterAI> ().enabled = false;

	}

	public void destroy(){
		Destroy (gameObject);

	}

	void OnDisable(){
		Debug.Log ("disabled called ");
		shootergenerator.shooterInstance.pointindicator [enemygeneratedforpoint] = false;
	}
	
	// Update is called once per frame
	void Update () {


		if (isshooting) {
			shootingtimer -= Time.deltaTime;

			if (shootingtimer <= 0) {
				Camera cam1 = FindObjectOfType<Camera>();

				 Vector2 ScreenTargetPosition = cam1.WorldToScreenPoint(this.transform.position);
                Debug.Log(" Point of [player on screen " + ScreenTargetPosition);

                // Compares the shooter's screen x with the screen centre: on a 1920-wide screen, x
                // = 400 gives 960 − 400 > 0, so the left indicator lights; an x exactly at the
                // centre lights neither.
                if (Screen.width/2  - ScreenTargetPosition.x > 0)
                {
                    GUIManager.Instance.left.SetActive(true);

                }
                
                if (Screen.width / 2 - ScreenTargetPosition.x < 0)
                {
                    GUIManager.Instance.right.SetActive(true);
                }
                
                // Each expiry damages the player once and restarts the interval.
                energymenager.Instance.hit ();

				shootingtimer = shootingtimestep;

			}
		}

		if (energy <= 0 && deathcall) {
			dead ();
		}

		if (reacheddestination){
			return;
		}
		
		transform.LookAt(points[currPt].transform.position);
		transform.position = Vector3.MoveTowards (transform.position,points[currPt].transform.position, 
		                                          speed*Time.deltaTime);

		if (Vector3.Distance(transform.position, points[currPt].transform.position) < 0.25f){
			// At the last waypoint the shooter takes pose 6, 8 or 7 for firestates 0, 1 or 2 and
			// stops; this does not set isshooting, so player damage starts only after alertenemy.
			if(currPt >= points.Length-1){
				
            if(firestates==0){
					anim.SetInteger("EnemState", 6);
				if(!sparksGun.activeSelf){
					sparksGun.SetActive(true);
				}
                }
                else if (firestates == 2)
                {
                    anim.SetInteger("EnemState", 7);//bend firing
                    if (!sparksGun.activeSelf)
                    {
                        sparksGun.SetActive(true);
                    }
                }
                else if (firestates == 1)
                {
                    anim.SetInteger("EnemState", 8);//bend forward firing
                    if (!sparksGun.activeSelf)
                    {
                        sparksGun.SetActive(true);
                    }
                }

                reacheddestination=true;
			}
			else{
					currPt++;}
		} 

    }


}
