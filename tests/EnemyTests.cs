/*
 * Checks enemy behaviour in mission 1: trooper waves that depend on the helicopter's position,
 * landed and falling troopers, shooter slots, the crowd walker, and the player's energy running
 * out. Static builders put the actors together in code. Child nests objects, Set writes fields by
 * reflection, and Gunman fits out a body for either AI. Trooper, Troopers, Helicopter, Shooters
 * and Walker place these actors through Host.Build or Host.Prefab. Each test opens the mission
 * first, then builds its actors, then advances time and checks tags, animator integers and
 * singleton fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using States = GameManager.MainStates;

public class EnemyTests : GameTest
{
	/// <summary>
	/// After a shot, tests turn the camera to this point 10 m ahead. An enemy standing at x = -10
	/// or 10 is then off to one side of the view, which the side indicators must show.
	/// </summary>
	static readonly Vector3 North = new Vector3(0, 1.5f, 10);

	/// <summary>
	/// With a null parent the offset is a world position. With a parent, the position is set after
	/// parenting, so the offset counts from the parent's world position. Passing active false
	/// creates the object already switched off.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 offset, bool active = true)
	{
		var child = new GameObject(name);
		if (parent) child.transform.parent = parent.transform;
		child.transform.position = (parent ? parent.transform.position : Vector3.zero) + offset;
		child.SetActive(active);
		return child;
	}

	/// <summary>
	/// GetField finds only public fields, and the null-conditional skips the write when it finds
	/// none, so a misspelled or private field name is ignored without an error.
	/// </summary>
	static void Set(object script, string field, object value) => script.GetType().GetField(field)?.SetValue(script, value);

	/// <summary>
	/// Each position becomes a root-level object named "point", kept in the given order so the
	/// array can serve as a path.
	/// </summary>
	static GameObject[] Points(params Vector3[] at) => at.Select(p => Child(null, "point", p)).ToArray();

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so switched-off copies are not counted.
	/// </summary>
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	static int EnemState(Component ai) => ai.GetComponent<Animator>().GetInteger("EnemState");

	/// <summary>A gunman on body: its collider, a "Head" child, sparks two levels down, sparksGun,
	/// blood, para, SoundShooting, speed 10, a shot a second, paths 1 to n.</summary>
	static T Gunman<T>(GameObject body, params GameObject[][] paths) where T : MonoBehaviour, new()
	{
		body.AddComponent<Animator>();
		// Spheres of radius 0.8 and 0.3 around centres 1.3 apart leave a 0.2 gap between them, so
		// the body and the head can each be hit on their own.
		body.AddComponent<SphereCollider>().radius = 0.8f;
		// The head's name is the body's name plus "Head", which is how ShootAt("EnemyHead") or
		// ShootAt("ShooterHead") finds it.
		GameObject head = Child(body, body.name + "Head", Vector3.up * 1.3f);
		head.tag = "Head";
		head.AddComponent<SphereCollider>().radius = 0.3f;
		T ai = body.AddComponent<T>();
		// Sparks sits three levels down, under gun and then barrel, and starts switched off.
		Set(ai, "sparks", Child(Child(Child(body, "gun", Vector3.zero), "barrel", Vector3.zero), "sparks", Vector3.zero, false));
		foreach (string part in new[] { "sparksGun", "blood", "SoundShooting" }) Set(ai, part, Child(body, part, Vector3.zero, false));
		Set(ai, "para", Child(body, "para", Vector3.up));
		Set(ai, "speed", 10f);
		Set(ai, "shootingtimestep", 1f);
		// The AI's path fields are numbered from 1, so paths[0] goes to path1.
		for (int p = 0; p < paths.Length; p++) Set(ai, "path" + (p + 1), paths[p]);
		return ai;
	}

	/// <summary>A trooper copied, as TrooperGenerator does, from a prefab whose root destroys it,
	/// at the first point of its path; the ZombiesGenerator it reads waits.</summary>
	static EnemyAI Trooper(bool isTrooper, float speed, params Vector3[] path)
	{
		Host.Build(() => new GameObject("Zombies").AddComponent<ZombiesGenerator>().Timestep = 1000);
		GameObject[] points = Points(path);
		GameObject prefab = Host.Prefab(() =>
		{
			var root = new GameObject("Trooper");
			root.AddComponent<destroyParentObject>();
			GameObject body = Child(root, "Enemy", Vector3.zero);
			body.tag = "Trooper";
			EnemyAI ai = Gunman<EnemyAI>(body, points);
			ai.isTrooper = isTrooper;
			ai.speed = speed;
			return root;
		});
		// The copy is placed at the first path point, and the EnemyAI returned is the one on the
		// copy's "Enemy" child, not the prefab's.
		return Object.Instantiate(prefab, path[0], Quaternion.identity).GetComponentInChildren<EnemyAI>();
	}

	/// <summary>Down from 20 m to land at x, 15 m north, then 10 m east.</summary>
	static Vector3[] Drop(float x) => new[] { 20, 10, 0 }.Select(y => new Vector3(x, y, 15)).Append(new Vector3(x + 10, 0, 15)).ToArray();

	/// <summary>A helicopter at rest on its point n (0 a to 7 h), which sets the flag of the next leg.</summary>
	static void Helicopter(int n) => Host.Build(() =>
	{
		// The helicopter starts exactly on its point n. For example, n = 7 puts it at (700, 50,
		// 500), which is point h.
		newHeliMovement heli = Child(null, "Heli", new Vector3(100 * n, 50, 500)).AddComponent<newHeliMovement>();
		// Adding p to 'a' gives the field names pointa to pointh, spaced 100 m apart along x.
		for (int p = 0; p < 8; p++) Set(heli, "point" + (char)('a' + p), Child(null, "heli", new Vector3(100 * p, 50, 500)));
	});

	/// <summary>A TrooperGenerator every 0.1 s; wave N's prefab is tagged "wN".</summary>
	static void Troopers(int heliPoint)
	{
		Helicopter(heliPoint);
		Host.Build(() =>
		{
			// The generator's yaw of 90 degrees is the yaw the wave-4 troopers are expected to
			// have in the wave test.
			TrooperGenerator generator = Child(null, "Generator", new Vector3(0, 0, -50)).AddComponent<TrooperGenerator>();
			generator.Timestep = 0.1f;
			generator.transform.rotation = Quaternion.Euler(0, 90, 0);
			for (int wave = 1; wave <= 5; wave++)
				Set(generator, "zombieswave" + wave, new[] { Host.Prefab(() => new GameObject("w" + wave) { tag = "w" + wave }) });
		});
	}

	/// <summary>A shootergenerator 20 m north; slot n's path leads to x = 5n - 10, 10 m north.</summary>
	static void Shooters(float timestep) => Host.Build(() =>
	{
		shootergenerator generator = Child(null, "Shooters", new Vector3(0, 0, 20)).AddComponent<shootergenerator>();
		generator.Timestep = timestep;
		// Each slot's path is a single point. Slot 0 leads to (-10, 0, 10) and slot 4 to (10, 0,
		// 10).
		GameObject[][] paths = Enumerable.Range(0, 5).Select(slot => Points(new Vector3(5 * slot - 10, 0, 10))).ToArray();
		generator.shooter = Host.Prefab(() =>
		{
			var shooter = new GameObject("Shooter");
			Gunman<ShooterAI>(shooter, paths);
			return shooter;
		});
	});

	/// <summary>A walker tagged "crowd" on a 10 m square a, b, c, d from its start at d.</summary>
	static Crowd Walker(Vector3 at, Vector3 e)
	{
		Crowd crowd = null;
		Host.Build(() =>
		{
			GameObject walker = Child(null, "Crowd", at);
			walker.tag = "crowd";
			walker.AddComponent<Animator>();
			walker.AddComponent<SphereCollider>().radius = 0.8f;
			Child(walker, "skin", Vector3.zero).AddComponent<SkinnedMeshRenderer>();
			crowd = walker.AddComponent<Crowd>();
			crowd.mats = Enumerable.Range(0, 6).Select(i => new Material("m" + i)).ToArray();
			crowd.blood = Child(walker, "blood", Vector3.zero, false);
			// These are (x, z) offset pairs from the start: a at (10, 0), b at (10, 10), c at (0,
			// 10) and d at (0, 0). The walker therefore starts on d.
			float[] square = { 10, 0, 10, 10, 0, 10, 0, 0 };
			for (int p = 0; p < 4; p++)
				Set(crowd, "point" + (char)('a' + p), Child(null, "point" + (char)('a' + p), at + new Vector3(square[2 * p], 0, square[2 * p + 1])));
			// Point e lies apart from the square. It is where the walker is expected to end up in
			// the trooper test.
			crowd.pointe = Child(null, "pointe", e);
			crowd.iswalking = true;
			crowd.speed = 5;
		});
		return crowd;
	}

	[Fact]
	public void TrooperWavesGrowByOneAfterFiveSecondBreaks()
	{
		OpenMission(1);
		// The helicopter rests on point h, which sets the leg to a, so spawning is allowed. The
		// 0.1 s timestep gives five wave-1 troopers within the first second.
		Troopers(7);
		Host.Run(1);
		Assert.Equal(5, Count("w1"));
		// At 5.8 s in there is still no wave 2. By 21.3 s waves 1 to 4 hold 5, 5, 6 and 7
		// troopers.
		Host.Run(4.8f);
		Assert.Equal(0, Count("w2"));
		Host.Run(15.5f);
		Assert.Equal(new[] { 5, 5, 6, 7 }, new[] { "w1", "w2", "w3", "w4" }.Select(Count));
		Assert.All(GameObject.FindGameObjectsWithTag("w4"), trooper => Assert.Equal(90, trooper.transform.eulerAngles.y, 2));
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(3, false)]
	[InlineData(4, true)]
	[InlineData(5, true)]
	public void TroopersComeOnlyOnTheHelicoptersLegsToFGAndA(int heliPoint, bool spawns)
	{
		OpenMission(1);
		// Point n sets the leg to point n + 1. Points 4 and 5 stand for the legs to f and g, while
		// points 0 and 3 allow no troopers.
		Troopers(heliPoint);
		Host.Run(1);
		Assert.Equal(spawns, Count("w1") > 0);
	}

	[Theory]
	[InlineData(-10, false, 97)]
	[InlineData(10, true, 100)]
	public void LandedTrooperShotFiresAtThePlayerFromItsSide(float x, bool isTrooper, int playerEnergy)
	{
		OpenMission(1);
		// Drop(x) gives the path (x, 20, 15), (x, 10, 15), (x, 0, 15), (x + 10, 0, 15). By 2.2 s
		// the parachute must already be off.
		EnemyAI enemy = Trooper(isTrooper, 10, Drop(x));
		Host.Run(2.2f);
		Assert.False(enemy.para.activeSelf);
		ShootAt("Enemy");
		Camera.main.transform.LookAt(North);
		Host.Run(1.1f);
		// After one body shot the trooper is expected at energy 50 and animator state 3. The
		// player loses 3 energy only in the row with isTrooper false.
		Assert.Equal(50, enemy.energy);
		Assert.Equal(3, EnemState(enemy));
		Assert.Equal(x < 0, Gui.left.activeSelf);
		Assert.Equal(x > 0, Gui.right.activeSelf);
		Assert.Equal(playerEnergy, energymenager.Instance.playerenergy);
	}

	[Fact]
	public void DeadTrooperShotAgainNeitherPaysNorFires()
	{
		OpenMission(1);
		EnemyAI enemy = Trooper(false, 10, Drop(-10));
		Host.Run(2.2f);
		ShootAt("EnemyHead");
		Host.Frame();
		ShootAt("Enemy");
		Camera.main.transform.LookAt(North);
		Host.Run(1.1f);
		// Coins start at 100, so 125 means only the head shot paid. The body shot at the dead
		// trooper neither pays nor makes it fire.
		Assert.Equal(125, ScoreManager.Instance.totalCoins);
		Assert.False(enemy.sparks.activeSelf);
		Assert.Equal(100, energymenager.Instance.playerenergy);
	}

	[Fact]
	public void SlotEightWalksPathEight()
	{
		OpenMission(1);
		EnemyAI enemy = Trooper(false, 10, Drop(0));
		// Both values are set before the next frame, and the expected path is path8.
		ZombiesGenerator.ZombieInstance.enemygeneratedforpoint = 8;
		enemy.path8 = Points(new Vector3(0, 20, 15), new Vector3(5, 0, 15));
		Host.Frame();
		Assert.Equal(enemy.path8, enemy.points);
	}

	[Theory]
	[InlineData("Enemy", 115, true)]
	[InlineData("EnemyHead", 135, false)]
	public void TrooperShotBeforeLandingFallsDead(string part, int coins, bool blood)
	{
		OpenMission(1);
		EnemyAI enemy = Trooper(true, 10, Drop(0));
		// At 1.5 s the trooper is still in the air. A body shot pays 15 and shows blood, a head
		// shot pays 35 without blood, and after 5 s nothing named "Trooper" is left.
		Host.Run(1.5f);
		ShootAt(part);
		Host.Frame();
		Assert.Equal(coins, ScoreManager.Instance.totalCoins);
		Assert.Equal(blood, enemy.blood.activeSelf);
		Assert.Equal(4, EnemState(enemy));
		Host.Run(5);
		Assert.Null(GameObject.Find("Trooper"));
	}

	[Theory]
	[InlineData(30, 1, 1, 100, false)]
	[InlineData(20, 19.9f, 2, 100, true)]
	[InlineData(20, 20.1f, 1, 100, true)]
	[InlineData(12, 6.9f, 3, 100, false)]
	[InlineData(12, 7.1f, 1, 98, true)]
	public void TrooperMakesTheCrowdRunOrKillsIt(float distance, float seconds, int crowdState, int coins, bool atE)
	{
		OpenMission(1);
		// Speed 0 keeps the trooper standing at (-60, 0, 0). The walker starts the given distance
		// east of it, and its point e is at (-10, 0, 0).
		Trooper(false, 0, new Vector3(-60, 0, 0), new Vector3(-60, 0, -100));
		Crowd crowd = Walker(new Vector3(distance - 60, 0, 0), new Vector3(-10, 0, 0));
		// Expected outcomes by row: at 30 m nothing changes. At 20 m the walker reaches e with
		// CrowdState 2 or 1, depending on the time. At 12 m it is in state 3 at 6.9 s, and by 7.1
		// s 2 coins are lost (100 to 98) and it is at e.
		Host.Run(seconds);
		Assert.Equal(crowdState, crowd.GetComponent<Animator>().GetInteger("CrowdState"));
		Assert.Equal(coins, ScoreManager.Instance.totalCoins);
		Assert.Equal(atE, Vector3.Distance(crowd.transform.position, crowd.pointe.transform.position) < 1);
	}

	[Fact]
	public void ShootersFillFreeSlotsWalkAndTakeAFiringPose()
	{
		OpenMission(1);
		Shooters(1);
		// With a 1 s timestep, after 4 s the first shooter stands within 0.25 m of slot 0's point.
		// Slots 0 to 2 are marked taken and slot 3 is free.
		Host.Run(4);
		ShooterAI first = GameObject.Find("Shooter").GetComponent<ShooterAI>();
		Assert.True(Vector3.Distance(new Vector3(-10, 0, 10), first.transform.position) < 0.25f);
		Assert.Contains(EnemState(first), new[] { 6, 7, 8 });
		Assert.True(first.sparksGun.activeSelf);
		Assert.Equal(new[] { true, true, true, false }, shootergenerator.shooterInstance.pointindicator.Take(4));
	}

	[Fact]
	public void ShooterShotInTheBodyFiresBack()
	{
		OpenMission(1);
		Shooters(1);
		Host.Run(3);
		ShootAt("Shooter");
		Host.Run(1.1f);
		ShooterAI shooter = GameObject.Find("Shooter").GetComponent<ShooterAI>();
		// A body shot halves the shooter to 50. s1[5] plays, and the player drops from 100 to 97.
		Assert.Equal(50, shooter.energy);
		Assert.Equal(3, EnemState(shooter));
		Assert.True(SoundManager.Instance.s1[5].isPlaying);
		Assert.Equal(97, energymenager.Instance.playerenergy);
	}

	[Fact]
	public void DeadShooterFreesItsSlot()
	{
		OpenMission(1);
		// A 3 s timestep leaves one shooter in play when it is shot at 3.5 s. A second shot at the
		// dead body costs the player nothing.
		Shooters(3);
		Host.Run(3.5f);
		ShootAt("ShooterHead");
		Host.Frame();
		ShooterAI shooter = GameObject.Find("Shooter").GetComponent<ShooterAI>();
		Assert.Equal(4, EnemState(shooter));
		Assert.True(shooter.blood.activeSelf);
		ShootAt("Shooter");
		Host.Run(1.1f);
		Assert.Equal(100, energymenager.Instance.playerenergy);
		Host.Run(6);
		// Comparing to null uses Unity's equality, so this is true once the object has been
		// destroyed. The counter must then be back to 0 and slot 2 free.
		Assert.True(shooter == null);
		Assert.Equal(0, shootergenerator.shooterInstance.enemygeneratedforpoint);
		Assert.False(shootergenerator.shooterInstance.pointindicator[2]);
	}

	[Theory]
	[InlineData(33, States.GAME)]
	[InlineData(34, States.MISSIONFAILED)]
	public void PlayerFallsOnceWhenHitsTakeItsEnergyToZero(int hits, States state)
	{
		OpenMission(1);
		ScoreManager.Instance.currentKills = 7;
		// At 3 energy a hit, 33 hits leave 1 of the 100, while 34 take 102 and end the mission.
		// The best kills of 7 and the s1[4] sound come only with the fall.
		for (int i = 0; i < hits; i++) energymenager.Instance.hit();
		Host.Frame();
		Assert.Equal(state, State);
		Assert.Equal(hits > 33, SoundManager.Instance.s1[4].isPlaying);
		Assert.Equal(hits > 33 ? 7 : 0, PlayerPrefs.GetInt("bestkills"));
		// Setting GAME again and stepping a frame must not fail the mission a second time.
		GameManager.Instance.mainstate = States.GAME;
		Host.Frame();
		Assert.Equal(States.GAME, State);
	}

	[Fact]
	public void CrowdWalksItsSquareBackToA()
	{
		OpenMission(1);
		Crowd crowd = Walker(new Vector3(30, 0, -20), Vector3.zero);
		string seen = "";
		// The 300 frames note each corner the walker comes within 1.5 m of, skipping repeats in a
		// row. From d the walker must go round a, b, c, d and back to a.
		for (int frame = 0; frame < 300; frame++)
		{
			Host.Frame();
			foreach (char p in "abcd")
				if (Vector3.Distance(GameObject.Find("point" + p).transform.position, crowd.transform.position) < 1.5f && !seen.EndsWith(p)) seen += p;
		}
		Assert.StartsWith("dabcda", seen);
	}

	[Fact]
	public void ShotCrowdBleedsAndFailsTheMissionThreeSecondsLater()
	{
		OpenMission(1);
		Crowd crowd = Walker(new Vector3(0, 0, 15), Vector3.zero);
		Host.Frame();
		ShootAt("Crowd");
		// Blood appears at once. The mission is still in GAME at 2.9 s and in MISSIONFAILED2 by
		// 3.1 s.
		Assert.True(crowd.blood.activeSelf);
		Host.Run(2.9f);
		Assert.Equal(States.GAME, State);
		Host.Run(0.2f);
		Assert.Equal(States.MISSIONFAILED2, State);
	}
}
