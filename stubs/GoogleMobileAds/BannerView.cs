// Stand-in for Google Mobile Ads' BannerView: logs what is asked; a requested banner loads on the next frame and shows.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		/// <summary>How many banner loads were asked for (for a run or test to show).</summary>
		public static int Requests;

		readonly string mAdUnitId;

		bool mDestroyed;

		/// <summary>Never raised: loads always succeed (the game asks again from its handler).</summary>
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			mAdUnitId = adUnitId;
			Debug.Log("[ads] banner created: " + adUnitId + ", " + adSize + ", " + position);
		}

		public void LoadAd (AdRequest request)
		{
			Requests++;
			Debug.Log("[ads] banner requested: " + mAdUnitId);
			global::Stubs.DeferredCalls.Post(() =>
			{
				if (!mDestroyed) Debug.Log("[ads] banner loaded and shown: " + mAdUnitId);
			});
		}

		public void Destroy ()
		{
			mDestroyed = true;
			Debug.Log("[ads] banner destroyed: " + mAdUnitId);
		}
	}
}
