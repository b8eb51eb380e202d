/*
 * Covers the game scripts for the zombie defence: spawning, the helicopter's loop, damage to the
 * barrier and the soldier, shot payouts, the barrel blast and the paratrooper. Each test calls
 * Field to load scene 1 and build a shared layout, adds its own objects through the more callback,
 * then drives time with Host.Frame or Host.Run. It then asserts on positions, energies, coins and
 * which objects GameObject.Find can still see. Run(1) counts as 30 frames in the drain tests, so
 * every expected number assumes that step.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Scenes;

public class DefenceTests : GameTest
{
	/// <summary>
	/// Two waypoints per path, filled by Field before more runs, so the zombies Zombie builds
	/// inside more, and the prefab, get filled arrays.
	/// </summary>
	readonly GameObject[][] paths = new GameObject[5][];
	newHeliMovement heli;
	ZombiesGenerator generator;

	/// <summary>
	/// The totals asserted below (125 after one 25-coin headshot, 110 after one 10-coin kill) put
	/// the starting total at 100.
	/// </summary>
	static int Coins => ScoreManager.Instance.totalCoins;

	/// <summary>
	/// Enemy-tagged roots are returned in creation order, so the spawn-order assertion in the first
	/// test depends on that order.
	/// </summary>
	static ZombiesAI[] Zombies => GameObject.FindGameObjectsWithTag("Enemy").Select(z => z.GetComponentInChildren<ZombiesAI>()).ToArray();

	/// <summary>The menu scene (it holds the canvas) with the player looking north, paths 1 to 5
	/// south via z 20 to z 0 (path k at x 10k - 10), the helicopter parked on h (pA stays set) with
	/// its ring a to h at height 30, an idle generator at z 40 with the zombie prefab, then more.</summary>
	void Field(Action more = null)
	{
		Host.Load(1);
		Host.Build(() =>
		{
			Scenes.Player();
			for (int k = 0; k < 5; k++)
				paths[k] = new[] { Child(null, "w" + k, new Vector3(10 * k, 0, 20)), Child(null, "v" + k, new Vector3(10 * k, 0, 0)) };
			heli = new GameObject("Heli").AddComponent<newHeliMovement>();
			// These are (x, z) pairs: a (20,0), b (40,0), c (40,20), d (40,40), e (20,40), f
			// (0,40), g (0,20), h (0,0). They form a square of side 40 in which each leg is 20
			// units long.
			float[] ring = { 20, 0, 40, 0, 40, 20, 40, 40, 20, 40, 0, 40, 0, 20, 0, 0 };
			for (int p = 0; p < 8; p++)
				Set(heli, "point" + "abcdefgh"[p], Child(null, "abcdefgh".Substring(p, 1), new Vector3(ring[2 * p], 30, ring[2 * p + 1])));
			heli.transform.position = heli.pointh.transform.position;
			generator = Child(null, "Generator", new Vector3(0, 0, 40)).AddComponent<ZombiesGenerator>();
			// A 1000-second wait keeps the generator from spawning; tests that need spawns set it
			// to 1.
			generator.Timestep = 1000;
			// Built under Host.Prefab, so this template is never found or updated; its path arrays
			// were filled a few lines above.
			generator.shooter = Host.Prefab(() => Zombie<ZombiesAI>(Vector3.zero));
			more?.Invoke();
		});
	}

	/// <summary>The root "Zombies" (tag Enemy) holds destroyParentObject; its child holds the AI;
	/// the body ("shooterbodyhit") and head colliders sit three levels below the AI.</summary>
	GameObject Zombie<T>(Vector3 at, string name = "Zombie") where T : MonoBehaviour, new()
	{
		// Zombies (root, Enemy) holds Zombie (the AI), then Hips, then Spine, which holds Body
		// (radius 0.5 at height 1) and Head (radius 0.25 at height 1.7).
		GameObject root = Child(null, "Zombies", at), ai = Child(root, name, at), spine = Child(Child(ai, "Hips", at), "Spine", at);
		root.tag = "Enemy";
		root.AddComponent<destroyParentObject>();
		ai.AddComponent<Animator>();
		Ball(spine, "Body", at + Vector3.up, 0.5f).tag = "shooterbodyhit";
		Ball(spine, "Head", at + 1.7f * Vector3.up, 0.25f).tag = "Head";
		GameObject blood = Child(ai, "blood", at);
		// Starts inactive so that Find misses it; the headshot test expects it to be visible 1.9 s
		// after the hit.
		blood.SetActive(false);
		T script = ai.AddComponent<T>();
		Set(script, "blood", blood);
		Set(script, "speed", 5f);
		Set(script, "energy", 100f);
		for (int k = 0; k < 5; k++) Set(script, "path" + (k + 1), paths[k]);
		return root;
	}

	static GameObject Ball(GameObject parent, string name, Vector3 at, float radius, bool trigger = false)
	{
		GameObject ball = Child(parent, name, at);
		SphereCollider collider = ball.AddComponent<SphereCollider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		return ball;
	}

	[Fact]
	public void GeneratorFillsEachOfTheEightSlotsOnceAndTheZombieWalksItsPath()
	{
		Field();
		generator.Timestep = 1;
		generator.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Run(9);
		// Each zombie's first waypoint is matched to a path, giving the path indices 0 to 4, then
		// 4, 3, 2, for the eight slots.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 4, 3, 2 }, Zombies.Select(z => Array.FindIndex(paths, p => p[0] == z.points[0])));
		Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), z => Assert.Equal(90, z.transform.eulerAngles.y, 2));
		Host.Run(5);
		Assert.Equal(8, Zombies.Length);
		Assert.Equal(paths[0][1].transform.position, Zombies[0].transform.position);
	}

	[Fact]
	public void AfterMaxSpawnsTheNextWaitIsHalvedAndMaxGrowsByFive()
	{
		Field();
		generator.Timestep = 1;
		generator.max = 2;
		Host.Run(3.3f);
		// Max has grown from 2 to 7 and the counter has restarted at 1 after the third spawn.
		Assert.Equal((3, 7, 1), (Zombies.Length, generator.max, generator.counter));
		Host.Run(0.6f);
		Assert.Equal(4, Zombies.Length);
	}

	[Fact]
	public void NoSpawnWhileTheHelicopterHeadsForH()
	{
		Field();
		generator.Timestep = 1;
		heli.speed = 10;
		// g (0,30,20) to h (0,30,0) is 20 units, which takes 2 s at speed 10. So nothing spawns at
		// 1.5 s, and at 2.5 s pA is set and one zombie is out.
		heli.transform.position = heli.pointg.transform.position;
		Host.Run(1.5f);
		Assert.Empty(Zombies);
		Host.Run(1);
		Assert.True(heli.pA);
		Assert.Single(Zombies);
	}

	[Fact]
	public void HelicopterFliesHThenAToHHoveringAtDAndF()
	{
		Field();
		heli.speed = 60;
		heli.timestep = 2;
		string trail = "";
		// Nine legs of 20 units at speed 60 take 3 s (90 frames), and the two 2-second hovers add
		// 120 frames, for 210 in all, which fits inside 216.
		for (int frame = 0; frame < 216; frame++)
		{
			Host.Frame();
			// FirstOrDefault yields '\0' when the helicopter is at no point; the assertion below
			// strips those and collapses repeated letters.
			trail += "abcdefgh".FirstOrDefault(p => Vector3.Distance(GameObject.Find(p.ToString()).transform.position, heli.transform.position) < 0.01f);
		}
		Assert.Equal("habcdefgha", Regex.Replace(trail.Replace("\0", ""), @"(.)\1+", "$1"));
		Assert.InRange(trail.Count(p => p == 'd'), 60, 62);
		Assert.InRange(trail.Count(p => p == 'f'), 60, 62);
	}

	[Fact]
	public void SlowHelicopterLeavingDHoversThereOnlyOnce()
	{
		Field();
		heli.speed = 15;
		heli.timestep = 2;
		heli.transform.position = heli.pointc.transform.position;
		heli.pD = true;
		Host.Run(3.2f);
		Assert.InRange(Vector3.Distance(heli.pointd.transform.position, heli.transform.position), 0.9f, 1.1f);
		Host.Run(0.8f);
		Assert.True(Vector3.Distance(heli.pointd.transform.position, heli.transform.position) > 2);
	}

	[Fact]
	public void ZombieAtTheBarrierDrainsItToOneGameOver()
	{
		Field(() =>
		{
			// A trigger of radius 2 on path 0 at z 10, in the way of a zombie that starts at z 30
			// and walks south.
			Ball(null, "Barrier", new Vector3(0, 1, 10), 2, true).AddComponent<BarrierHealth>();
			Zombie<ZombiesAI>(new Vector3(0, 0, 30));
		});
		Host.Run(4);
		Assert.False(Zombies[0].move);
		Assert.True(SoundManager.Instance.s1[12].isPlaying);
		Vector3 stop = Zombies[0].transform.position;
		float energy = BarrierHealth.BarrierHealthInstance.barrierenergy;
		Host.Frame();
		// One frame at the barrier takes 0.1 off its energy.
		Assert.Equal(energy - 0.1f, BarrierHealth.BarrierHealthInstance.barrierenergy, 3);
		Host.Run(34);
		Assert.Equal((GameManager.MainStates.MISSIONFAILED, 1), (State, Gui.what));
		Assert.NotNull(GameObject.Find("Barrier"));
		Host.Run(2);
		Assert.Null(GameObject.Find("Barrier"));
		// The stopped zombie has not moved since it reached the barrier, even after the game is
		// over.
		Assert.Equal(stop, Zombies[0].transform.position);
		Assert.Single(Regex.Matches(Output.ToString(), "an ad is shown"));
	}

	[Fact]
	public void ZombieKillsTheSoldierNearItsPathAndWalksOn()
	{
		SoldierHealth soldier = null;
		Field(() =>
		{
			Zombie<ZombiesAI>(new Vector3(0, 0, 30));
			// The attack trigger sits on path 0 at z 25, and the soldier stands 3 units off the
			// path at z 20.
			Ball(null, "AttackZone", new Vector3(0, 1, 25), 1, true).AddComponent<ZombiesAttackTrigger>();
			GameObject man = Child(null, "Soldier", new Vector3(3, 0, 20));
			man.tag = "shooters";
			man.AddComponent<Animator>();
			soldier = man.AddComponent<SoldierHealth>();
			foreach (string part in new[] { "sparks", "sparksGun", "blood", "SoundShooting" })
				Set(soldier, part, Child(man, part, Vector3.zero));
		});
		Host.Run(3);
		ZombiesAI zombie = Zombies[0];
		Assert.InRange(Vector3.Distance(zombie.transform.position, soldier.transform.position), 1.3f, 1.5f);
		Assert.Equal(4, zombie.GetComponent<Animator>().GetInteger("ZombieAnim"));
		float energy = soldier.Soldierenergy;
		Host.Run(1);
		// One second of attacks takes 33.3 energy off the soldier.
		Assert.Equal(energy - 33.3f, soldier.Soldierenergy, 1);
		Host.Run(6);
		Assert.Null(GameObject.Find("Soldier"));
		Assert.Equal(1, zombie.currPt);
	}

	[Fact]
	public void HeadshotPaysTwentyFiveAndTheParentGoesTwoSecondsLater()
	{
		Field(() => Zombie<ZombiesAI>(new Vector3(0, 0, 30)));
		Host.Frame();
		ShootAt("Head");
		Assert.Equal(125, Coins);
		ShootAt("Body");
		ShootAt("Head");
		// Further shots at a zombie already killed by a headshot pay nothing more.
		Assert.Equal(125, Coins);
		Host.Run(1.9f);
		Assert.NotNull(GameObject.Find("blood"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Zombies"));
	}

	[Theory]
	[InlineData(50.1f, 100)]
	[InlineData(50f, 110)]
	public void BodyShotTakesFiftyAndPaysTenOnlyAtZero(float energy, int coins)
	{
		Field(() => Zombie<ZombiesAI>(new Vector3(0, 0, 30)));
		Host.Frame();
		Zombies[0].energy = energy;
		ShootAt("Body");
		Assert.Equal(energy - 50, Zombies[0].energy, 3);
		Assert.Equal(coins, Coins);
	}

	[Theory]
	[InlineData("Zombie", 0.01f)]
	[InlineData("Zombie4", 0.06f)]
	[InlineData("Zombie6", 0.06f)]
	[InlineData("Zombie10", 0.11f)]
	[InlineData("Zombie11", 0.21f)]
	public void EnergyDrainsEachFrameMoreForSomeNames(string name, float drain)
	{
		Field(() => Zombie<ZombiesAI>(new Vector3(0, 0, 30), name));
		Host.Run(1);
		// Thirty frames of drain, so Zombie11 ends at 100 - 30 × 0.21 = 93.7.
		Assert.Equal(100 - 30 * drain, Zombies[0].energy, 3);
	}

	[Fact]
	public void ShotBarrelHeadshotsEachEnemyWithinTenAndGoesFiveSecondsLater()
	{
		BarrelExplosion barrel = null;
		Field(() =>
		{
			// This zombie is 9.9 from the barrel and dies; the one at x -10 is exactly 10 away and
			// survives, so the blast reach excludes 10.
			Zombie<ZombiesAI>(new Vector3(9.9f, 0, 20));
			Zombie<ZombiesAI>(new Vector3(-10, 0, 20));
			GameObject drum = Ball(null, "Barrel", new Vector3(0, 0, 20), 0.5f);
			drum.AddComponent<Animator>();
			barrel = drum.AddComponent<BarrelExplosion>();
			barrel.Explosions = Child(drum, "Explosions", Vector3.zero);
			barrel.Explosions.SetActive(false);
		});
		Host.Frame();
		ShootAt("Barrel");
		Assert.True(barrel.Explosions.activeSelf);
		Assert.True(SoundManager.Instance.s1[10].isPlaying);
		Assert.Equal(125, Coins);
		Host.Run(4.9f);
		Assert.NotNull(GameObject.Find("Barrel"));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("Barrel"));
		Assert.Equal(new[] { -10f }, GameObject.FindGameObjectsWithTag("Enemy").Select(z => z.transform.position.x));
	}

	[Fact]
	public void ParaTrooperPaysAtZeroAndGoesTwoSecondsLater()
	{
		Field(() => Zombie<ParaTrooperAI>(new Vector3(0, 0, 30)));
		Host.Frame();
		ShootAt("Body");
		ShootAt("Body");
		// Two 50-point body shots take 100 to 0, and the kill pays 10, giving 110.
		Assert.Equal(110, Coins);
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("Zombies"));
	}
}
