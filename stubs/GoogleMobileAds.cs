// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): an ad service that can't be had
// here. Each call prints what it was asked to do; no ad is shown and none is ever closed.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		private readonly string adUnitId;
		private readonly AdSize adSize;
		private readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("Ads: load banner " + adUnitId + " " + adSize + " " + position); }
	}

	public class InterstitialAd
	{
		private readonly string adUnitId;

#pragma warning disable CS0067 // nothing closes an ad here
		public event EventHandler<EventArgs> AdClosed;
#pragma warning restore CS0067

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Console.WriteLine("Ads: load interstitial " + adUnitId); }

		public void Destroy() { Console.WriteLine("Ads: destroy interstitial " + adUnitId); }
	}
}
