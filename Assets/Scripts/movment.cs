[System.Serializable]
public partial class movment : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// These flags mark the current target among four points found by name in Start. At most one is
    /// true, and all four end false after point d.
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

    public movment()
    {
        // pA starts true here and again in Start, so the route always begins at point a.
        pA = true;
        smooth = 2f;
    }

    public virtual void Start()
    {
        pA = true;
        // GameObject.Find sees only active objects and returns null when none has the name. Update
        // reads all four points every frame, so each must exist when Start runs.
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
            // Each frame covers a deltaTime * 2 share of the remaining angle, about 3.3% at 60
            // frames per second, so the heading eases toward the point.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            // The speed is fixed at 3 units per second. MoveTowards stops exactly on the point
            // rather than overshooting.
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

        // Counts as arrived when within 1 unit of the point on both x and z, ignoring height. A
        // point at (0, 10, 0) matches a position of (0.5, 0, -0.9).
        if (!(this.transform.position.x > pointa.transform.position.x + 1)) if (!(this.transform.position.x < pointa.transform.position.x - 1)) if (!(this.transform.position.z > pointa.transform.position.z + 1)) if (!(this.transform.position.z < pointa.transform.position.z - 1))
                        {
                            // These checks run each frame regardless of the current target, in
                            // order a to d, so if boxes overlap the last matching point decides
                            // the next target.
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
                            // Unlike the other points, d ends the route. pA is not set here, so
                            // all four flags end false, no branch above moves the object, and it
                            // stays near d.
                            pB = false;
                            pC = false;
                            pD = false;
                            // Writes 1 under the BOOM key in PlayerPrefs. While the object stays
                            // inside d's box, this write repeats every frame.
                            UnityEngine.PlayerPrefs.SetInt("BOOM", 1);
                        }
    }
}
