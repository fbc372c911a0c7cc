// Stand-ins for UnityEngine.UI's Text, UnityEngine.SceneManagement, the Unity Ads service and the Standard Assets' joystick input.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string zone) => true;
		/// <summary>
		/// Calls back at once with the host-set result, where Unity Ads calls back only after the
		/// ad closes.
		/// </summary>
		public static void Show(string zone, ShowOptions options = null)
		{
			Console.WriteLine("ad " + zone);
			options?.resultCallback(result);
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager {
		public static Dictionary<string, float> axes = new();

		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}
}
