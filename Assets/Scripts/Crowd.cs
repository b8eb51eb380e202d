/*
 * Walks a crowd character round a loop of four waypoints, or makes it run to a fifth point, and
 * ends the game when it is shot. Update steers toward the active target each frame, chosen by the
 * pA to pE flags. Running and backtowalk switch between the two modes on a 20-second timer.
 * BulletHit leads to CrowdDead, which shows blood, plays the death state and calls gameover after
 * 3 seconds. CrowdDead1, crowdy and resetcrowd form a separate timed chain that puts the character
 * back at pointe, walking.
 */
using UnityEngine;

public class Crowd : MonoBehaviour
{

    
    public GameObject blood, pointa, pointb, pointc, pointd, pointe;
    /// <summary>
    /// pA to pD pick the walking target, checked in that order. pE turns on running toward pointe.
    /// pA starts true, so a walker heads to pointa first.
    /// </summary>
    bool pB, pC, pD, pE, pA=true;
    public int health = 100;
    public bool iswalking, isRunning;
    public float smooth = 2.0f;
    /// <summary>
    /// Needs at least six entries, because Start picks an index from 0 to 5.
    /// </summary>
    public Material[] mats;

    Animator anim;
    /// <summary>
    /// Units per second passed to MoveTowards. Running sets 4 and backtowalk sets 2.
    /// </summary>
    public float speed;


    // Use this for initialization
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
        
        if (iswalking)
        {
            pA = true;
            walking(); 
        }

