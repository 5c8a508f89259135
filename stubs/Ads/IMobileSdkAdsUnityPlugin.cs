// Stand-in for the i-mobile ad network's plugin: spots are registered and started, then shown as
// full-screen ads or as inline banners that get a view id and sit at the top or bottom. There is no
// network here: every started spot has a blank ad ready, and what appears on screen or leaves it is
// printed as one line.
using System.Collections.Generic;
using UnityEngine;

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType
	{
		Inline
	}

	public enum AdAlignPosition
	{
		Center
	}

	public enum AdValignPosition
	{
		Top,
		Bottom
	}

	private class Spot
	{
		public string mKind;
		public bool mStarted;
	}

	private class InlineView
	{
		public string mSpotId;
		public AdValignPosition mValign;
		public bool mVisible;
	}

	private static Dictionary<string, Spot> mSpots = new Dictionary<string, Spot>();
	private static Dictionary<int, InlineView> mViews = new Dictionary<int, InlineView>();
	private static int mLastViewId;

	public static void register(string _publisherId, string _mediaId, string _spotId)
	{
		Register(_spotId, "interstitial");
	}

	public static void registerInline(string _publisherId, string _mediaId, string _spotId)
	{
		Register(_spotId, "banner");
	}

	public static void registerFullScreen(string _publisherId, string _mediaId, string _spotId)
	{
		Register(_spotId, "text pop-up");
	}

	public static void start(string _spotId)
	{
		Spot spot;
		if (mSpots.TryGetValue(_spotId ?? string.Empty, out spot))
		{
			spot.mStarted = true;
		}
	}

	// The game object name that would receive the plugin's callbacks; nothing calls back here.
	public static void addObserver(string _gameObjectName)
	{
	}

	// A full-screen ad of a registered and started spot.
	public static void show(string _spotId)
	{
		Spot spot = GetStarted(_spotId);
		if (spot != null)
		{
			EngineHost.Print("[i-mobile] " + spot.mKind + " shown (" + _spotId + ")");
		}
	}

	// An inline ad of a registered and started spot; returns its view id, or -1 when the spot
	// cannot be shown.
	public static int show(string _spotId, AdType _type, AdAlignPosition _align, AdValignPosition _valign, bool _visible)
	{
		if (GetStarted(_spotId) == null)
		{
			return -1;
		}
		mLastViewId++;
		InlineView view = new InlineView();
		view.mSpotId = _spotId;
		view.mValign = _valign;
		mViews[mLastViewId] = view;
		setVisibility(mLastViewId, _visible);
		return mLastViewId;
	}

	public static void setVisibility(int _viewId, bool _visible)
	{
		InlineView view;
		if (!mViews.TryGetValue(_viewId, out view) || view.mVisible == _visible)
		{
			return;
		}
		view.mVisible = _visible;
		EngineHost.Print("[i-mobile] banner " + view.mValign + " " + (_visible ? "shown" : "hidden") + " (" + view.mSpotId + ")");
	}

	private static void Register(string _spotId, string _kind)
	{
		Spot spot = new Spot();
		spot.mKind = _kind;
		mSpots[_spotId ?? string.Empty] = spot;
	}

	private static Spot GetStarted(string _spotId)
	{
		Spot spot;
		if (mSpots.TryGetValue(_spotId ?? string.Empty, out spot) && spot.mStarted)
		{
			return spot;
		}
		return null;
	}
}
