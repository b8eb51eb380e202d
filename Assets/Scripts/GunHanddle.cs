using UnityEngine;

/// <summary>
/// The player's rifle: fires along the main camera's view and drives the scope zoom.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public static GunHanddle instance;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// The nearest collider on the ray takes the shot. A "Head" collider sends headshot and
	/// BulletHitHead up its parents; any other sends bodyhit, BulletHit, Explode and killed.
	/// </summary>
	public void Shoot ()
	{
		SoundManager.Instance.s1 [2].Play ();
		Transform view = Camera.main.transform;
		RaycastHit hit;
		if (!Physics.Raycast (view.position, view.forward, out hit)) {
			return;
		}
		if (hit.collider.tag == "Head") {
			hit.collider.SendMessageUpwards ("headshot", SendMessageOptions.DontRequireReceiver);
			hit.collider.SendMessageUpwards ("BulletHitHead", SendMessageOptions.DontRequireReceiver);
		} else {
			hit.collider.SendMessageUpwards ("bodyhit", SendMessageOptions.DontRequireReceiver);
			hit.collider.SendMessageUpwards ("BulletHit", SendMessageOptions.DontRequireReceiver);
			hit.collider.SendMessageUpwards ("Explode", SendMessageOptions.DontRequireReceiver);
			hit.collider.SendMessageUpwards ("killed", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Zoom ()
	{
		GUIManager.Instance.Zooming.SetActive (true);
	}

	public void Zoomminus ()
	{
		GUIManager.Instance.Zooming.SetActive (false);
	}

	/// <summary>
	/// Levels 0, 1, 2 and 3 narrow the view to 60, 40, 20 and 10 degrees.
	/// </summary>
	public void ZoomAdjust (int level)
	{
		if (level == 0) {
			Camera.main.fieldOfView = 60;
		} else if (level == 1) {
			Camera.main.fieldOfView = 40;
		} else if (level == 2) {
			Camera.main.fieldOfView = 20;
		} else if (level == 3) {
			Camera.main.fieldOfView = 10;
		}
	}
}
