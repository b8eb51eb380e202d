// The start: loads scene 0 as the player would, then runs typed commands, one a line, until the
// input ends or the game quits. Commands: wait S, click M, key K, aim NAME, zoom V, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Host.Reset();
Scenes.Register();
Host.Load(0);
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	Console.WriteLine("> " + line.Trim());
	string argument = words.Length > 1 ? words[1] : "";
	try
	{
		switch (words[0])
		{
			case "wait": Host.Run(float.Parse(argument, CultureInfo.InvariantCulture)); break;
			case "click": Click(argument); break;
			case "key": Host.Press(Enum.Parse<KeyCode>(argument)); Host.Frame(); break;
			case "aim": Camera.main.transform.LookAt(GameObject.Find(argument).transform.position); break;
			case "zoom":
				zoommanager.Instance.Slider.value = float.Parse(argument, CultureInfo.InvariantCulture);
				zoommanager.Instance.onvaluchaged();
				break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}
	catch (Exception e) when (e is NullReferenceException || e is FormatException || e is ArgumentException)
	{
		Console.WriteLine("cannot " + line.Trim() + ": " + e.Message);
	}
}

// A button: the first active script among the canvas's that has the public method.
static void Click(string method)
{
	MonoBehaviour[] scripts = { GUIManager.Instance, LevelManager.Instance, zoommanager.Instance };
	MonoBehaviour target = scripts.FirstOrDefault(s => s && s.gameObject.activeInHierarchy && s.GetType().GetMethod(method, Type.EmptyTypes) != null);
	if (target == null) Console.WriteLine("no button calls " + method);
	else target.GetType().GetMethod(method, Type.EmptyTypes).Invoke(target, null);
}

static void Show()
{
	GUIManager gui = GUIManager.Instance;
	FieldInfo[] fields = typeof(GUIManager).GetFields();
	Console.WriteLine("state " + GameManager.Instance.mainstate + ", coins " + ScoreManager.Instance.totalCoins);
	Console.WriteLine("shown: " + string.Join(" ", fields.Where(f => f.GetValue(gui) is GameObject g && g.activeSelf).Select(f => f.Name)));
	Console.WriteLine("texts: " + string.Join(", ", fields.Where(f => f.GetValue(gui) is Text).Select(f => f.Name + "=" + ((Text)f.GetValue(gui)).text)));
}
