/*
 * Drives a shooter enemy. Start copies one of the path arrays into points, chosen by the
 * generator's index at that moment, and Update walks it along them until reacheddestination is
 * set. Once alertenemy has run (after a body hit past waypoint 2, or by chance for a Trooper at
 * the path's end), Update hits the player through energymenager every shootingtimestep seconds and
 * lights the left or right indicator. While alert holds, Update also turns the enemy on crowd
 * members. bodyhit and headshot come from the gun's raycast; dead frees the generator's point slot
 * and has a parent component destroy the object 5 seconds later.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

    private Animator anim;
    /// <summary>
    /// Counts down to the next hit on the player and is reset to shootingtimestep after each one.
    /// </summary>
    private float shootingtimer;
	public GameObject blood;

    public float timer = 3.0f;
    public float gravity = 3.0f;

    public float shootingtimestep;
    public float speed;
    public GameObject[] points;

    public GameObject[] path1;
    public GameObject[] path2;
    public GameObject[] path3;
    public GameObject[] path4;
    public GameObject[] path5;
    public GameObject[] path6;
    public GameObject[] path7;
    public GameObject[] path8;

    public GameObject sparks;
    public GameObject sparksGun;
    public GameObject player;
    public GameObject[] crowd;

	public GameObject para;
    /// <summary>
    /// Index into points of the waypoint being walked to. Hits while it is 2 or less kill at once.
    /// </summary>
    public int currPt;
    bool isAlive = true;

    /// <summary>
    /// Set to 0, 1 or 2 in Start; it picks the firing animation a Trooper plays at the path's end.
    /// </summary>
    private int firestates;
	private bool isshooting;
    private bool isshootingcrowd;
    /// <summary>
    /// Once true, Update no longer moves the enemy. Nothing here sets it back to false.
    /// </summary>
    private bool reacheddestination;
	public int enemygeneratedforpoint;
	public int energy;
	/// <summary>
	/// Cleared by alertenemy, which ends the crowd attacks in Update.
	/// </summary>
	bool alert = true;

    public bool isTrooper;
    public int indexPoint;
    public GameObject left;
    public GameObject right;
  
    private bool deathtool = true;
    /// <summary>
    /// Lets Update call dead only once; dead clears it.
    /// </summary>
    private bool deathcall = true;


    float dis;

    Crowd crowdMember;
    /// <summary>
    /// Starts at 0, so the first crowd check runs on the first frame.
    /// </summary>
    float crowdTimer;
    float timestep;

    void Start() {

		anim= GetComponent<Animator>();

		player = GameObject.FindGameObjectWithTag ("Player");
		energy = 100;

		// Read once here, so later changes in the generator do not move this enemy to another
		// path.
		enemygeneratedforpoint = ZombiesGenerator.ZombieInstance.enemygeneratedforpoint;

        Debug.Log("enemy generated for point " + enemygeneratedforpoint);

		// Index 0 or isTrooper gives path1, 1 to 7 give path2 to path8, and 8 reuses path8. Any
		// other index leaves points as set in the inspector. The elements are copied into a new
		// array, so points is separate from the path array.
		if(enemygeneratedforpoint==0 || isTrooper){
		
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
        else if(enemygeneratedforpoint==5){
			points= new GameObject[path6.Length];
			for(int i =0;i<path6.Length ; i++)
			points[i]=path6[i];
        }
        else if(enemygeneratedforpoint==6){
			points= new GameObject[path7.Length];
			for(int i =0;i<path7.Length ; i++)
			points[i]=path7[i];
        }
        else if(enemygeneratedforpoint==7){
			points= new GameObject[path8.Length];
			for(int i =0;i<path8.Length ; i++)
			points[i]=path8[i];
        }
		else if(enemygeneratedforpoint==8){
			
			points= new GameObject[path8.Length];
			for(int i =0;i<path8.Length ; i++)
				points[i]=path8[i];
        }
		// Random.Range with int arguments excludes the maximum, so firestates is 0, 1 or 2.
		firestates = Random.Range (0, 3);

	}


	public void bodyhit(){
        if (energy <= 0) return;
        // At currPt 2 or less a hit takes all 100, adds a Rigidbody and calls dead. Later hits
        // take 50, stop the walk and start shooting back.
        if(currPt<=2){
			energy-=100;
		
		para.SetActive(false);
		Debug.Log("Fire on Air");
		this.gameObject.AddComponent<Rigidbody>();
		dead();         
		}
        else
        {

            energy -= 50;
            reacheddestination = true;
			alertenemy ();

        }

        // Example: past waypoint 2, energy goes 100, 50, 0, so the second body hit pays 15 and
        // Update then calls dead. The early one-hit kill also pays 15.
        if (energy <= 0)
        {
            ScoreManager.Instance.addcoins(15);
        }
	
	}


	public void headshot(){
        if (energy <= 0) return;
        // Both branches take 100, so one head hit empties full energy. Early hits pay 35 and call
        // dead at once; later hits pay 25 and leave dead to the next Update.
        if(currPt<=2){
			energy-=100;
		
		para.SetActive(false);
		Debug.Log("Fire on Air");
		this.gameObject.AddComponent<Rigidbody>();
		dead ();
        // Runs after dead, so at currPt 2 it hides the blood that dead just showed.
        blood.SetActive(false);

        ScoreManager.Instance.addcoins(35);
		Invoke ("headshotOFF",1f);
		}
		else{
			energy-=100;
            ScoreManager.Instance.addcoins(25);
			Invoke ("headshotOFF",1f);
		}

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

    public void dead ()
    {
        deathcall = false;
        isAlive = false;
        // reacheddestination stops the walk and isAlive stops the crowd attacks in Update.
        reacheddestination = true;

        sparks.SetActive(false);
        sparksGun.SetActive(false);

        isshooting = false;
        isshootingcrowd = false;
        deathtool = false;
        anim.SetInteger("EnemState", 4);
        

        SoundManager.Instance.EnemyFiringStop();
      
		if(currPt>=2){
			
			blood.SetActive(true);
		}

        // Zeroes the x rotation and keeps the y and z angles.
        transform.localEulerAngles = new Vector3(0f, transform.localEulerAngles.y, transform.localEulerAngles.z);

		// Past waypoint 2 the body is put at height 2; earlier ones keep their height.
		if (currPt > 2) {
			gameObject.transform.position = new Vector3 (transform.position.x, 2, transform.position.z);

            }

		// Frees this path's slot in the generator. OnDisable frees it again for objects not tagged
		// Trooper.
		ZombiesGenerator.ZombieInstance.pointindicator[enemygeneratedforpoint] = false;
        // destroy passes the removal to the destroyParentObject component found from this object
        // upward.
        Invoke("destroy", 5f);

	}

    void BulletPos(){

		 // Turns the sparks' grandparent and the whole enemy toward the player. alertenemy repeats
		 // this at 0.2 s and 2 s to aim at where the player is by then.
		 sparks.transform.parent.parent.LookAt (player.transform.position);
		gameObject.transform.LookAt (player.transform.position);
	}

	public void alertenemy(){
		
        // Objects tagged Trooper keep walking; all others stop here. bodyhit has already stopped
        // the walk before calling this.
        if (this.gameObject.tag == "Trooper")
        {

        }
        else
        {
            reacheddestination = true;
        }
        anim.SetInteger("EnemState", 3);

        // Lifts the enemy 1 unit on each call; bodyhit calls this on every hit past waypoint 2, so
        // each such hit lifts it again.
        gameObject.transform.position = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);

        isshooting = true;

        // The first hit on the player therefore comes shootingtimestep seconds after the alert.
        shootingtimer = shootingtimestep;
        gameObject.transform.LookAt(player.transform.position);
       
		sparks.transform.parent.parent.LookAt (player.transform.position);

		Invoke("BulletPos",0.2f);
        Invoke("BulletPos",2f);


        sparks.SetActive(true);
        sparksGun.SetActive(true);
		alert = false;
	}

	public void disablescript(){
		gameObject.GetComponent<EnemyAI> ().enabled = false;

	}

	public void destroy(){

		gameObject.transform.GetComponentInParent<destroyParentObject> ().destoryGameObject ();

	}
	

	void OnDisable(){
		Debug.Log ("disabled called ");
		// Uses the tag, not isTrooper, to decide whether to free the slot.
		if (this.gameObject.tag == "Trooper")
		{

		}
		else
		{
			ZombiesGenerator.ZombieInstance.pointindicator[enemygeneratedforpoint] = false;
		}
    }

    void Update() {

		// Searched every frame, so crowd members added or removed later are seen.
		crowd =GameObject.FindGameObjectsWithTag("crowd");

        crowdTimer -= Time.deltaTime;
        // After a target, crowdTimer is set to 2, so the next check comes about one second later.
        if (crowdTimer < 1 && alert && isAlive)
        {
            for (int i = 0; i < crowd.Length; i++)
            {
                    dis = Vector3.Distance(crowd[i].transform.position, gameObject.transform.position);

                    // Only the first crowd member within 25 units, in search order, is handled;
                    // setting i to the array length ends the loop after this pass. Within 15 units
                    // that member is also killed.
                    if (dis < 25f)
                    {
                        crowdMember = crowd[i].GetComponent<Crowd>();

                        transform.LookAt(crowd[i].transform.position);
                    i = crowd.Length;
                    crowdMember.Running();
                    if (dis < 15 && isAlive)
                        { crowdMember.CrowdDead1();
                        crowdMember.blood.SetActive(false);
                        }

                        crowdTimer = 2;
                   }
            }

        }
        if (isshooting)
        {
            shootingtimer -= Time.deltaTime;

            if (shootingtimer <= 0)
            {
                // Takes the first Camera found, which need not be Camera.main.
                Camera cam1 = FindObjectOfType<Camera>();

                Vector2 ScreenTargetPosition = cam1.WorldToScreenPoint(this.transform.position);

                // Screen.width / 2 is integer division. An enemy left of that column lights the
                // left indicator, one right of it lights the right indicator, and one exactly on
                // it lights neither.
                if (Screen.width / 2 - ScreenTargetPosition.x > 0)
                {
                    GUIManager.Instance.left.SetActive(true);
                }

                if (Screen.width / 2 - ScreenTargetPosition.x < 0)
                {
                    GUIManager.Instance.right.SetActive(true);
                }

			// isTrooper, not the tag, picks Trooperhit or hit.
			if (isTrooper) {
				energymenager.Instance.Trooperhit ();
			}
			else {
				energymenager.Instance.hit ();
                }

                shootingtimer = shootingtimestep;
               

            }
        }


        if (energy <= 0 && deathcall)
        {
            dead();
        }



        // Everything below is path walking, skipped from the moment reacheddestination is set.
        if (reacheddestination){
			return;
		}


		// While para is active, the enemy faces the player but still moves toward the waypoint.
		if(para.activeSelf){
      
        transform.LookAt(player.transform.position);
		}
		else{
			transform.LookAt(points[currPt].transform.position);}
		
			transform.position = Vector3.MoveTowards (transform.position,points[currPt].transform.position, 
			                                          speed*Time.deltaTime);

		// Within 0.25 units of the waypoint, the last waypoint ends the path, waypoint 2 turns
		// para off and arms the enemy, and any other waypoint just advances. With three waypoints,
		// point 2 is the last and gets the end-of-path step instead.
		if (Vector3.Distance(transform.position, points[currPt].transform.position) < 0.25f){
			if(currPt >= points.Length-1)
            {

                // Only an enemy tagged Trooper acts at the last waypoint. Any other enemy stays
                // there with reacheddestination false.
                if(gameObject.tag=="Trooper"){
					Debug.Log("Alert Enemy");
					// Values 0 to 4 out of 0 to 9 give a 5 in 10 chance of also shooting at the
					// player. The firing animation below plays either way.
					int random = UnityEngine.Random.Range (0, 10);
					if (random<=4) {
						alertenemy ();
					}

                
					if(firestates==0){
					anim.SetInteger("EnemState", 6);// standing firing
						Debug.Log("Alert Enemy state 0");
						if(!sparksGun.activeSelf){
						sparksGun.SetActive(true);
					}
					}
                    else if (firestates == 2)
                    {
                        anim.SetInteger("EnemState", 7);//bend firing
                        Debug.Log("Alert Enemy state 1");
                        if (!sparksGun.activeSelf)
                        {
							
                            sparksGun.SetActive(true);
                        }
                    }
                    else if (firestates == 1)
                    {
                        anim.SetInteger("EnemState", 8);//bend forward firing
                        Debug.Log("Alert Enemy state 2");
                        if (!sparksGun.activeSelf)
                        {
                            sparksGun.SetActive(true);
                        }
                    }

                    
                    
                    reacheddestination =true;

				}

			}


            else if (currPt==2)
            {
                Debug.Log("Point Four");

                anim.SetInteger("EnemState", 20);
				para.SetActive(false);

                sparks.SetActive(true);
                sparksGun.SetActive(true);

            // From here the enemy walks at speed 5, whatever the inspector set.
            speed = 5;
            currPt++;

        }
			else {
					currPt++;}

		} 

    }


}
