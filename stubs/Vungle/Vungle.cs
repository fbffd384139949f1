// Stand-in for the Vungle video-ads plugin: an ad is available once initialised; playing one is logged and counted.
using UnityEngine;

public static class Vungle
{
	public static bool Initialized;

	public static string AndroidAppId;

	/// <summary>How many video ads were played (for a run or test to show).</summary>
	public static int Played;

	public static void init (string androidAppId, string iosAppId, string winAppId)
	{
		Initialized = true;
		AndroidAppId = androidAppId;
		Debug.Log("[video] initialized: " + androidAppId);
	}

	public static bool isAdvertAvailable ()
	{
		return Initialized;
	}

	public static void playAd (bool incentivized, string user, int orientation)
	{
		Played++;
		Debug.Log("[video] ad played (incentivized " + incentivized + ", orientation " + orientation + ")");
	}
}
