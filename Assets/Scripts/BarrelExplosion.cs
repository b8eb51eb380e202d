/*
 * Plays a barrel's explosion and kills nearby enemies. Explode sets the animator state, shows the
 * explosion object, plays a sound and schedules the barrel's removal after 5 seconds.
 */
using UnityEngine;

public class BarrelExplosion : MonoBehaviour
{
    public Animator anim;
    public GameObject Explosions;
    float Dist;
  
    // Use this for initialization
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Explode()
    {
        anim.SetInteger("BarrelAnim", 1);
        Explosions.SetActive(true);
        SoundManager.Instance.s1[10].Play();
        Destroy(this.gameObject, 5f);

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemies.Length; i++)
        {
            
            Dist = Vector3.Distance(this.gameObject.transform.position, enemies[i].transform.position);
            // Any object tagged Enemy strictly closer than 10 units is killed through headshot, so
            // each one must have ZombiesAI on itself or a child.
            if (Dist < 10)
            {
                Debug.Log("zombie death on barrell explosion");
                enemies[i].transform.GetComponentInChildren<ZombiesAI>().headshot();

            }
        }
    }

}
