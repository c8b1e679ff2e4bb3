// Stand-in for the Google Play Games plug-in: the configuration builder, InitializeInstance (one
// instance for the whole run) and Activate (which makes it Social.Active). It signs the local
// player in when asked and keeps each reported achievement with its percent, answering success
// while signed in.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; internal set; }
		public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = Instance ?? new PlayGamesPlatform(); }
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated) Achievements[achievementID] = progress;
			callback(authenticated);
		}
	}
}
