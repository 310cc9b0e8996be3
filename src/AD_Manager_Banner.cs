using UnityEngine;

using GoogleMobileAds.Api;

public class AD_Manager_Banner : MonoBehaviour {

	BannerView bannerView;

	// Use this for initialization
	void Start () {
		RequestBanner ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// Each scene load makes a new banner, so the old one is taken off the screen.
	void OnDestroy () {
		bannerView.Destroy ();
	}

	/// <summary>
	/// Loads a standard-size banner anchored to the bottom of the screen.
	/// </summary>
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}


}
