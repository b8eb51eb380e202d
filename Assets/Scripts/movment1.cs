[System.Serializable]
public partial class movment1 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// These flags hold the current target among four points looked up by name in Start. At most
    /// one is true, and none is after point d is reached.
    /// </summary>
    private bool pA;
    private bool pB;
    private bool pC;
    private bool pD;
    public float smooth;
    private UnityEngine.GameObject pointa;
    private UnityEngine.GameObject pointb;
    private UnityEngine.GameObject pointc;
    private UnityEngine.GameObject pointd;

    public movment1()
    {
        // The route begins at point a; Start sets pA again before the first Update.
        pA = true;
        smooth = 2f;
    }

    public virtual void Start()
    {
        pA = true;
        // GameObject.Find returns null when no active object has the name. Every Update reads all
        // four points, so they must be present and active when Start runs.
        pointa = UnityEngine.GameObject.Find("bomberpoint1");
        pointb = UnityEngine.GameObject.Find("bomberpoint2");
        pointc = UnityEngine.GameObject.Find("bomberpoint3");
        pointd = UnityEngine.GameObject.Find("bomberpoint4");
    }

    public virtual void Update()
    {
        if (pA)
        {
            UnityEngine.Vector3 targetPosition = pointa.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            // The interpolation factor is deltaTime * 2, so at 60 frames per second each frame
            // turns about 3.3% of the remaining angle toward the point.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            // Moves at a fixed 3 units per second. MoveTowards clamps the last step so the object
            // lands on the point instead of passing it.
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointa.transform.position, UnityEngine.Time.deltaTime * 3);
        }
        else if (pB)
        {
            UnityEngine.Vector3 targetPosition = pointb.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointb.transform.position, UnityEngine.Time.deltaTime * 3);
        }
        else if (pC)
        {
            UnityEngine.Vector3 targetPosition = pointc.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointc.transform.position, UnityEngine.Time.deltaTime * 3);
        }
        else if (pD)
        {
            UnityEngine.Vector3 targetPosition = pointd.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointd.transform.position, UnityEngine.Time.deltaTime * 3);
        }

        // The arrival box spans 1 unit either side of the point on x and z, with y ignored. A
        // point at (4, 0, 4) matches a position of (3.2, 12, 4.9).
        if (!(this.transform.position.x > pointa.transform.position.x + 1)) if (!(this.transform.position.x < pointa.transform.position.x - 1)) if (!(this.transform.position.z > pointa.transform.position.z + 1)) if (!(this.transform.position.z < pointa.transform.position.z - 1))
                        {
                            // The checks do not look at the current flag and run in order a to d,
                            // so when two boxes overlap the later point sets the next target.
                            pB = true;
                            pA = false;
                            pC = false;
                            pD = false;
                        }

        if (!(this.transform.position.x > pointb.transform.position.x + 1)) if (!(this.transform.position.x < pointb.transform.position.x - 1)) if (!(this.transform.position.z > pointb.transform.position.z + 1)) if (!(this.transform.position.z < pointb.transform.position.z - 1))
                        {
                            pB = false;
                            pA = false;
                            pC = true;
                            pD = false;
                        }

        if (!(this.transform.position.x > pointc.transform.position.x + 1)) if (!(this.transform.position.x < pointc.transform.position.x - 1)) if (!(this.transform.position.z > pointc.transform.position.z + 1)) if (!(this.transform.position.z < pointc.transform.position.z - 1))
                        {
                            pB = false;
                            pA = false;
                            pC = false;
                            pD = true;
                        }

        if (!(this.transform.position.x > pointd.transform.position.x + 1)) if (!(this.transform.position.x < pointd.transform.position.x - 1)) if (!(this.transform.position.z > pointd.transform.position.z + 1)) if (!(this.transform.position.z < pointd.transform.position.z - 1))
                        {
                            // Point d is the end of the route. pA stays false, so every flag is
                            // false, the branches above no longer move the object, and it remains
                            // near d.
                            pB = false;
                            pC = false;
                            pD = false;
                            // Stores 1 under the BOOM key in PlayerPrefs. The store repeats each
                            // frame for as long as the object sits inside d's box.
                            UnityEngine.PlayerPrefs.SetInt("BOOM", 1);
                        }
    }
}
