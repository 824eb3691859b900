// Stand-ins for Unity's ads service (UnityEngine.Advertisements) and the Game Center namespace
// (UnityEngine.SocialPlatforms.GameCenter). No ad network is reached: an ad is ready once the
// service is initialised, and showing one prints a line and reports it finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported => true;
		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Console.WriteLine("Ads: initialised for " + appId);
		}

		public static bool isReady(string zoneId) => initialized;

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("Ads: an ad was shown");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>Named by the scripts' using lines only; nothing of it is called.</summary>
	public class GameCenterPlatform
	{
	}
}
