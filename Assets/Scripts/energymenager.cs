/*
 * Holds the player's energy behind a static instance set in Awake. hit takes 3 per call, and
 * Update watches for energy at or below zero to run the death sequence once.
 */
using UnityEngine;

public class energymenager : MonoBehaviour
{
    private static energymenager instance;
    public int playerenergy;
    int deathLatch;

    public static energymenager Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        playerenergy = 100;
    }


    void gameover()
    {
        GUIManager.Instance.GameOver();
    }
    void Update()
    {
        // deathLatch is set once, so the death sound, kill update and game over fire one time, not
        // every frame.
        if (playerenergy <= 0  && deathLatch!=1)
        {
            deathLatch = 1;
           
            Debug.Log("best kills");
            SoundManager.Instance.Death();
            ScoreManager.Instance.UpdateKills();
           
            PlayerPrefs.Save();
            GUIManager.Instance.what = 1;
            GUIManager.Instance.GameOver();
			
        }
    }
    public void hit()
    {
        SoundManager.Instance.BodyHit();
        // From 100, 33 hits leave 1 and the 34th leaves -2, which Update then treats as death.
        this.playerenergy-=3;
        Debug.Log("Decrease Energy" + playerenergy);
    }

    /// <summary>
    /// Plays the hit sound without changing energy.
    /// </summary>
    public void Trooperhit()
    {
       
        SoundManager.Instance.BodyHit();        
        Debug.Log("remaining Energy" + playerenergy);
    }
}
