// Stand-in for Google Mobile Ads' AdFailedToLoadEventArgs: never raised here (the stand-in's ads always load).
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
	}
}
