// Stand-in for the StartApp ads plugin (StartAppWrapper): no ads are fetched; it keeps whether the
// banner is shown, which ad is loaded, and reports a shown rewarded video as completed to the
// listener. Each ad shown is printed through Debug.Log.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum AdMode { AUTOMATIC, REWARDED_VIDEO }
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }

		public interface VideoListener
		{
			void onVideoCompleted();
		}

		/// <summary>
		/// Whether the banner is on screen (the player's show prints it).
		/// </summary>
		public static bool bannerShown;
		/// <summary>
		/// The ad the next showAd shows; null when none is loaded.
		/// </summary>
		static AdMode? loadedAd;
		static VideoListener videoListener;

		public static void init()
		{
		}

		public static void loadAd()
		{
			loadAd(AdMode.AUTOMATIC);
		}

		public static void loadAd(AdMode mode)
		{
			loadedAd = mode;
		}

		public static void setVideoListener(VideoListener listener)
		{
			videoListener = listener;
		}

		public static void addBanner(BannerType type, BannerPosition position)
		{
			if (!bannerShown)
				Debug.Log("StartApp: banner shown");
			bannerShown = true;
		}

		public static void removeBanner()
		{
			if (bannerShown)
				Debug.Log("StartApp: banner hidden");
			bannerShown = false;
		}

		/// <summary>
		/// Shows the loaded ad, which then has to be loaded again; a rewarded video is watched to
		/// the end.
		/// </summary>
		public static bool showAd()
		{
			if (loadedAd == null)
				return false;
			AdMode mode = loadedAd.Value;
			loadedAd = null;
			if (mode == AdMode.REWARDED_VIDEO)
			{
				Debug.Log("StartApp: rewarded video shown");
				if (videoListener != null)
					videoListener.onVideoCompleted();
			}
			else
			{
				Debug.Log("StartApp: fullscreen ad shown");
			}
			return true;
		}

		/// <summary>
		/// The plugin has nothing open to close on the back key.
		/// </summary>
		public static bool onBackPressed(string gameObjectName)
		{
			return false;
		}
	}
}
