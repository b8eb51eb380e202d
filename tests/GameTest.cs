using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine with the example's build list.</summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Output = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Scenes.Register();
		Console.SetOut(Output);
	}

	public void Dispose() => Console.SetOut(console);

	protected static GUIManager Gui => GUIManager.Instance;

	protected static GameManager.MainStates State => GameManager.Instance.mainstate;

	/// <summary>As the player: the splash, then the menu.</summary>
	protected static void OpenMenu()
	{
		Host.Load(0);
		Host.Run(3.2f);
	}

	/// <summary>As the player: the menu, then the mission's button.</summary>
	protected static void OpenMission(int level)
	{
		OpenMenu();
		typeof(LevelManager).GetMethod("Level" + level).Invoke(LevelManager.Instance, null);
		Host.Run(0.2f);
	}

	/// <summary>The player looks at the named object and fires.</summary>
	protected static void ShootAt(string name)
	{
		Camera.main.transform.LookAt(GameObject.Find(name).transform.position);
		Gui.onShoot();
	}
}
