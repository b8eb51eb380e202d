/*
 * Keeps a scene-wide coin total, a best-kill record and a time formatter, reached by other scripts
 * through the static Instance that Awake sets. Every coin change is written straight to
 * PlayerPrefs under Totalcoins, while the best kill count is stored under bestkills.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    private static ScoreManager instance;
   

    public int score;
    public int currentKills;
    public int bestKills;
    public int totalCoins = 500;

    string timeString;
    
	
    /// <summary>
    /// Returns whatever the latest Awake stored; it is null until some ScoreManager has run Awake.
    /// </summary>
    public static ScoreManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

	void Start () {
        // Replaces the initializer's 500 and any inspector value with 100. Coin changes count from
        // 100, because this class never reads Totalcoins back.
        totalCoins = 100;
	}
	
    public void UpdateKills() {
        // Keeps the larger of currentKills and the saved best, and writes only when a new best is
        // reached.
        bestKills = PlayerPrefs.GetInt("bestkills", 0);

        if (currentKills > bestKills) {
            PlayerPrefs.SetInt("bestkills", currentKills);
            bestKills = currentKills;
        }
    }

    public string GetTimeString(int seconds) { 

        // Splits the input into zero-padded mm:ss: 125 gives 2 and 5, so "02:05". Minutes grow
        // past two digits, so 6000 gives "100:00".
        int gameMinutes = seconds / 60;
        int gameSeconds = seconds % 60;
        if (gameSeconds < 10 && gameMinutes < 10)
        {
            timeString = "0" + gameMinutes.ToString() + ":" + "0" + gameSeconds.ToString();
        }
        else if (gameSeconds > 9 && gameMinutes < 10) {

            timeString = "0" + gameMinutes.ToString() + ":" +  gameSeconds.ToString();
        }

        else if (gameSeconds < 10 && gameMinutes > 9)
        {

            timeString = gameMinutes.ToString() + ":" + "0" + gameSeconds.ToString();
        }
        else {

            timeString = gameMinutes.ToString() + ":" + gameSeconds.ToString();
        }

        return timeString;
    }
    
    public void UpdateScore()
    {
    }

    public void SaveScore()
    {
        // Uses the coins key, which is separate from the Totalcoins key kept by addcoins and
        // minuscoins.
        PlayerPrefs.SetInt("coins", score);
    }

    public void minuscoins(int coins)
    {
        // There is no lower bound, so a total can be stored as a negative number; each change is
        // saved immediately.
        totalCoins -= coins;
        PlayerPrefs.SetInt("Totalcoins", totalCoins);
        PlayerPrefs.Save();
    }

    public void addcoins(int coins)
    {
        totalCoins += coins;
        PlayerPrefs.SetInt("Totalcoins", totalCoins);
        PlayerPrefs.Save();
    }

    void Update()
    {

    }
    
}