        // The int overload of Random.Range excludes its upper bound, so one of mats[0] to mats[5]
        // is used.
        this.gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material = mats[Random.Range(0, 6)];
    
       
    }

    // Update is called once per frame
    void Update()
    {
        if (isRunning)
        {
            if (pE)
            {
                Vector3 pointEPos = pointe.transform.position;
                Quaternion rotation = Quaternion.LookRotation(pointEPos - transform.position, Vector3.up);
                // Slerp by deltaTime times smooth turns the character gradually. With smooth 2 at
                // 60 fps it closes about 3% of the remaining angle each frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
                // MoveTowards never overshoots the target. At speed 4 and 60 fps it steps about
                // 0.067 units per frame.
                transform.position = Vector3.MoveTowards(transform.position, pointe.transform.position, (Time.deltaTime * speed));

            }
            // Counts as arriving when within 1 unit on both x and z, ignoring y. Arriving only
            // keeps pE set, so the character stays at pointe.
            if (transform.position.x <= pointe.transform.position.x + 1)
            {
                if (transform.position.x >= pointe.transform.position.x - 1)
                {
                    if (transform.position.z <= pointe.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointe.transform.position.z - 1)
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = false;
                          pE = true;

                        }
                    }
                }
            }



        }
        if (iswalking)
        {
            // The else-if chain means only one target is followed per frame, even if several flags
            // are true.
            if (pA)
            {
            Vector3 pointAPos = pointa.transform.position;
                Quaternion rotation = Quaternion.LookRotation(pointAPos - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, (Time.deltaTime * speed));

            }
            else if (pB)
            {
                Vector3 pointBPos = pointb.transform.position;
                Quaternion rotation = Quaternion.LookRotation(pointBPos - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position,(Time.deltaTime * speed));
            }
            else if (pC)
            {
                Vector3 pointCPos = pointc.transform.position;
                Quaternion rotation = Quaternion.LookRotation(pointCPos - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

                transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, (Time.deltaTime * speed));

            }
            else if (pD)
            {
                Vector3 pointDPos = pointd.transform.position;
                Quaternion rotation = Quaternion.LookRotation(pointDPos - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

                transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime*speed);

            }


            // The four arrival checks run in order every frame, and each one advances the target:
            // A to B, B to C, C to D, D to A. For example, within 1 unit of pointb the flags
            // switch to pC, and the next frame steers to pointc. If two waypoints lie within 1
            // unit of each other, the later check in the same frame wins.
            if (transform.position.x <= pointa.transform.position.x + 1)
            {
                if (transform.position.x >= pointa.transform.position.x - 1)
                {
                    if (transform.position.z <= pointa.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointa.transform.position.z - 1)
                        {
                            pB = true;
                            pA = false;
                            pC = false;
                            pD = false;                           

                        }
                    }
                }
            }
            if (transform.position.x <= pointb.transform.position.x + 1)
            {
                if (transform.position.x >= pointb.transform.position.x - 1)
                {
                    if (transform.position.z <= pointb.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointb.transform.position.z - 1)
                        {
                            pB = false;
                            pA = false;
                            pC = true;
                            pD = false;
                            

                        }
                    }
                }
            }
            if (transform.position.x <= pointc.transform.position.x + 1)
            {
                if (transform.position.x >= pointc.transform.position.x - 1)
                {
                    if (transform.position.z <= pointc.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointc.transform.position.z - 1)
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = true;
                            

                        }
                    }
                }
            }
            if (transform.position.x <= pointd.transform.position.x + 1)
            {
                if (transform.position.x >= pointd.transform.position.x - 1)
                {
                    if (transform.position.z <= pointd.transform.position.z + 1)
                    {
                        if (transform.position.z >= pointd.transform.position.z - 1)
                        {
                            pB = false;
                            pA = true;
                            pC = false;
                            pD = false;
                            

                        }
                    }
                }
            }

          
        }
    }

    /// <summary>
    /// Reached from crowdy 2 seconds later. It moves the character to pointe, restarts the walking
    /// loop at pointa, hides the blood and takes 2 coins.
    /// </summary>
    public void resetcrowd()
    {
        health = 100;
        transform.position = pointe.transform.position;
        iswalking = true;
        pA = true;
        walking();
        blood.SetActive(false);
        Debug.Log("reset call");
        ScoreManager.Instance.minuscoins(2);
        
    }
    /// <summary>
    /// A single hit is always fatal, since health is set straight to 0. Clearing the movement flags
    /// stops Update from moving the body.
    /// </summary>
    public void BulletHit()
    {
        Debug.Log("Bullet Hit");
        health = 0;
        if (health <= 0)
        {            
            isRunning = false;
            iswalking = false;
            pE = false;
            CrowdDead();
        }
    }
    /// <summary>
    /// crowdy runs 5 seconds after this call and resetcrowd 2 seconds after that, 7 seconds in all.
    /// </summary>
    public void CrowdDead1()
    {
        Invoke("crowdy", 5f);

    }
    public void crowdy()
    {
        iswalking = false;
        isRunning = false;
        Debug.Log("CrowdDead1");
        blood.SetActive(false);
        anim.SetInteger("CrowdState", 3);
        Invoke("resetcrowd", 2f);
    }

    public void destroydeadcrowd()
    {
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Unlike crowdy, this path leaves the blood shown and queues gameover after 3 seconds instead
    /// of a reset.
    /// </summary>
    public void CrowdDead()
    {
        pE = false;
        iswalking = false;
        isRunning = false;
        Debug.Log("CrowdDead");
        blood.SetActive(true);
        anim.SetInteger("CrowdState", 3);
        Invoke("gameover", 3f);

    }

    public void walking()
    {
        anim.SetInteger("CrowdState", 1);
    }
    /// <summary>
    /// Clearing iswalking stops the walking block in Update. Each call queues its own backtowalk 20
    /// seconds later.
    /// </summary>
    public void Running()
    {
        iswalking = false;
        isRunning = true;
        pE = true;
        Debug.Log("IN RUNNING");
        anim.SetInteger("CrowdState", 2);
        speed = 4;
        Invoke("backtowalk", 20f);
    }
    /// <summary>
    /// Resetting to pA restarts the loop at pointa from wherever the character stopped.
    /// </summary>
    void backtowalk()
    {
        iswalking = true;
        isRunning = false;
        pE = false;    
     pA = true;
        speed = 2;
        walking();
        Debug.Log("back to walk");
    }

    /// <summary>
    /// Sets what to 2, while the barrier, bomber and player-energy paths set it to 1 before calling
    /// GameOver.
    /// </summary>
    public void gameover()
    {
        GUIManager.Instance.what = 2;
        GUIManager.Instance.GameOver();
    }
    
}
