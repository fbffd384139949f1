// Stand-in for Google Mobile Ads' AdSize: the banner size asked for.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

		readonly string mName;

		AdSize (string name)
		{
			mName = name;
		}

		public override string ToString ()
		{
			return mName;
		}
	}
}
