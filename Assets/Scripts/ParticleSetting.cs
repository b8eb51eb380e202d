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

    public virtual void Start()
    {
        spawnTime = UnityEngine.Time.time;
        this.gameObject.transform.position = this.gameObject.transform.position + PositionOffset;
        if (RandomRotation)
        {
            // Replaces the x, y and z of the current rotation, each with the matching component of
            // a fresh Random.rotation, and keeps w.
            UnityEngine.Quaternion rotationX = this.gameObject.transform.rotation;
            rotationX.x = UnityEngine.Random.rotation.x;
            this.gameObject.transform.rotation = rotationX;
            UnityEngine.Quaternion rotationY = this.gameObject.transform.rotation;
            rotationY.y = UnityEngine.Random.rotation.y;
            this.gameObject.transform.rotation = rotationY;
            UnityEngine.Quaternion rotationZ = this.gameObject.transform.rotation;
            rotationZ.z = UnityEngine.Random.rotation.z;
            this.gameObject.transform.rotation = rotationZ;
        }
    }

    public virtual void Update()
    {
        // Runs on the first frame past spawnTime + LifeTime: spawned at 10.0 with LifeTime 1, a
        // frame at 11.02 triggers it.
        if (!(UnityEngine.Time.time <= spawnTime + LifeTime))
        {
            if (SpawnEnd)
            {
                // The end object takes the particle's last position and rotation.
                UnityEngine.Object.Instantiate(SpawnEnd, this.transform.position, this.transform.rotation);
            }

            UnityEngine.Object.Destroy(this.gameObject);
        }

        // Destroy only takes effect after the frame, so the light still changes on the last frame.
        // LightIntensityMult is added per second: the default -0.5 takes an intensity of 2 down to
        // 1.5 after one second.
        if (this.gameObject.GetComponent<UnityEngine.Light>()) this.GetComponent<UnityEngine.Light>().intensity = this.GetComponent<UnityEngine.Light>().intensity + LightIntensityMult * UnityEngine.Time.deltaTime;
    }
}
