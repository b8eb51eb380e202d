/*
 * Drives a spawned enemy that walks a waypoint path, turns aside to attack a nearby soldier or a
 * barrier, and dies when its energy runs out. Start copies one of five inspector path arrays into
 * points, using the index read from the zombie generator singleton. Each frame Update drains
 * energy and then acts on its flags: chase a soldier, walk the path, hurt the soldier it reached,
 * or damage the barrier. The hit and attack methods are called from outside and only change
 * energy, flags and the Animator's ZombieAnim integer, which Update then acts on.
 */
using UnityEngine;

public class ParaTrooperAI : MonoBehaviour {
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

	public GameObject player;
	public GameObject SoundShooting;
	public int currPt;

	private int firestates;
	private bool isshooting;
	private bool reacheddestination;
	public int enemygeneratedforpoint;
	public float energy;
	public bool changestate;
	public bool changestate1;
	/// <summary>
	/// When true, the next Update searches for a shooter within 5 units; Start clears it, and it is
	/// set again after a soldier is killed.
	/// </summary>
	public bool check;
	public GameObject left;
	public GameObject right;
    /// <summary>
    /// move1 false means the enemy is fighting a soldier and move false that it is hitting the
    /// barrier; with both true it walks the path.
    /// </summary>
    public bool move1=true;
    public bool movetowardsSoilder;
    public bool move=true;

    float dis;
    float dis1;

    public GameObject barrier;

    SoldierHealth soldier;

    void Start() {
        check = false;
        movetowardsSoilder = false;
        // Index 0–4 picks path1–path5, while 5, 6 and 7 reuse path5, path4 and path3; any other
        // value leaves points as set in the inspector.
        enemygeneratedforpoint = ZombiesGenerator.ZombieInstance.enemygeneratedforpoint;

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
        else if (enemygeneratedforpoint == 6)
        {
            points = new GameObject[path4.Length];
            for (int i = 0; i < path4.Length; i++)
                points[i] = path4[i];
        }
        else if (enemygeneratedforpoint == 7)
        {
            points = new GameObject[path3.Length];
            for (int i = 0; i < path3.Length; i++)
                points[i] = path3[i];
        }

        anim = GetComponent<Animator>();
	}
	

	/// <summary>
	/// Each hit removes 50 energy and plays hit animation 1, which StateChange resets after 1.1 s.
	/// Coins come only when this hit reaches 0 or below: from 50 it ends at 0 and awards 10, from
	/// 60 it ends at 10 and awards nothing.
	/// </summary>
	public void bodyhit(){
       if (energy <= 0) return;
       if(energy<=200)
       {
          energy -= 50;
          Debug.Log("first hit");
       }
        else
       {
        energy -= 50;
        Debug.Log("second hit");
       }
        anim.SetInteger("ZombieAnim", 1);

        Invoke("StateChange", 1.1f);
        if (energy <= 0)
        {
            ScoreManager.Instance.addcoins(10);
        }

    }
    public void StateChange()
    {
        anim.SetInteger("ZombieAnim", 0);
    }

    public void ZombieAttackFence(){
        anim.SetInteger("ZombieAnim", 4);
        move = false;
        SoundManager.Instance.s1[12].Play();
        
    }
    public void ZombieAttackSoldier()
    {
        anim.SetInteger("ZombieAnim", 4);
        move1 = false;
      
        SoundManager.Instance.s1[13].Play();
    }

    /// <summary>
    /// Removes 200 energy, plays animation 3 and awards 25 coins whether or not the enemy dies;
    /// Update handles the death once energy is at or below 0.
    /// </summary>
    public void headshot(){
        if (energy <= 0) return;

		energy-=200;
         anim.SetInteger("ZombieAnim", 3);
        ScoreManager.Instance.addcoins(25);
        Invoke ("headshotOFF",1f);
    }

	public void headshotOFF(){
	}

	public void Fire(){

	}

	public void Fall(){


	}

	public void Idle(){


	}

	public void Walk(){


	}

	/// <summary>
	/// Setting reacheddestination stops all movement logic in Update; destroy removes the parent
	/// object 2 seconds later.
	/// </summary>
	public void dead(){
        reacheddestination = true;
		anim.SetInteger("ZombieAnim", 3);
		blood.SetActive(true);
		Invoke ("destroy", 2);
	}

