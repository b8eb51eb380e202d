using UnityEngine;

public class ZombiesAttackTrigger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.tag == "shooterbodyhit") {
			Debug.Log ("Zombie Attack to soldier Trigger");
			// The hit collider sits three levels below the object that holds ZombiesAI. Setting
			// check starts that zombie's soldier search.
			coll.gameObject.transform.parent.parent.parent.GetComponent<ZombiesAI>().check = true;
		}
	}
}
