// Stand-ins for the outside services that the game's scripts call: Unity Ads
// (UnityEngine.Advertisements), Unity Analytics, Google Play Games' leaderboard, Google Mobile Ads'
// banner and NatCam's preview. None of them can be had here; each reports through the log what it did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// Set by Initialize; a test may clear it to try the game without the ad service.
		public static bool isInitialized;

		public static void Initialize(string gameId)
		{
			isInitialized = true;
			Debug.Log("ads initialized for " + gameId);
		}

		public static bool IsReady() => isInitialized;

		// Every ad is watched to its end.
		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("ad shown: " + placementId);
			options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
			Debug.Log("analytics " + customEventName + ": " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public void ShowLeaderboardUI(string leaderboardId) =>
			Debug.Log("leaderboard " + leaderboardId + ": " + Social.scores.GetValueOrDefault(leaderboardId));
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) => Debug.Log("banner " + adUnitId + " created");
		public void Show() => Debug.Log("banner shown");
		public void Hide() => Debug.Log("banner hidden");
	}
}

namespace NatCamU.Core
{
	public enum Orientation { Rotation_0 }
	public enum ScaleMode { FillView }
}

namespace NatCamU.Core.UI
{
	public class NatCamPreview : Behaviour
	{
		// The texture it shows.
		public Texture2D texture;

		public void Apply(Texture2D texture, NatCamU.Core.Orientation orientation, NatCamU.Core.ScaleMode scaleMode) => this.texture = texture;
	}
}