	void BulletPos(){

	}

	public void alertenemy(){



	}

	public void disablescript(){
		gameObject.GetComponent<ZombiesAI> ().enabled = false;

	}

    public void destroy()
    {


        gameObject.transform.GetComponentInParent<destroyParentObject>().destoryGameObject();

    }

    void OnDisable()
    {
        
        Debug.Log("disabled called ");
     
    }

    void Update() {
        // The drain is per frame, not per second, so its rate in time depends on frame rate; the
        // named objects drain faster, e.g. Zombie11 loses 0.21 per frame.
        energy -= 0.01f;
        if (this.gameObject.name == "Zombie4")
        {
            energy -= 0.05f;
        }
        if (this.gameObject.name == "Zombie6")
        {
            energy -= 0.05f;
        }
        if (this.gameObject.name =="Zombie10")
        {
            energy -= 0.1f;
        }
        if (this.gameObject.name == "Zombie11")
        {
            energy -= 0.2f;
        }


        if (energy <= 0)
        {
            dead();
        }
        if (reacheddestination)
        {
            return;
        }

        // Only the first shooter found within 5 units is taken; setting i to the array length ends
        // the loop.
        if (check)
        {
            GameObject[] shooters = GameObject.FindGameObjectsWithTag("shooters");
            for (int i = 0; i< shooters.Length; i++)
            {
                 dis = Vector3.Distance(shooters[i].transform.position, gameObject.transform.position);

                if (dis < 5f)
                {
                    check = false;

                    soldier =shooters[i].GetComponent<SoldierHealth>();

                    i = shooters.Length;

                    movetowardsSoilder = true;
                }
               
            }
        }
        else
        {
            // Once the target soldier is destroyed, Unity's null check makes soldier compare as
            // null, so the enemy returns to its path unless it is attacking the barrier.
            if (soldier == null && move)
            {
                move1 = true;
                movetowardsSoilder = false;
            }

        }

        if (movetowardsSoilder)
        {
            transform.LookAt(soldier.transform.position);

            transform.position = Vector3.MoveTowards(transform.position, soldier.transform.position, speed * Time.deltaTime);

              dis1 = Vector3.Distance(soldier.transform.position, gameObject.transform.position);
            // Within 1.5 units the chase stops, attack animation 4 plays and the soldier turns to
            // face this enemy; from the next frame the move1 == false branch does the damage.
            if (dis1 <= 1.5)
            {
                anim.SetInteger("ZombieAnim", 4);
                move1 = false;
                soldier.transform.LookAt(gameObject.transform.position);
                movetowardsSoilder = false;
            }
        }
          else if (move&& move1)
            {
            anim.SetInteger("ZombieAnim", 0);
                transform.LookAt(points[currPt].transform.position);

                transform.position = Vector3.MoveTowards(transform.position, points[currPt].transform.position, speed * Time.deltaTime);
            }
        else if(move1==false)
        {
            // While the soldier's energy is 0 or more it is drained through SoldierEnergy each
            // frame; below 0 this enemy plays the soldier's death, schedules its removal and
            // restarts the shooter search.
            if (soldier.Soldierenergy<0)
            {
                  check = true;
                move1 = true;
                soldier.anim.SetInteger("EnemState", 4);
                soldier.Invoke("destroygameobject", 1f);
                soldier.blood.SetActive(true);
                soldier.sparksGun.SetActive(false);
                soldier.sparks.SetActive(false);
                soldier.SoundShooting.SetActive(false);
            }
            else
            {
                soldier.SoldierEnergy();
            }
        }
        else
        {
            // Reached with move false and move1 true, as ZombieAttackFence leaves it; the barrier
            // is damaged every frame in this state.
            anim.SetInteger("ZombieAnim", 4);
          
            BarrierHealth.BarrierHealthInstance.BarrierEnergy();
        }
   

        // Waypoints advance within 0.25 units; at the last one currPt stays put.
        if (Vector3.Distance(transform.position, points[currPt].transform.position) < 0.25f)
        {
          if (currPt < points.Length-1)
            {
					currPt++;}
		} 

    }


}
