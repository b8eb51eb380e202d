using UnityEngine;

public class ParaChuteSkin : MonoBehaviour {
    public Material[] mats;
   
	// Use this for initialization
	void Start () {
  
        this.gameObject.GetComponent<SkinnedMeshRenderer>().material = mats[Random.Range(0, 4)];

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
