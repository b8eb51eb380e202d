using UnityEngine;

public class moveandjumpMarine : MonoBehaviour
{

    private float timer;
    void Start()
    {
        timer = 20f;
        SoundManager.Instance.s1[0].Play();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        this.gameObject.transform.position += new Vector3(0, 0, Time.deltaTime * -1.5f);
        // timer starts at 20, so the marine only moves back for 2 seconds before it also sinks.
        if (timer <= 18)
        {
            this.movedownward();
        }
    }


    void movedownward()
    {
        this.gameObject.transform.position += new Vector3(0, Time.deltaTime * -1.5f, 0);

    }

}
