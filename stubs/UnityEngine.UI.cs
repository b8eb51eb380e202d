// Stand-in for Unity's UI components that the scripts use (UnityEngine.UI); nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	/// <summary>Only its value; the host fires the change that a scene would wire to it.</summary>
	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
