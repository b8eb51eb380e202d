/*
 * Flies the helicopter around eight marker objects in the loop h, a, b, c, d, e, f, g, h. The
 * flags pA–pH hold the current leg. Update steers toward the first flag set, checked in order A to
 * H. It then tests whether the position lies within 1 unit in x and z of each marker, ignoring
 * height, and moves the flag to the next leg. Reaching d or f starts a hover of timestep seconds
 * before the next leg. ZombiesGenerator reads these flags through Instance and spawns only while
 * pF, pG, pA or pE is set.
 */
using UnityEngine;


public class newHeliMovement : MonoBehaviour {
    /// <summary>
    /// Set in Awake by the last instance to wake, so a scene should hold one helicopter for the
    /// spawner's checks to mean anything.
    /// </summary>
    static newHeliMovement instance;

    /// <summary>
    /// Counts down every frame; while it is zero or above, Update does nothing, so the Inspector
    /// value delays the first flight and later values make the hovers.
    /// </summary>
    public float Timer;
	public GameObject pointa;
	public GameObject pointb;
	public GameObject pointc;
	public GameObject pointd;
	public GameObject pointe;
	public GameObject pointf;
	public GameObject pointg;
	public GameObject pointh;

	/// <summary>
	/// Normally exactly one is true: each arrival check sets one flag and clears the other seven.
	/// </summary>
	public bool pA;
	public bool pB;
	public bool pC;
	public bool pD;
	public bool pE;
	public bool pF;
	public bool pG;
	/// <summary>
	/// Start sets this, so the first leg flies to point h.
	/// </summary>
	public bool pH = true;

	public float speed;
	public float smooth = 2f;
	/// <summary>
	/// Length in seconds of the hovers that begin on reaching d and f.
	/// </summary>
	public float timestep = 30f;

    public static newHeliMovement Instance {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }
	
	// Use this for initialization
	public void Start () {
		pH = true;
	}
	
	// Update is called once per frame
	public void Update () {

        // Time.deltaTime is subtracted before the test, so a 30 s hover resumes on the first frame
        // the total passes 30 s.
        Timer -= Time.deltaTime;

        if (Timer >= 0f) {
            return;
        }

        // Turning goes through Slerp at twice deltaTime per frame, so heading lags behind the
        // target. MoveTowards moves at speed units per second and never overshoots the marker.
        if(pA){
			Vector3 target = pointa.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position ,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);

			transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime *speed);		
		}
		else if(pB){

			Vector3 target = pointb.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);
			
			transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime *speed);			
		}
		else if(pC){

			Vector3 target = pointc.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);
			transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime *speed);	
			
		}
		else if(pD){
			Vector3 target = pointd.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position ,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);
			transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime *speed);	
		}

		else if(pE){

			Vector3 target = pointe.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);
			transform.position = Vector3.MoveTowards(transform.position, pointe.transform.position, Time.deltaTime *speed);
		}

		else if(pF){
			
			Vector3 target = pointf.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);
			transform.position = Vector3.MoveTowards(transform.position, pointf.transform.position, Time.deltaTime *speed);			
		}

		else if(pG){

			Vector3 target = pointg.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);
			transform.position = Vector3.MoveTowards(transform.position, pointg.transform.position, Time.deltaTime *speed);
			
		}
		else if(pH){
			Vector3 target = pointh.transform.position;
			Quaternion rot = Quaternion.LookRotation(target - this.transform.position ,Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation,rot, Time.deltaTime*2);

			transform.position = Vector3.MoveTowards(transform.position, pointh.transform.position, Time.deltaTime *speed);	
		}


		// The arrival checks run in order, a to h, in the same frame, so if markers overlap within
		// 1 unit the later one decides the next leg.
		if(transform.position.x<= pointa.transform.position.x+1)
		{
			if(transform.position.x >= pointa.transform.position.x-1){

				if (transform.position.z<= pointa.transform.position.z+1)
				{
					if (transform.position.z >= pointa.transform.position.z-1)
					{
						pB = true;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = false;
					}
				}
			}
		}

		if(transform.position.x<= pointb.transform.position.x+1)
		{
			if(transform.position.x >= pointb.transform.position.x-1){

				if (transform.position.z<= pointb.transform.position.z+1)
				{
					if (transform.position.z >= pointb.transform.position.z-1)
					{
						pB = false;
						pA = false;
						pC = true;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = false;
					}
				}
			}
		}


		if(transform.position.x<= pointc.transform.position.x+1)
		{
			if(transform.position.x >= pointc.transform.position.x-1){

				if (transform.position.z<= pointc.transform.position.z+1)
				{
					if (transform.position.z >= pointc.transform.position.z-1)
					{
						pB = false;
						pA = false;
						pC = false;
						pD = true;
						pE = false;
						pF = false;
						pG = false;
						pH = false;
					}
				}
			}
		}

		if(transform.position.x<= pointd.transform.position.x+1)
		{
			if(transform.position.x >= pointd.transform.position.x-1){

				if (transform.position.z<= pointd.transform.position.z+1)
				{
					// The !pE guard matters after the hover: the helicopter still sits inside d's
					// box, and without the guard this check would set pE again and restart the
					// timer every frame.
					if (transform.position.z >= pointd.transform.position.z-1 && !pE)
					{
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = true;
						pF = false;
						pG = false;
						pH = false;
                        // Arriving at d starts a hover of timestep seconds; Update returns early
                        // until it runs out, then the helicopter flies on to e.
                        Timer = timestep;
					}
				}
			}
		}

		if(transform.position.x<= pointe.transform.position.x+1)
		{
			if(transform.position.x >= pointe.transform.position.x-1){
				
				if (transform.position.z<= pointe.transform.position.z+1)
				{
					if (transform.position.z >= pointe.transform.position.z-1)
					{
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = true;
						pG = false;
						pH = false;
					}
				}
			}
		}


		if(transform.position.x<= pointf.transform.position.x+1)
		{
			if(transform.position.x >= pointf.transform.position.x-1){
				if (transform.position.z<= pointf.transform.position.z+1)
				{
					
					// Same guard as at d, so leaving f after its hover does not start another one.
					if (transform.position.z >= pointf.transform.position.z-1 && !pG)
					{
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = true;
						pH = false;
                        Timer = timestep;
					}
				}
			}
		}

		if(transform.position.x<= pointg.transform.position.x+1)
		{
			if(transform.position.x >= pointg.transform.position.x-1){
				
				if (transform.position.z<= pointg.transform.position.z+1)
				{
					if (transform.position.z >= pointg.transform.position.z-1)
					{
						pB = false;
						pA = false;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = true;
						
					}
				}
			}
		}

		// Reaching h sets pA and closes the loop, so the helicopter circles for as long as it
		// runs.
		if(transform.position.x<= pointh.transform.position.x+1)
		{
			if(transform.position.x >= pointh.transform.position.x-1){
				
				if (transform.position.z<= pointh.transform.position.z+1)
				{
					if (transform.position.z >= pointh.transform.position.z-1)
					{
						pB = false;
						pA = true;
						pC = false;
						pD = false;
						pE = false;
						pF = false;
						pG = false;
						pH = false;
						
					}
				}
			}
		}


	}
}
