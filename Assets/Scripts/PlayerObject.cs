/*
 * Holds public position, rotation and X-limit floats set in the inspector; Start and Update are
 * empty, so nothing here reads them.
 */
using UnityEngine;

public class PlayerObject : MonoBehaviour {

	public float MinimumX;
	public float MaximumX;
	public float rotationXtemp;
	public float PositionX;
	public float PositionY;
	public float PositionZ;
	public float RotationX;
	public float RotationY;
	public float RotationZ;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
			
	}
}
