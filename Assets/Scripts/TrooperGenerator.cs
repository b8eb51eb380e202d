/*
 * Spawns enemy prefabs in waves at this object's position while any of the helicopter singleton's
 * pF, pG or pA flags is set. A Timestep-second countdown spaces the spawns, and zombieCounter
 * counts the spawns left in the wave. When it reaches 0, UpdateWave moves to the next wave and
 * pauses spawning for 5 seconds. The static Instance is set in Awake and holds the last generator
 * to wake.
 */
using UnityEngine;


public class TrooperGenerator : MonoBehaviour {

	private static TrooperGenerator instance;

	/// <summary>
	/// Set just before each spawn to a random path index from 0 to 6, since Random.Range's upper
	/// bound is excluded.
	/// </summary>
	public int enemygeneratedforpoint;
	public float Timestep;
	public float timer;
    public float waveTimer;


    public GameObject[] zombieswave1;
    public GameObject[] zombieswave2;
    public GameObject[] zombieswave3;
    public GameObject[] zombieswave4;
    public GameObject[] zombieswave5;
	public GameObject[] points;

    public int waveNo;


	public static TrooperGenerator Instance
	{
		get { return instance; }
	}

	void Awake(){
		instance = this;

	}

	// Use this for initialization
	void Start ()
	{
		waveNo = 1;
		timer = Timestep;

	}

	public float ZombiesTimer;
	public int nofZombies = 3;
	public float ZombiesTimeStep = 10;
	private int zombieTypes = 3;

	/// <summary>
	/// Spawns left in the current wave; the first wave starts from this field's value and later
	/// waves from nofZombies.
	/// </summary>
	public int zombieCounter = 5;

	void UpdateWave()
	{
		waveNo++;
		// Wave size grows by one per wave: wave 2 gets 3 + 2 = 5 spawns and wave 3 gets 6.
		this.nofZombies = 3 + waveNo * 1;
		this.zombieCounter = this.nofZombies;
		this.waveTimer = 5.0f;
	}

	// Update is called once per frame
	void Update () {
        // The wave pause comes first; the spawn timer counts down only after it ends, and not on a
        // frame that spawns.
        if (waveTimer > 0)
        {
            waveTimer -= Time.deltaTime;

        }
        else
		if (timer < 0) {
			timer = Timestep;

            // Waves 1–4 each use their own prefab array, and every later wave draws from
            // zombieswave5.
            if (waveNo == 1)
            {
                if (newHeliMovement.Instance.pF || newHeliMovement.Instance.pG || newHeliMovement.Instance.pA)
                {
                    enemygeneratedforpoint = Random.Range(0, 7);
                    Instantiate(zombieswave1[Random.Range(0,zombieswave1.Length)], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                }
            }
            if (waveNo == 2)
            {
                if (newHeliMovement.Instance.pF || newHeliMovement.Instance.pG || newHeliMovement.Instance.pA)
                {
                    enemygeneratedforpoint = Random.Range(0, 7);
                    Instantiate(zombieswave2[Random.Range(0, zombieswave2.Length)], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                }
            }
            if (waveNo == 3)
            {
                if (newHeliMovement.Instance.pF || newHeliMovement.Instance.pG || newHeliMovement.Instance.pA)
                {
                   
                    enemygeneratedforpoint = Random.Range(0, 7);
                    Instantiate(zombieswave3[Random.Range(0, zombieswave3.Length)], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                }
            }
            if (waveNo == 4)
            {
                if (newHeliMovement.Instance.pF || newHeliMovement.Instance.pG || newHeliMovement.Instance.pA)
                {

                    enemygeneratedforpoint = Random.Range(0, 7);
                    Instantiate(zombieswave4[Random.Range(0, zombieswave4.Length)], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                }
            }
            if (waveNo >= 5)
            {
                if (newHeliMovement.Instance.pF || newHeliMovement.Instance.pG || newHeliMovement.Instance.pA)
                {
                    
                    enemygeneratedforpoint = Random.Range(0, 7);
                    Instantiate(zombieswave5[Random.Range(0, zombieswave5.Length)], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                }
            }
            // The counter drops only when a spawn happened, so timer expiries with all three
            // helicopter flags off do not use up the wave.
            if (newHeliMovement.Instance.pF || newHeliMovement.Instance.pG || newHeliMovement.Instance.pA)
                zombieCounter--;
            if (this.zombieCounter <= 0)
            {
                this.UpdateWave();
                
            }
            
        }
        else
			timer -= Time.deltaTime;

	}

}
