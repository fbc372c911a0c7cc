// Stand-in for the Unity Ads service (UnityEngine.Advertisements): every zone is ready; an ad prints its zone and ends as the host or a test has set, Finished at first.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string zone) => true;

		public static void Show(string zone, ShowOptions options = null)
		{
			Console.WriteLine("ad " + zone);
			options?.resultCallback(result);
		}
	}
}
