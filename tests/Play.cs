using System;
using System.Linq;
using AppodealAds.Unity.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene the way the example does, from a clean slate, and reads what it shows.</summary>
static class Play
{
	public static void Start(string scene, string lang = "en_US.UTF-8", int seed = 1)
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		PlayerPrefs.DeleteAll();
		Host.Sounds.Clear();
		Host.Logs.Clear();
		Social.Active = null;
		PlayGamesPlatform.Instance = null;
		Appodeal.DisabledNetworks.Clear();
		UnityPurchasing.Pays = false;
		Application.targetFrameRate = -1;
		Time.timeScale = 1;
		UnityEngine.Random.InitState(seed);
		Scenes.Register();
		SceneManager.LoadScene(scene);
	}

	/// <summary>Runs example commands; each must print nothing (no mistake).</summary>
	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.Equal("", Commands.Run(line));
	}

	/// <summary>Scene "jump" after its start-up, the game canvas shown.</summary>
	public static GameCreator Jump(string lang = "en_US.UTF-8")
	{
		Start("jump", lang);
		Run("wait 1.2", "on gamecanvas", "off menu");
		return Get<GameCreator>("specblock");
	}

	public static GameObject Find(string name) => Host.Find(name, true);
	public static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
	public static string Text(string name) => Get<Text>(name).text;
	public static bool Shown(string name) => Find(name).activeInHierarchy;
	public static Vector3 At(string name) => Find(name).transform.position;
	/// <summary>The last clip that object played.</summary>
	public static string Heard(string source) => Host.Sounds.LastOrDefault(s => s.StartsWith(source + ":"));
	public static Vector3 Velocity(string name) => Get<Rigidbody>(name).velocity;
}
