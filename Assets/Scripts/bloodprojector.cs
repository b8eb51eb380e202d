/*
 * Shows the blood object, then deactivates this object 5 seconds later through a delayed Invoke.
 */
using UnityEngine;

public class bloodprojector : MonoBehaviour
{
    public GameObject blood;

    void Start()
    {

    }

    void Update()
    {

    }
    public void  enableblood()
    {
        blood.SetActive(true);
        Invoke("chawalmaji", 5f);
    }


    void chawalmaji()
    {
        this.gameObject.SetActive(false);
    }


}
