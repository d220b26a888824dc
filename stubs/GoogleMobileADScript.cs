// Stand-in for the ad script and the ad service behind it: a banner that is requested, shown and hidden.
// No ad is fetched or drawn.
using UnityEngine;

public class GoogleMobileADScript : MonoBehaviour {
	public class BannerView {
		// A requested banner shows until it is hidden.
		public bool shown = true;
		public void Show () { shown = true; }
		public void Hide () { shown = false; }
	}

	BannerView banner;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	public void RequestBanner () { banner = new BannerView(); }
	public BannerView GetBanner () { return banner; }
}
