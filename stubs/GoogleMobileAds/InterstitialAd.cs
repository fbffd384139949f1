// Stand-in for Google Mobile Ads' InterstitialAd: loads on the next frame when asked; shown, it closes the next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		/// <summary>How many interstitial loads were asked for (for a run or test to show).</summary>
		public static int Requests;

		/// <summary>How many interstitials were shown (for a run or test to show).</summary>
		public static int Shown;

		readonly string mAdUnitId;

		bool mLoaded;

		bool mDestroyed;

		public event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>Never raised: loads always succeed (the game asks again from its handler).</summary>
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId)
		{
			mAdUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			Requests++;
			Debug.Log("[ads] interstitial requested: " + mAdUnitId);
			global::Stubs.DeferredCalls.Post(() =>
			{
				if (mDestroyed) return;
				mLoaded = true;
				Debug.Log("[ads] interstitial loaded: " + mAdUnitId);
				if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded ()
		{
			return mLoaded;
		}

		/// <summary>Shows a loaded ad once (an interstitial is used up by showing); it is closed on the next frame.</summary>
		public void Show ()
		{
			if (!mLoaded || mDestroyed) return;
			mLoaded = false;
			Shown++;
			Debug.Log("[ads] interstitial shown: " + mAdUnitId);
			// Closes by itself here; the plugin's ad stays up until the player closes it.
			global::Stubs.DeferredCalls.Post(() =>
			{
				Debug.Log("[ads] interstitial closed: " + mAdUnitId);
				if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
			});
		}

		public void Destroy ()
		{
			mDestroyed = true;
			mLoaded = false;
		}
	}
}
