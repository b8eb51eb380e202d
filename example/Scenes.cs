// The build list, made in code as scenes are not written: blank placeholders where the game's
// scenes hold art. The tests reuse these builders.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The canvas prefab that InstantiateCanvas copies.</summary>
	public static GameObject Canvas;

	/// <summary>0 "Splash", 1 "main menui", 2 to 11 "Mission1" to "Mission10".</summary>
	public static void Register()
	{
		// Built once in Register; each scene's Starter points its InstantiateCanvas at this one
		// prefab.
		Canvas = Host.Prefab(BuildCanvas);
		// Scene indices follow the order of the AddScene calls, so Splash is 0 and main menui is
		// 1.
		Host.AddScene("Splash", () => Starter());
		Host.AddScene("main menui", () => Starter().AddComponent<loadingoff>());
		for (int level = 1; level <= 10; level++)
		{
			// Copies the loop variable because a C# for loop shares one variable across
			// iterations; without the copy, every lambda would see 11.
			int number = level;
			Host.AddScene("Mission" + number, () => Mission(number));
		}
	}

	static GameObject Starter()
	{
		var starter = new GameObject("Scene");
		starter.AddComponent<InstantiateCanvas>().canvas = Canvas;
		return starter;
	}

	static GameObject BuildCanvas()
	{
		var canvas = new GameObject("Canvas");
		canvas.AddComponent<DontDestroyOnLoadCanvas>();
		canvas.AddComponent<GameManager>();
		GUIManager gui = canvas.AddComponent<GUIManager>();
		canvas.AddComponent<LevelManager>();
		canvas.AddComponent<ScoreManager>();
		SoundManager sound = canvas.AddComponent<SoundManager>();
		// Fourteen effect sources cover the s1 indices 0 to 13, including 12 and 13 used by
		// ZombiesAI; m1 gets two sources.
		sound.s1 = Enumerable.Range(0, 14).Select(_ => canvas.AddComponent<AudioSource>()).ToArray();
		sound.m1 = Enumerable.Range(0, 2).Select(_ => canvas.AddComponent<AudioSource>()).ToArray();
		canvas.AddComponent<AdsManager>();
		canvas.AddComponent<zoommanager>().Slider = Child(canvas, "Slider", Vector3.zero).AddComponent<Scrollbar>();
		// Gives each public GameObject or Text field of GUIManager a child named after the field;
		// fields of other types stay unset. Only parts whose names start with unLock or buy begin
		// active, so every other part starts hidden.
		foreach (FieldInfo field in typeof(GUIManager).GetFields())
		{
			if (field.FieldType != typeof(GameObject) && field.FieldType != typeof(Text)) continue;
			GameObject part = Child(canvas, field.Name, Vector3.zero);
			field.SetValue(gui, field.FieldType == typeof(Text) ? part.AddComponent<Text>() : part);
			part.SetActive(field.Name.StartsWith("unLock") || field.Name.StartsWith("buy"));
		}
		return canvas;
	}

	/// <summary>The player "Player 1" with the gun and the main camera at eye height, looking north.</summary>
	public static GameObject Player()
	{
		// EnemyAI's Start finds the player by this tag.
		var player = new GameObject("Player 1") { tag = "Player" };
		player.AddComponent<GunHanddle>();
		GameObject eye = Child(player, "Main Camera", new Vector3(0, 1.5f, 0));
		// The MainCamera tag is what lets Camera.main, which GunHanddle shoots and zooms with,
		// find this camera.
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		return player;
	}

	static void Mission(int level)
	{
		Starter().AddComponent<loadingoff>();
		Player();
		var rules = new GameObject("Level");
		rules.AddComponent<Targets>().Target = 3;
		rules.AddComponent<LevelNo>().Level = level;
		rules.AddComponent<energymenager>();
		var getAttack = new GameObject("GetAttack") { tag = "GetAttack" };
		SphereCollider reach = getAttack.AddComponent<SphereCollider>();
		reach.isTrigger = true;
		reach.radius = 3;
		Animal<DeerAI>("Deer", "WildDeer", "DeerHead", -20, new Vector3(-20, 0, 120));
		// AttackDeer starts at z 34 like the others, but its pointk lies at (0, 0, 2), beside the
		// player.
		Animal<DeerAI>("AttackDeer", "WildDeerAttack", "AttackDeerHead", 0, new Vector3(0, 0, 2));
		Animal<RabbitAI>("Rabbit", "Untagged", "RabbitHead", 20, new Vector3(20, 0, 120));
	}

	/// <summary>An animal walking a square a to d north of the player, with e to j to flee along.</summary>
	static void Animal<T>(string name, string tag, string head, float x, Vector3 k) where T : MonoBehaviour, new()
	{
		var animal = new GameObject(name) { tag = tag };
		animal.transform.position = new Vector3(x, 0, 34);
		animal.AddComponent<Animator>();
		animal.AddComponent<SphereCollider>().radius = 0.8f;
		// Placed in world space at height 1.3. Its Head tag makes GunHanddle's Shoot send headshot
		// instead of bodyhit.
		GameObject headShot = Child(animal, head, new Vector3(x, 1.3f, 34));
		headShot.tag = "Head";
		headShot.AddComponent<SphereCollider>().radius = 0.4f;
		GameObject blood = Child(animal, "blood", animal.transform.position);
		blood.SetActive(false);
		T ai = animal.AddComponent<T>();
		Set(ai, "blood", blood);
		Set(ai, "iswalking", true);
		Set(ai, "speed", 45f);
		// Each x is an offset from the animal's x, and each z is absolute. With x at -20, pointa
		// is at (-28, 0, 40). The first four points form a 16-unit square.
		float[,] route = { { -8, 40 }, { 8, 40 }, { 8, 56 }, { -8, 56 }, { -10, 70 }, { 10, 80 }, { 10, 100 }, { -10, 100 }, { -15, 90 }, { -15, 75 } };
		for (int p = 0; p < 10; p++)
			Set(ai, "point" + (char)('a' + p), Child(null, name + " point" + (char)('a' + p), new Vector3(x + route[p, 0], 0, route[p, 1])));
		Set(ai, "pointk", Child(null, name + " pointk", k));
	}

	/// <summary>
	/// GetField finds only public fields; a name the script lacks gives null and then a
	/// NullReferenceException.
	/// </summary>
	public static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

	public static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		var child = new GameObject(name);
		// The position is set after parenting, so it is a world position.
		if (parent != null) child.transform.parent = parent.transform;
		child.transform.position = position;
		return child;
	}
}
