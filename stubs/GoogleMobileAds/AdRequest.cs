// Stand-in for Google Mobile Ads' AdRequest (and its Builder): an ad request with no targeting.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		AdRequest () { }

		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest();
			}
		}
	}
}
