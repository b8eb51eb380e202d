/*
 * Each test builds scene objects between Host.Build calls, advances time with Host.Frame or
 * Host.Run, and asserts on positions, rotations, PlayerPrefs, active flags or logged output.
 * Objects are made by Make, which places them on the ground plane at y 0, and components are added
 * by runtime Type through Add. Fly is shared by the mover tests: it lays out one route, runs 300
 * frames and records which points the mover passes. Fields set after Build are assigned outside
 * it, so they are in place before the first Host.Frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>Movers and effects, built into the menu scene that holds the canvas.</summary>
public class MoverTests : GameTest
{
	public MoverTests() => Host.Load(1);

	/// <summary>
	/// Places the new object at y 0; a caller needing height sets position again, as the helicopter
	/// test does.
	/// </summary>
	static GameObject Make(string name, float x, float z, GameObject parent = null)
	{
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	/// <summary>
	/// Calls the generic AddComponent through reflection, because the script type is only known as
	/// a Type at run time.
	/// </summary>
	static Component Add(GameObject to, Type script) =>
		(Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(to, null);

	/// <summary>A mover at (-6, 0, 0) and its route 1 (0, 6), 2 (6, 6), 3 (6, 0), 4 (0, 0); the points
	/// it comes within 1 of on x and z during 10 s, in order.</summary>
	static (Transform mover, List<int> visits) Fly(Type script, string points)
	{
		GameObject[] route = null;
		Component mover = null;
		Host.Build(() =>
		{
			route = new[] { (0, 6), (6, 6), (6, 0), (0, 0) }.Select((p, i) => Make(points + (i + 1), p.Item1, p.Item2)).ToArray();
			mover = Add(Make("mover", -6, 0), script);
		});
		// Only movementHeli needs its speed and points wired by hand; the char arithmetic makes
		// the field names pointa to pointd for route points 1 to 4.
		if (mover is movementHeli heli)
		{
			heli.speed = 3;
			for (int i = 0; i < 4; i++) Set(heli, "point" + (char)('a' + i), route[i]);
		}
		var visits = new List<int>();
		// 300 frames cover the 10 s of the summary, so a frame is 1/30 s.
		for (int frame = 0; frame < 300; frame++)
		{
			Host.Frame();
			for (int i = 0; i < 4; i++)
			{
				Vector3 off = mover.transform.position - route[i].transform.position;
				// A point is recorded only if it differs from the last one, so staying near a
				// point over several frames counts once; on an empty list LastOrDefault gives 0,
				// which never equals a point number.
				if (Math.Abs(off.x) <= 1 && Math.Abs(off.z) <= 1 && visits.LastOrDefault() != i + 1) visits.Add(i + 1);
			}
		}
		return (mover.transform, visits);
	}

	[Theory]
	[InlineData(typeof(movment))]
	[InlineData(typeof(movment1))]
	public void BomberFliesItsPointsThenStopsAndSetsBoom(Type script)
	{
		(Transform bomber, List<int> visits) = Fly(script, "bomberpoint");
		Vector3 end = bomber.position;
		// One more second shows that the bomber has stopped at its last point.
		Host.Run(1);

		Assert.Equal(new[] { 1, 2, 3, 4 }, visits);
		Assert.Equal(end, bomber.position);
		Assert.Equal(1, PlayerPrefs.GetInt("BOOM"));
	}

	[Theory]
	[InlineData(typeof(shootermovement), "shooterpoint")]
	[InlineData(typeof(movementHeli), "heli point")]
	public void PatrolLoopsBackToTheFirstPoint(Type script, string points)
	{
		// The trailing 1 shows the patrol returned to its first point within the 10 s instead of
		// stopping at 4.
		Assert.Equal(new[] { 1, 2, 3, 4, 1 }, Fly(script, points).visits);
		Assert.Equal(0, PlayerPrefs.GetInt("BOOM"));
	}

	[Fact]
	public void BombergeneratorCopiesTheBomberEveryTimestep()
	{
		GameObject bomber = Host.Prefab(() => new GameObject("Bomber") { tag = "Bomber" });
		Host.Build(() =>
		{
			var generator = Make("generator", 5, 9).AddComponent<bombergenerator>();
			generator.Timestep = 1;
			generator.bomber = bomber;
			generator.transform.rotation = Quaternion.Euler(0, 90, 0);
		});

		// No copy exists after 1 s; by 3.5 s three copies exist, each at the generator's position
		// and yaw.
		Host.Run(1);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Bomber"));
		Host.Run(2.5f);
		GameObject[] copies = GameObject.FindGameObjectsWithTag("Bomber");
		Assert.Equal(3, copies.Length);
		Assert.All(copies, copy => Assert.Equal(new Vector3(5, 0, 9), copy.transform.position));
		Assert.All(copies, copy => Assert.Equal(90, copy.transform.eulerAngles.y, 2));
	}

	[Theory]
	[InlineData("BodyHIt 1", true)]
	[InlineData("BodyHIt 2", false)]
	public void BomberPassEndsTheGameOnlyForBodyHit1(string name, bool over)
	{
		GameObject bomber = null;
		Host.Build(() =>
		{
			GameObject pass = Make("pass", 0, 0);
			pass.AddComponent<bomberPass>();
			pass.AddComponent<SphereCollider>().isTrigger = true;
			bomber = Make(name, 0, 5);
			bomber.AddComponent<SphereCollider>();
		});
		Host.Run(0.5f);
		// Moves the bomber into the trigger at the pass's origin; the coins are set within that
		// one frame.
		bomber.transform.position = new Vector3(0, 0, 0.5f);
		Host.Frame();

		Assert.Equal(over ? 100 : 0, PlayerPrefs.GetInt("Totalcoins"));
		// The failed state and panel follow 0.5 s later, and the ad message only after a further
		// 0.1 s.
		Host.Run(0.5f);
		Assert.Equal(over, GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED);
		Assert.Equal(over, GUIManager.Instance.missionFailedObject.activeSelf);
		Assert.DoesNotContain("an ad is shown", Output.ToString());
		Host.Run(0.1f);
		Assert.Equal(over, Output.ToString().Contains("an ad is shown"));
	}

	[Fact]
	public void ShotHelicopterShowsBlood()
	{
		GameObject blood = null;
		Host.Build(() =>
		{
			Scenes.Player();
			GameObject heli = Make("Heli", 0, 20);
			// Raises the helicopter to y 10, since Make leaves it at ground level.
			heli.transform.position = new Vector3(0, 10, 20);
			heli.AddComponent<SphereCollider>().radius = 2;
			blood = Make("blood", 0, 20, heli);
			blood.SetActive(false);
			heli.AddComponent<movementHeli>().blood = blood;
		});
		ShootAt("Heli");
		Assert.True(blood.activeSelf);
	}

	[Fact]
	public void FlyingHelliTurnsFiveDegreesAFrame()
	{
		Transform rotor = null;
		Host.Build(() => rotor = Make("rotor", 0, 0).AddComponent<flyinghelli>().transform);
		Host.Run(1);
		// At 30 frames a second, five degrees a frame gives 150 degrees after 1 s.
		Assert.Equal(150, rotor.eulerAngles.y, 3);
	}

	[Fact]
	public void ParticleSettingFadesItsLightAndLeavesSpawnEndInItsPlace()
	{
		GameObject end = Host.Prefab(() => new GameObject("End"));
		ParticleSetting effect = null;
		Host.Build(() =>
		{
			effect = Make("effect", 1, 0).AddComponent<ParticleSetting>();
			effect.gameObject.AddComponent<Light>();
			effect.PositionOffset = new Vector3(0, 2, 0);
			effect.SpawnEnd = end;
		});
		Light light = effect.GetComponent<Light>();

		Host.Run(0.5f);
		// (1, 2, 0) is the start position (1, 0, 0) plus PositionOffset.
		Assert.Equal(new Vector3(1, 2, 0), effect.transform.position);
		Assert.Equal(Quaternion.identity, effect.transform.rotation);
		// From Unity's default light intensity of 1, the light is at 0.75 after 0.5 s.
		Assert.Equal(0.75f, light.intensity, 3);
		Assert.Null(GameObject.Find("End"));
		Host.Run(0.6f);
		// Unity's overloaded == reports a destroyed object as null; Assert.Null would check the
		// reference only.
		Assert.True(effect == null);
		Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("End").transform.position);
	}

	[Fact]
	public void ParticleSettingWithoutLightOrSpawnEndTurnsAtRandomAndGoes()
	{
		ParticleSetting effect = null;
		Host.Build(() => (effect = Make("effect", 0, 0).AddComponent<ParticleSetting>()).RandomRotation = true);
		Host.Frame();
		Quaternion turn = effect.transform.rotation;
		Host.Run(1.1f);

		Assert.NotEqual(Quaternion.identity, turn);
		Assert.True(effect == null);
		Assert.DoesNotContain("Exception", Output.ToString());
	}

	[Fact]
	public void BloodProjectorShowsBloodAndHidesItselfFiveSecondsLater()
	{
		bloodprojector projector = null;
		Host.Build(() =>
		{
			projector = Make("projector", 0, 0).AddComponent<bloodprojector>();
			projector.blood = Make("blood", 0, 0, projector.gameObject);
			projector.blood.SetActive(false);
		});
		projector.enableblood();
		Assert.True(projector.blood.activeInHierarchy);
		Host.Run(4.9f);
		Assert.True(projector.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.False(projector.gameObject.activeSelf);
	}

	[Fact]
	public void MarineBacksAwayAndSinksOnlyAfterTwoSeconds()
	{
		Transform marine = null;
		Host.Build(() => marine = Make("marine", 0, 0).AddComponent<moveandjumpMarine>().transform);
		Host.Run(1.9f);
		Assert.True(SoundManager.Instance.s1[0].isPlaying);
		// 2.85 over 1.9 s and 4.5 over 3 s are both 1.5 units a second backwards on z.
		Assert.Equal(-2.85f, marine.position.z, 3);
		Assert.Equal(0f, marine.position.y);
		Host.Run(1.1f);
		Assert.Equal(-4.5f, marine.position.z, 3);
		// Sinking starts at 2 s, so y reaches about -1.5 one second later; the tolerance allows
		// for frame timing.
		Assert.Equal(-1.5f, marine.position.y, 0.06f);
	}

	[Theory]
	[InlineData(typeof(ParaChuteSkin), 4)]
	[InlineData(typeof(Crowd), 6)]
	public void SkinTakesEachOfItsMaterialsAtRandom(Type script, int count)
	{
		// One material more than count is supplied, and the last one must never be picked.
		Material[] mats = Enumerable.Range(0, count + 1).Select(i => new Material("skin" + i)).ToArray();
		var renderers = new List<SkinnedMeshRenderer>();
		Host.Build(() =>
		{
			for (int i = 0; i < 60; i++)
			{
				GameObject body = Make("body", i, 0);
				renderers.Add(body.AddComponent<SkinnedMeshRenderer>());
				Set(Add(body, script), "mats", mats);
			}
		});
		Host.Frame();
		// With 60 bodies every allowed material is expected to appear; sorting by the names skin0
		// and up puts them in supplied order.
		Assert.Equal(mats.Take(count), renderers.Select(r => r.material).Distinct().OrderBy(m => m.name));
	}

	[Fact]
	public void ShooterEnemyStepsEnemStateZeroToFiveEveryTimestep()
	{
		Animator anim = null;
		Host.Build(() =>
		{
			GameObject enemy = Make("enemy", 0, 0);
			anim = enemy.AddComponent<Animator>();
			enemy.AddComponent<shooter_enemy_AI>().Timestep = 1;
		});
		var states = new List<(int state, float time)>();
		// 255 frames are 8.5 s, enough for seven state changes one second apart.
		for (int frame = 0; frame < 255; frame++)
		{
			Host.Frame();
			if (anim.GetInteger("EnemState") != states.LastOrDefault().state) states.Add((anim.GetInteger("EnemState"), Time.time));
		}

		Assert.Equal(new[] { 1, 2, 3, 4, 5, 0, 1 }, states.Select(s => s.state));
		// Each gap between changes must be 1 s, allowing about two frames of lag.
		Assert.All(states.Skip(1).Zip(states, (b, a) => b.time - a.time), step => Assert.InRange(step, 1f, 1.07f));
	}

	[Fact]
	public void DestroyParentObjectDestroysItsObjectAtTheEndOfTheFrame()
	{
		GameObject zombie = null, body = null;
		Host.Build(() => body = Make("body", 0, 0, zombie = Make("zombie", 0, 0)));
		zombie.AddComponent<destroyParentObject>();

		body.transform.GetComponentInParent<destroyParentObject>().destoryGameObject();
		// Destruction is deferred, so the zombie still exists until the frame ends; its child body
		// goes with it.
		Assert.True(zombie != null);
		Host.Frame();
		Assert.True(zombie == null && body == null);
	}
}
