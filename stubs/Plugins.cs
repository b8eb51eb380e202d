// Stand-ins for the plug-ins the scripts call and that no registry serves: the ad network
// (UnityEngine.Advertisements), the share plug-in (SocialNetworks) and SmartLocalization, whose
// namespace GUIManager opens but whose members nothing calls. They print what they would do.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() => Console.WriteLine("Advertisement: an ad is shown");
	}
}

namespace SmartLocalization
{
}

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) => Console.WriteLine("Share: " + title + " " + url);
}
