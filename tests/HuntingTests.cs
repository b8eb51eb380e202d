/*
 * Checks the hunting side of the missions: where a shot's messages land, misses, the zoom slider's
 * bands, the animals' waypoint walks and flight, kill payouts, level completion and unlocks,
 * time-outs and the charging deer. Coins reads the score total, Slide moves the zoom slider and
 * calls its handler, and Way advances frames while spelling out which waypoints an animal enters.
 * Every test opens a mission through GameTest before acting.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntingTests : GameTest
{
	/// <summary>Notes the gun's messages that reach it.</summary>
	class Probe : MonoBehaviour
	{
		/// <summary>
		/// Each message appends its name and a trailing space in the order received, matching the
		/// InlineData strings.
		/// </summary>
		public string heard = "";
		void headshot() => heard += "headshot ";
		void BulletHitHead() => heard += "BulletHitHead ";
		void bodyhit() => heard += "bodyhit ";
		void BulletHit() => heard += "BulletHit ";
		void Explode() => heard += "Explode ";
		void killed() => heard += "killed ";
	}

	static int Coins => ScoreManager.Instance.totalCoins;

	static void Slide(float value)
	{
		zoommanager.Instance.Slider.value = value;
		zoommanager.Instance.onvaluchaged();
	}

	/// <summary>
	/// Runs the seconds and spells the animal's way: each waypoint box (1 unit each side) it
	/// enters, then the whole seconds it stood still there, if a second or more.
	/// </summary>
	static string Way(string animal, float seconds)
	{
		Transform body = GameObject.Find(animal).transform;
		string way = "";
		char at = ' ';
		int still = 0;
		// One frame counts as 1/30 s, so Way(animal, 24) steps 720 frames.
		for (int frame = (int)(seconds * 30); frame > 0; frame--)
		{
			Vector3 was = body.position;
			Host.Frame();
			if (Vector3.Distance(was, body.position) == 0) still++;
			else
			{
				// A pause is written only when movement resumes, rounded to whole seconds. For
				// example, 150 still frames gives 5. A pause still running when the frames end is
				// not written.
				if (still >= 30) way += (int)System.Math.Round(still / 30f);
				still = 0;
			}
			// When the animal is near none of the points, all eleven "<animal> pointa" to
			// "<animal> pointk" are looked up, so the animal needs every one of them. '\0' means
			// no box.
			char now = "abcdefghijk".FirstOrDefault(p =>
			{
				Vector3 point = GameObject.Find(animal + " point" + p).transform.position;
				return System.Math.Abs(point.x - body.position.x) <= 1 && System.Math.Abs(point.z - body.position.z) <= 1;
			});
			// A box's letter is written once per entry. Leaving into open ground and coming back
			// writes it again.
			if (now != at && now != default) way += now;
			at = now;
		}
		return way;
	}

	[Theory]
	[InlineData("Head", "headshot BulletHitHead ")]
	[InlineData("Untagged", "bodyhit BulletHit Explode killed ")]
	public void ShotSendsItsMessagesUpFromTheNearestCollider(string tag, string heard)
	{
		OpenMission(1);
		Probe probe = null;
		Host.Build(() =>
		{
			probe = new GameObject("Probe").AddComponent<Probe>();
			var part = new GameObject("Part") { tag = tag };
			part.transform.parent = probe.transform;
			// The part sits halfway between the camera and DeerHead, so it is the first collider
			// the shot meets. The deer's health must stay at 100.
			part.transform.position = (Camera.main.transform.position + GameObject.Find("DeerHead").transform.position) / 2;
			part.AddComponent<SphereCollider>();
		});
		ShootAt("DeerHead");
		Assert.Equal(heard, probe.heard);
		Assert.Equal(100, GameObject.Find("Deer").GetComponent<DeerAI>().health);
	}

	[Fact]
	public void MissHitsNothing()
	{
		OpenMission(1);
		// The aim point is high above the scene. Only the s1[2] sound plays, nothing containing
		// "Bullet" is printed, and the three targets remain.
		Camera.main.transform.LookAt(new Vector3(0, 100, 10));
		Gui.onShoot();
		Assert.True(SoundManager.Instance.s1[2].isPlaying);
		Assert.DoesNotContain("Bullet", Output.ToString());
		Assert.Equal(3, Targets.Instance.Target);
	}

	[Theory]
	[InlineData(1f, 0f, 10, true)]
	[InlineData(1f, 0.24f, 60, false)]
	[InlineData(0.1f, 0.25f, 40, true)]
	[InlineData(0.1f, 0.49f, 40, true)]
	[InlineData(0.1f, 0.5f, 20, true)]
	[InlineData(0.1f, 0.74f, 20, true)]
	[InlineData(0.1f, 0.75f, 10, true)]
	[InlineData(0.1f, 1f, 10, true)]
	public void ZoomSliderBandSetsFieldOfViewAndScope(float from, float to, float fieldOfView, bool scope)
	{
		OpenMission(1);
		// Expected bands: below 0.25 gives 60 without the scope, 0.25 to 0.49 gives 40, 0.5 to
		// 0.74 gives 20, and 0.75 or more gives 10. Sliding to exactly 0 from 1 keeps 10 and the
		// scope.
		Slide(from);
		Slide(to);
		Assert.Equal(fieldOfView, Camera.main.fieldOfView);
		Assert.Equal(scope, Gui.Zooming.activeSelf);
	}

	[Theory]
	[InlineData("Deer", "a5bc5da5bc5da")]
	[InlineData("Rabbit", "a5b5c5da5b")] // the rabbit pauses at b too
	public void AnimalWalksTheSquareWithFiveSecondPauses(string animal, string way)
	{
		OpenMission(1);
		// The deer pauses 5 s at a and c. The rabbit pauses at a, b and c.
		Assert.Equal(way, Way(animal, 24));
	}

	[Fact]
	public void BodyHitOnAnotherTagLeavesTheDeerBe()
	{
		OpenMission(1);
		DeerAI deer = GameObject.Find("Deer").GetComponent<DeerAI>();
		// With another tag, a body shot leaves health at 100 and the deer not running.
		deer.tag = "Untagged";
		ShootAt("Deer");
		Assert.Equal(100, deer.health);
		Assert.False(deer.isRunning);
	}

	[Fact]
	public void BodyHitDeerFleesRoundEToJ()
	{
		OpenMission(1);
		ShootAt("Deer");
		// Within 2.2 s the deer runs e through j and back to e. The shot pays nothing and takes no
		// target.
		Assert.EndsWith("efghije", Way("Deer", 2.2f));
		Assert.Equal(100, Coins);
		Assert.Equal(3, Targets.Instance.Target);
	}

	[Theory]
	[InlineData("Deer", 2, 125)]
	[InlineData("DeerHead", 1, 150)]
	[InlineData("Rabbit", 2, 350)]
	[InlineData("RabbitHead", 1, 600)]
	public void KillPaysCoinsTakesATargetAndGoesFiveSecondsLater(string part, int shots, int coins)
	{
		OpenMission(1);
		// A body kill takes 2 shots and a head kill 1. From 100 coins, deer pay 125 or 150 and
		// rabbits 350 or 600, and the target count drops to 2.
		for (int shot = 0; shot < shots; shot++) ShootAt(part);
		Assert.Equal(coins, Coins);
		Assert.Equal("2", Gui.Targettxt.text);
		Assert.NotNull(GameObject.Find("blood"));
		ShootAt(part); // a dying animal counts once
		Assert.Equal(2, Targets.Instance.Target);
		string animal = part.Replace("Head", "");
		// The body is still there at 4.9 s and gone by 5.1 s.
		Host.Run(4.9f);
		Assert.NotNull(GameObject.Find(animal));
		Host.Run(0.2f);
		Assert.Null(GameObject.Find(animal));
	}

	static readonly string[] Heads = { "DeerHead", "AttackDeerHead", "RabbitHead" };

	/// <summary>
	/// Twenty cases: levels 1 to 10, each ending on the deer or on the rabbit.
	/// </summary>
	public static IEnumerable<object[]> Levels =>
		Enumerable.Range(1, 10).SelectMany(level => new[] { new object[] { level, "DeerHead" }, new object[] { level, "RabbitHead" } });

	[Theory]
	[MemberData(nameof(Levels))]
	public void LastKillCompletesTheLevelAndUnlocksTheNext(int level, string last)
	{
		OpenMission(level);
		// false sorts before true, so the chosen head is shot last.
		foreach (string head in Heads.OrderBy(head => head == last)) ShootAt(head);
		Host.Run(2.9f);
		Assert.Equal(GameManager.MainStates.GAME, State);
		Host.Run(0.2f);
		Assert.Equal(GameManager.MainStates.MISSIONCOMPLETE, State);
		Assert.Equal("700", Gui.MissionCompleteCoins.text);
		// Mission N is scene N + 1; scene 11 is past the last lock and stores nothing.
		Assert.Equal(level < 10 ? level + 1 : 0, PlayerPrefs.GetInt("LockLevel", 0));
		// Only the lock for the next level is expected hidden. After level 10 every lock from 2 to
		// 10 stays shown.
		for (int n = 2; n <= 10; n++)
			Assert.Equal(n != level + 1, ((GameObject)typeof(GUIManager).GetField("unLock" + n).GetValue(Gui)).activeSelf);
	}

	[Theory]
	[InlineData("DeerHead")]
	[InlineData("RabbitHead")]
	public void ReplayedEarlierLevelKeepsTheLaterUnlocks(string last)
	{
		// A stored unlock of 5 must survive finishing level 1.
		PlayerPrefs.SetInt("LockLevel", 5);
		OpenMission(1);
		foreach (string head in Heads.OrderBy(head => head == last)) ShootAt(head);
		Host.Run(3.1f);
		Assert.Equal(GameManager.MainStates.MISSIONCOMPLETE, State);
		Assert.Equal(5, PlayerPrefs.GetInt("LockLevel"));
	}

	[Theory]
	[InlineData("Deer")]
	[InlineData("Rabbit")]
	public void TimeOutMakesTheLastAnimalFleeAndFailsTheMissionThreeSecondsLater(string animal)
	{
		OpenMission(1);
		foreach (string head in Heads.Where(head => head != animal + "Head")) ShootAt(head);
		Animator state = GameObject.Find(animal).GetComponent<Animator>();
		Host.Run(50);
		Assert.Equal("49", Gui.gameTimerTxt.text);
		// State 2 is running.
		for (int frame = 0; frame < 9000 && state.GetInteger(animal + "State") != 2; frame++) Host.Frame();
		Assert.Equal("0", Gui.gameTimerTxt.text);
		Host.Run(2.9f);
		Assert.Equal(GameManager.MainStates.GAME, State);
		Host.Run(0.2f);
		Assert.Equal(GameManager.MainStates.MISSIONFAILED, State);
		// The time-out fails the mission 3 s later, with what set to 1.
		Assert.Equal(1, Gui.what);
	}

	[Fact]
	public void ShotAttackDeerChargesThePlayerAndFailsTheMission()
	{
		OpenMission(1);
		ShootAt("AttackDeer"); // it reaches the GetAttack trigger 0.6 s later
		Host.Run(3.5f);
		Assert.True(Vector3.Distance(GameObject.Find("AttackDeer").transform.position, GameObject.Find("AttackDeer pointk").transform.position) < 1.5f);
		// Within 3.5 s the deer nears point k, the player is tipped to (0, 220, 75) and the blood
		// overlay shows. The failure follows by 3.7 s.
		Assert.Equal("(0.0, 220.0, 75.0)", GameObject.Find("Player 1").transform.localEulerAngles.ToString());
		Assert.True(Gui.bloody.activeSelf);
		Assert.Equal(GameManager.MainStates.GAME, State);
		Host.Run(0.2f);
		Assert.Equal(GameManager.MainStates.MISSIONFAILED2, State);
	}

	[Fact]
	public void RabbitIdlesInEitherPoseAtRandom()
	{
		OpenMission(1);
		Animator rabbit = GameObject.Find("Rabbit").GetComponent<Animator>();
		var poses = new SortedSet<int>();
		// The 1800 frames cover 60 s, and exactly poses 0, 1 and 4 must appear.
		for (int frame = 0; frame < 1800; frame++)
		{
			Host.Frame();
			poses.Add(rabbit.GetInteger("RabbitState"));
		}
		Assert.Equal(new[] { 0, 1, 4 }, poses);
	}
}
