// Stand-in for the AdMob ad network's API (GoogleMobileAds.Api): banner views and interstitials.
// There is no network here: a load completes at once with a blank ad, and what appears on screen
// or leaves it is printed as one line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
		public static readonly AdSize MediumRectangle = new AdSize();

		private AdSize()
		{
		}
	}

	public class AdRequest
	{
		private AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	// A banner is on screen while it holds a loaded ad and is not hidden. It starts hidden: the
	// game hides every banner right after its load request and shows it later with Show.
	public class BannerView
	{
		private string mAdUnitId;
		private AdSize mSize;
		private AdPosition mPosition;
		private bool mLoaded;
		private bool mVisible;
		private bool mDestroyed;

		public BannerView(string _adUnitId, AdSize _size, AdPosition _position)
		{
			mAdUnitId = _adUnitId;
			mSize = _size;
			mPosition = _position;
		}

		public void LoadAd(AdRequest _request)
		{
			bool before = IsOnScreen();
			mLoaded = !mDestroyed;
			Report(before);
		}

		public void Show()
		{
			bool before = IsOnScreen();
			mVisible = true;
			Report(before);
		}

		public void Hide()
		{
			bool before = IsOnScreen();
			mVisible = false;
			Report(before);
		}

		public void Destroy()
		{
			bool before = IsOnScreen();
			mDestroyed = true;
			mLoaded = false;
			Report(before);
		}

		private bool IsOnScreen()
		{
			return mLoaded && mVisible && !mDestroyed;
		}

		private void Report(bool _before)
		{
			bool now = IsOnScreen();
			if (now != _before)
			{
				EngineHost.Print("[AdMob] " + (mSize == AdSize.Banner ? "banner" : "rectangle") + " " + mPosition + " " + (now ? "shown" : "hidden") + " (" + mAdUnitId + ")");
			}
		}
	}

	// An interstitial shows its loaded ad once; after that it must be loaded again.
	public class InterstitialAd
	{
		private string mAdUnitId;
		private bool mLoaded;
		private bool mDestroyed;

		public InterstitialAd(string _adUnitId)
		{
			mAdUnitId = _adUnitId;
		}

		public void LoadAd(AdRequest _request)
		{
			mLoaded = !mDestroyed;
		}

		public bool IsLoaded()
		{
			return mLoaded;
		}

		public void Show()
		{
			if (!mLoaded)
			{
				return;
			}
			mLoaded = false;
			EngineHost.Print("[AdMob] interstitial shown (" + mAdUnitId + ")");
		}

		public void Destroy()
		{
			mDestroyed = true;
			mLoaded = false;
		}
	}
}
