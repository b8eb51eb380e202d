/*
 * Tracks a barrier's energy through a static instance set in Awake. Callers drain it with
 * BarrierEnergy, and zombie hit colliders that touch it tell their ZombiesAI to attack the fence.
 */
using UnityEngine;

public class BarrierHealth : MonoBehaviour
{
    private static BarrierHealth BarrierHealthinstance;
    public float barrierenergy;

    public static BarrierHealth BarrierHealthInstance
    {
        get { return BarrierHealthinstance; }
    }

    private void Awake()
    {
        BarrierHealthinstance = this;
    }

    void Start()
    {
        barrierenergy = 100;
    }

    void Update()
    {

    }
    /// <summary>
    /// Each call takes 0.1 while energy is between 0 and 100. The first call after it drops below
    /// zero sets the sentinel -1, ends the game and destroys the barrier 2 seconds later. Later
    /// calls do nothing.
    /// </summary>
    public void BarrierEnergy()
    {
        if (barrierenergy <= 100 && barrierenergy >= 0)
        {
            barrierenergy -= 0.1f;
        }
        else if (barrierenergy <= 0 && barrierenergy != -1)
        {
            barrierenergy = -1;    
                GUIManager.Instance.what = 1;
                GUIManager.Instance.GameOver();
			    Destroy(this.gameObject,2f);
			
        }
    }
    void OnTriggerEnter(Collider coll)
    {
        Debug.Log("Collider Barrier");
        if (coll.gameObject.tag == "shooterbodyhit")
        {
            Debug.Log("Collide with Barrier");
            // ZombiesAI must sit three parents above the collider that hit.
            coll.gameObject.transform.parent.parent.parent.GetComponent<ZombiesAI>().ZombieAttackFence();
        }
    }
}
