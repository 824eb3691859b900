// Stand-ins for the game's social and ad plug-ins: Facebook sign-in and sharing, Google Analytics,
// AdMob banners and the Twitter bridge. No network is reached: each call prints one line saying
// what it did, and state lives in memory for the run.
using System;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }

		public static void Init(InitDelegate onInitComplete)
		{
			IsInitialized = true;
			Console.WriteLine("Facebook: initialised");
			onInitComplete();
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			Console.WriteLine("Facebook: logged in");
			callback(new FBResult());
		}

		public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string actionName = "", string actionLink = "")
		{
			Console.WriteLine("Facebook: posted \"" + linkName + ": " + linkDescription + "\" " + link);
		}
	}
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession()
	{
		Console.WriteLine("Analytics: session started");
	}

	public void DispatchHits()
	{
		Console.WriteLine("Analytics: hits dispatched");
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Console.WriteLine("Analytics: event " + eventCategory + "/" + eventAction + " \"" + eventLabel + "\"");
	}
}

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public enum BannerAdType
	{
		Banner
	}

	public enum AdLayout
	{
		TOP_CENTER,
		Bottom
	}

	public static AdmobAd Instance() => instance;

	public void LoadBannerAd(BannerAdType type, AdLayout layout, bool hide)
	{
		Console.WriteLine("AdMob: " + type + " ad loaded at " + layout);
	}
}

public static class TwitterBridge
{
	public static bool isTweeterAvailable() => true;

	public static void showTwitterFeed(string message)
	{
		Console.WriteLine("Twitter: tweeted \"" + message + "\"");
	}
}
