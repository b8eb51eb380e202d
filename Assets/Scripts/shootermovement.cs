[System.Serializable]
public partial class shootermovement : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// These flags mark the point currently being approached. The arrival checks always leave
    /// exactly one true, so the object never stops.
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

    public shootermovement()
    {
        // pA is true from construction and again in Start, so the loop begins at point a.
        pA = true;
        smooth = 2f;
    }

    public virtual void Start()
    {
        pA = true;
        // Looks up the four points by name. GameObject.Find returns null when no active object has
        // that name, and Update reads every point each frame, so all four must exist when Start
        // runs.
        pointa = UnityEngine.GameObject.Find("shooterpoint1");
        pointb = UnityEngine.GameObject.Find("shooterpoint2");
        pointc = UnityEngine.GameObject.Find("shooterpoint3");
        pointd = UnityEngine.GameObject.Find("shooterpoint4");
    }

    public virtual void Update()
    {
        if (pA)
        {
            UnityEngine.Vector3 targetPosition = pointa.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            // Turns a deltaTime * 2 share of the remaining angle each frame, about 3.3% at 60
            // frames per second, so the heading eases toward the point.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            // Moves at a fixed 3 units per second. MoveTowards clamps the final step onto the
            // point rather than overshooting.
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

        // Arrival means within 1 unit of the point on both x and z, whatever the height. A point
        // at (-2, 3, 6) matches a position of (-1.1, 30, 6.6).
        if (!(this.transform.position.x > pointa.transform.position.x + 1)) if (!(this.transform.position.x < pointa.transform.position.x - 1)) if (!(this.transform.position.z > pointa.transform.position.z + 1)) if (!(this.transform.position.z < pointa.transform.position.z - 1))
                        {
                            // The four checks run every frame, independent of the current flag and
                            // in order a to d, so where boxes overlap the later point picks the
                            // next target.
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

        // Reaching d hands the object back to a, so it keeps cycling a, b, c, d without end.
        if (!(this.transform.position.x > pointd.transform.position.x + 1)) if (!(this.transform.position.x < pointd.transform.position.x - 1)) if (!(this.transform.position.z > pointd.transform.position.z + 1)) if (!(this.transform.position.z < pointd.transform.position.z - 1))
                        {
                            pB = false;
                            pA = true;
                            pC = false;
                            pD = false;
                        }
    }
}
