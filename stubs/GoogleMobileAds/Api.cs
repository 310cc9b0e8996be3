// Stand-in for the Google Mobile Ads SDK, which can't be had here: no network and no ads shown.
// Loading an ad makes it loaded at once, and each ad remembers what was asked of it for the host
// to read.
namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		// The game's reference to its banner is private, so the last one made is kept here.
		public static BannerView last;
		public readonly AdSize size;
		public readonly AdPosition position;
		public bool loaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition adPosition) {
			size = adSize;
			position = adPosition;
			last = this;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
		}

		public void Destroy() {
			loaded = false;
		}
	}

	public class InterstitialAd {
		// Shows by every interstitial of the run.
		public static int shows;
		bool loaded;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			shows++;
		}

		public void Destroy() {
			loaded = false;
		}
	}
}
