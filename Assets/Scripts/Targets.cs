using UnityEngine;

public class Targets : MonoBehaviour
{
    private static Targets instance;
    public int Target;  

    public static Targets Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// The last instance to wake replaces any earlier one as the shared Instance.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }
}       
