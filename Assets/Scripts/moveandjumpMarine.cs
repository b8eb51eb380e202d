using UnityEngine;

public class moveandjumpMarine : MonoBehaviour
{

    private float timerl;
    void Start()
    {
        timerl = 20f;
        SoundManager.Instance.s1[0].Play();
    }

    // Update is called once per frame
    void Update()
    {
        timerl -= Time.deltaTime;
        this.gameObject.transform.position += new Vector3(0, 0, Time.deltaTime * -1.5f);
        // timerl starts at 20, so the marine only moves back for 2 seconds before it also sinks.
        if (timerl <= 18)
        {
            this.movedownward();
        }
    }


    void movedownward()
    {
        this.gameObject.transform.position += new Vector3(0, Time.deltaTime * -1.5f, 0);

    }

}
