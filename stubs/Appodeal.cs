// Stand-in for the Appodeal ads plug-in: what GameManager sets is kept as state, and the host's
// FinishRewardedVideo has the ad network report a loaded, shown, finished and closed rewarded
// video to the kept listener.
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded(bool precache);
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoFinished(double amount, string name);
		void onRewardedVideoClosed(bool finished);
		void onRewardedVideoExpired();
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 3;
		public const int REWARDED_VIDEO = 128;

		public static readonly List<string> DisabledNetworks = new List<string>();
		public static bool LocationPermissionCheck = true;
		public static string AppKey;
		public static int AdTypes;
		public static IRewardedVideoAdListener RewardedVideoListener;

		public static void disableNetwork(string network) { DisabledNetworks.Add(network); }
		public static void disableLocationPermissionCheck() { LocationPermissionCheck = false; }
		public static void initialize(string appKey, int adTypes) { AppKey = appKey; AdTypes = adTypes; }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { RewardedVideoListener = listener; }

		/// <summary>A host call: the network reports a rewarded video watched to its end.</summary>
		public static void FinishRewardedVideo(double amount, string name)
		{
			if (RewardedVideoListener == null) return;
			RewardedVideoListener.onRewardedVideoLoaded(true);
			RewardedVideoListener.onRewardedVideoShown();
			RewardedVideoListener.onRewardedVideoFinished(amount, name);
			RewardedVideoListener.onRewardedVideoClosed(true);
		}
	}
}
