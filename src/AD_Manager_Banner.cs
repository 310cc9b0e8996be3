using UnityEngine;

using GoogleMobileAds.Api;

public class AD_Manager_Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RequestBanner ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Loads a standard-size banner anchored to the bottom of the screen.
	/// </summary>
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}


}
