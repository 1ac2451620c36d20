using GoogleMobileAds.Api;

/// <summary>
/// One interstitial ad: DownloadAd loads it ahead, and TryToShowAdCancel shows it only if it has
/// finished loading.
/// </summary>
public static class Ads {
	private const string AdUnitId = "interstitial";
	private static InterstitialAd interstitial;

	public static void DownloadAd(){
		interstitial = new InterstitialAd( AdUnitId );
		interstitial.LoadAd( new AdRequest.Builder().Build() );
	}

	public static void TryToShowAdCancel(){
		if( interstitial != null && interstitial.IsLoaded() )
			interstitial.Show();
	}
}
