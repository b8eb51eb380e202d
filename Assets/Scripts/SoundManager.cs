using UnityEngine;

/// <summary>
/// Holds the game's sounds. s1 are effects (0 marine, 1 button click, 2 gunshot, 3 body hit,
/// 4 death, 5 enemy firing, 10 barrel, 12 fence attack, 13 soldier attack); m1 are music tracks.
/// </summary>
public class SoundManager : MonoBehaviour {

	private static SoundManager instance;

	public static SoundManager Instance
	{
		get { return instance; }
	}

	public AudioSource[] s1;
	public AudioSource[] m1;

	void Awake ()
	{
		instance = this;
	}

	public void onButtonClick ()
	{
		s1 [1].Play ();
	}

	public void BodyHit ()
	{
		s1 [3].Play ();
	}

	public void Death ()
	{
		s1 [4].Play ();
	}

	public void EnemyFiringStart ()
	{
		s1 [5].Play ();
	}

	public void EnemyFiringStop ()
	{
		s1 [5].Stop ();
	}
}
