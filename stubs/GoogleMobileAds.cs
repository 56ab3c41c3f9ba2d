// Stand-in for the Google Mobile Ads plugin: the two types that AdClientInterfaces.cs names. Nothing calls them; no ads are served.
namespace GoogleMobileAds.Api {
	public class AdSize {
	}
	
	public class AdRequest {
	}
}
