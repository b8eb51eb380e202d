/*
 * Ends the game when a collider on an object named exactly "BodyHIt 1" enters this trigger.
 */
using UnityEngine;

public class bomberPass : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider col)
    {
        Debug.Log("wich ");
        if (col.gameObject.name == "BodyHIt 1")
        {
            GUIManager.Instance.what = 1;
            GUIManager.Instance.GameOver();
        }
    }
}
