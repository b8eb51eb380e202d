/*
 * Holds a soldier's energy and plays its hurt and death states while an enemy drains it through
 * SoldierEnergy.
 */
using UnityEngine;

public class SoldierHealth : MonoBehaviour {


    public Animator anim;
    public float Soldierenergy;
    public GameObject sparks;
    public GameObject sparksGun;
    public GameObject blood;
    public GameObject SoundShooting;
    bool attackanim = true;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();

        Soldierenergy = 100;
    }
	
	// Update is called once per frame
	void Update () {
    }
    /// <summary>
    /// Called each frame by an attacking enemy, it removes 33.3 energy per second, so 100 lasts
    /// about 3 seconds; below 0 it plays death once, with attackanim blocking repeats, silences
    /// firing and destroys the object 2 s later.
    /// </summary>
    public void SoldierEnergy()
    {
        if (attackanim)
        {
            if (Soldierenergy <= 100 && Soldierenergy >= 0)
            {
                Soldierenergy -= 1 * 33.3f * Time.deltaTime;
                anim.SetInteger("EnemState", 5);
                sparksGun.SetActive(false);
            }
            else
            if (Soldierenergy <= 0)
            {
                attackanim = false;
                anim.SetInteger("EnemState", 4);
                sparks.SetActive(false);
                sparksGun.SetActive(false);

                SoundManager.Instance.EnemyFiringStop();
                SoundShooting.SetActive(false);
                Invoke("destroygameobject", 2f);
            }
        }
    }
    void animategameobject()
    {
        anim.SetInteger("EnemState", 5);
    }
    void destroygameobject()
    {
         Destroy(gameObject);
    }
}
