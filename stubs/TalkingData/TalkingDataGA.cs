// Stand-in for TalkingData's TalkingDataGA (game analytics): logs what it is told and keeps the last values.
using UnityEngine;

public static class TalkingDataGA
{
	public const string DeviceId = "stand-in-device";

	public static string AppId;

	public static string ChannelId;

	/// <summary>True between OnStart and OnEnd.</summary>
	public static bool Started;

	public static void OnStart (string appId, string channelId)
	{
		AppId = appId;
		ChannelId = channelId;
		Started = true;
		Debug.Log("[analytics] started: " + appId + ", " + channelId);
	}

	public static string GetDeviceId ()
	{
		return DeviceId;
	}

	public static void OnEnd ()
	{
		Started = false;
		Debug.Log("[analytics] ended");
	}
}
