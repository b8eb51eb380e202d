[System.Serializable]
public partial class ParticleSetting : UnityEngine.MonoBehaviour
{
    public float LightIntensityMult;
    public float LifeTime;
    public UnityEngine.Vector3 PositionOffset;
    public bool RandomRotation;
    public UnityEngine.GameObject SpawnEnd;
    private float spawnTime;

    public ParticleSetting()
    {
        LightIntensityMult = -0.5f;
        LifeTime = 1;
    }

    /// <summary>
    /// Spawn time is recorded once; the effect expires LifeTime seconds later (1 by default).
    /// </summary>
    public virtual void Start()
    {
        spawnTime = UnityEngine.Time.time;
        this.gameObject.transform.position = this.gameObject.transform.position + PositionOffset;
        if (RandomRotation)
        {
            float randomX = UnityEngine.Random.rotation.x;
            UnityEngine.Quaternion rotationX = this.gameObject.transform.rotation;
            rotationX.x = randomX;
            this.gameObject.transform.rotation = rotationX;
            float randomY = UnityEngine.Random.rotation.y;
            UnityEngine.Quaternion rotationY = this.gameObject.transform.rotation;
            rotationY.y = randomY;
            this.gameObject.transform.rotation = rotationY;
            float randomZ = UnityEngine.Random.rotation.z;
            UnityEngine.Quaternion rotationZ = this.gameObject.transform.rotation;
            rotationZ.z = randomZ;
            this.gameObject.transform.rotation = rotationZ;
        }
    }

    public virtual void Update()
    {
        // Destroy completes at the end of the frame, so the light line below still runs on the
        // expiring frame.
        if (!(UnityEngine.Time.time <= spawnTime + LifeTime))
        {
            if (SpawnEnd)
            {
                UnityEngine.Object.Instantiate(SpawnEnd, this.transform.position, this.transform.rotation);
            }

            UnityEngine.Object.Destroy(this.gameObject);
        }

        // With the default -0.5 per second and a 1 second life, intensity drops by about 0.5 in
        // total.
        if (this.gameObject.GetComponent<UnityEngine.Light>()) this.GetComponent<UnityEngine.Light>().intensity = this.GetComponent<UnityEngine.Light>().intensity + LightIntensityMult * UnityEngine.Time.deltaTime;
    }
}
