[System.Serializable]
public partial class movementHeli : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// These flags pick which of the four points the object heads for. Every arrival check sets
    /// exactly one of them, so only one is ever true.
    /// </summary>
    private bool pA;
    private bool pB;
    private bool pC;
    private bool pD;
    public float smooth;
    /// <summary>
    /// Units per second toward the current point. Nothing in code sets it, so if it is left at 0
    /// the object turns but does not move.
    /// </summary>
    public float speed;
    public UnityEngine.GameObject pointa;
    public UnityEngine.GameObject pointb;
    public UnityEngine.GameObject pointc;
    public UnityEngine.GameObject pointd;
    public UnityEngine.GameObject blood;

    public movementHeli()
    {
        pA = true;
        smooth = 2f;
    }

    public virtual void Start()
    {
        // Sets pA again so the path begins at point a; the other flags are still false from
        // construction.
        pA = true;
    }

    /// <summary>
    /// Only activates blood. The flags are left unchanged, so the object keeps flying its loop.
    /// </summary>
    public virtual void killed()
    {
        blood.SetActive(true);
    }

    public virtual void Update()
    {
        if (pA)
        {
            UnityEngine.Vector3 targetPosition = pointa.transform.position;
            // Aims at the point with world up as the up axis, so the object turns toward it
            // without rolling.
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            // Each frame closes a deltaTime * 2 share of the remaining angle. At 60 frames per
            // second that is about 3.3%, so the turn eases in rather than snapping.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            // MoveTowards never passes the target, so the last step lands exactly on the point.
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointa.transform.position, UnityEngine.Time.deltaTime * speed);
        }
        else if (pB)
        {
            UnityEngine.Vector3 targetPosition = pointb.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointb.transform.position, UnityEngine.Time.deltaTime * speed);
        }
        else if (pC)
        {
            UnityEngine.Vector3 targetPosition = pointc.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointc.transform.position, UnityEngine.Time.deltaTime * speed);
        }
        else if (pD)
        {
            UnityEngine.Vector3 targetPosition = pointd.transform.position;
            UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - this.transform.position, UnityEngine.Vector3.up);
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 2f);
            this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, pointd.transform.position, UnityEngine.Time.deltaTime * speed);
        }

        // Arrival is tested on x and z only, within 1 unit either way, so height is ignored. With
        // point a at (10, 5, 20), a position of (10.8, 40, 19.3) counts as arrived.
        if (!(this.transform.position.x > pointa.transform.position.x + 1)) if (!(this.transform.position.x < pointa.transform.position.x - 1)) if (!(this.transform.position.z > pointa.transform.position.z + 1)) if (!(this.transform.position.z < pointa.transform.position.z - 1))
                        {
                            // Reaching a sends the object on to b. All four checks run every frame
                            // whatever the current target, in order a to d, so where two boxes
                            // overlap the later point wins.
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
                            // Reaching d sends the object back to a, so it circles a, b, c, d for
                            // as long as the component runs.
                            pB = false;
                            pA = true;
                            pC = false;
                            pD = false;
                        }
    }
}
