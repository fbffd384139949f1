// Not outside code: the stand-ins' own helper. Runs an SDK's answer on the next frame, as the real SDKs answer later.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Stubs
{
	public class DeferredCalls : MonoBehaviour
	{
		static DeferredCalls sInstance;

		readonly List<KeyValuePair<int, Action>> mQueue = new List<KeyValuePair<int, Action>>();

		/// <summary>Queues call to run in the next frame's Update (after the caller has returned).</summary>
		public static void Post (Action call)
		{
			// A new one after a destroy or an Engine.Reset (which leaves the old one out of the world).
			if (sInstance == null || !sInstance.isActiveAndEnabled)
			{
				GameObject go = new GameObject("DeferredCalls (stand-ins)");
				UnityEngine.Object.DontDestroyOnLoad(go);
				sInstance = go.AddComponent<DeferredCalls>();
			}
			sInstance.mQueue.Add(new KeyValuePair<int, Action>(Time.frameCount, call));
		}

		void Update ()
		{
			int frame = Time.frameCount;
			List<KeyValuePair<int, Action>> due = mQueue.FindAll(c => c.Key < frame);
			mQueue.RemoveAll(c => c.Key < frame);
			foreach (KeyValuePair<int, Action> call in due)
			{
				try { call.Value(); }
				catch (Exception e) { Debug.LogError(e.ToString()); }
			}
		}
	}
}
