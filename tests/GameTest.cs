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
}
