/*
 * Runs a text script of commands against the game's scenes and prints what they report. Main fixes
 * the culture, registers the scene builders, loads "jump" and feeds each input line to
 * Commands.Run. Run picks a case from the first word together with the word count, and returns an
 * empty string when there is nothing to print. Lookups go through Host.Find and Host.Objects. Time
 * moves only when a command calls Host.Wait. Show keeps a counter across calls, so each show
 * reports only the sounds played since the previous one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using AppodealAds.Unity.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads scene "jump", then turns each command line into input, contacts and
/// button presses (see README.md).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// Invariant culture makes the numbers that are concatenated into output, such as vectors,
		// times and achievement percents, print with a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Builders are looked up by name when a scene loads, so they must be registered before the
		// first load.
		Scenes.Register();
		SceneManager.LoadScene("jump");
		// A path in the first argument is read as the script; with no argument, commands come from
		// standard input until it ends.
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line = input.ReadLine(); line != null; line = input.ReadLine())
		{
			// A command that throws prints one error line, and the loop goes on with the next
			// line.
			try
			{
				string output = Commands.Run(line);
				if (output != "") Console.WriteLine(output);
			}
			catch (Exception e)
			{
				Console.WriteLine("error in '" + line + "': " + e.GetType().Name + ": " + e.Message);
			}
		}
		return 0;
	}
}

public static class Commands
{
	/// <summary>
	/// Number of Host.Sounds entries already printed by show; Show prints from this index to the
	/// end and then moves the index to the end.
	/// </summary>
	static int soundsShown;

	/// <summary>Runs one command; returns what it prints (empty when it prints nothing).</summary>
	public static string Run(string line)
	{
		// Runs of spaces count as one separator; tabs are not separators.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines whose first word starts with # are skipped without output.
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		// The key is the verb plus the word count, so "hold clicks 0.3" selects "hold 3". A wrong
		// number of arguments matches no case and ends as "not understood".
		switch (w[0] + " " + w.Length)
		{
			case "wait 2":
				// A break here, as with every unparseable number, falls through to "not
				// understood".
				if (!Number(w[1], out float seconds)) break;
				Host.Wait(seconds);
				return "";
			case "hold 3":
				// The duration is parsed before the lookup, so a bad number is reported as not
				// understood even when the name is also wrong.
				if (!Number(w[2], out float held)) break;
				GameObject pressed = Host.Find(w[1], false);
				if (pressed == null) return "no active object named " + w[1];
				pressed.SendMessage("OnMouseDown");
				// At the default 0.02-second frame, a hold of 0.3 seconds runs 15 frames between
				// the two messages.
				Host.Wait(held);
				pressed.SendMessage("OnMouseUp");
				return "";
			case "move 5":
				// Here the lookup comes first, so a missing object is reported before any
				// coordinate is parsed.
				GameObject moved = Host.Find(w[1], false);
				if (moved == null) return "no active object named " + w[1];
				if (!Number(w[2], out float x) || !Number(w[3], out float y) || !Number(w[4], out float z)) break;
				moved.transform.position = new Vector3(x, y, z);
				// Where the physics puts a body, it has come to rest.
				if (moved.GetComponent<Rigidbody>() != null) moved.GetComponent<Rigidbody>().velocity = Vector3.zero;
				return "";
			case "touch 3":
				GameObject a = Host.Find(w[1], false), b = Host.Find(w[2], false);
				if (a == null || b == null) return "no active object named " + (a == null ? w[1] : w[2]);
				// Find already excludes inactive objects, so false here means a collider is absent
				// or disabled.
				return Host.Contact(a, b) ? "" : "no contact: a collider is missing or off";
			case "click 2":
				return Click(w[1]);
			case "on 2":
			case "off 2":
				// Inactive objects are searched too, so "on" can reveal a hidden panel.
				GameObject panel = Host.Find(w[1], true);
				if (panel == null) return "no object named " + w[1];
				panel.SetActive(w[0] == "on");
				return "";
			case "pref 3":
				// A value that parses as an integer is stored as an int, and anything else as a
				// string. For example, "pref Coins 100" stores the int 100, while "pref Music no"
				// or "pref X 1.5" stores a string.
				if (int.TryParse(w[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int number)) PlayerPrefs.SetInt(w[1], number);
				else PlayerPrefs.SetString(w[1], w[2]);
				return "";
			case "video 1":
				// Reports a finished rewarded video of 5 "coins" to the registered listener; with
				// no listener this does nothing.
				Appodeal.FinishRewardedVideo(5, "coins");
				return "";
			case "load 2":
				if (w[1] != "jump" && w[1] != "super") return "no scene named " + w[1] + " (jump or super)";
				SceneManager.LoadScene(w[1]);
				return "";
			case "show 1":
				return Show();
		}
		return "not understood: " + line.Trim();
	}

	/// <summary>
	/// Float style accepts a sign, a decimal point and an exponent, in the invariant culture.
	/// </summary>
	static bool Number(string text, out float value) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	/// <summary>A UI button: calls that public method on the first active script of that type.</summary>
	static string Click(string target)
	{
		// The target must have exactly one dot, for example "GameManager.Play".
		string[] parts = target.Split('.');
		if (parts.Length != 2) return "click takes TYPE.METHOD";
		// Host.Objects is a copy, so the invoked method may create or destroy objects without
		// disturbing this loop.
		foreach (GameObject go in Host.Objects)
		{
			if (!go.activeInHierarchy) continue;
			foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
			{
				// Matches the simple class name only, so a subclass does not answer to its base
				// class's name.
				if (m.GetType().Name != parts[0]) continue;
				MethodInfo method = m.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				// The first matching script decides the result, even when it lacks the method.
				if (method == null) return parts[0] + " has no public method " + parts[1] + "()";
				// Exceptions thrown by the script come out unwrapped, so Main prints their own
				// type name.
				method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
				return "";
			}
		}
		return "no active script " + parts[0];
	}

	static string Show()
	{
		// The first line gives the scene and the game time to two decimals.
		List<string> lines = new List<string> { "scene " + Host.Scene + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) };
		List<string> texts = new List<string>(), active = new List<string>();
		foreach (GameObject go in Host.Objects)
		{
			Text text = go.GetComponent<Text>();
			// Texts are listed from inactive objects as well, marked "(hidden)". Every later line
			// covers active objects only.
			if (text != null) texts.Add(go.name + " \"" + text.text + "\"" + (go.activeInHierarchy ? "" : " (hidden)"));
			if (!go.activeInHierarchy) continue;
			Rigidbody body = go.GetComponent<Rigidbody>();
			MeshRenderer mesh = go.GetComponent<MeshRenderer>();
			ParticleSystem particles = go.GetComponent<ParticleSystem>();
			// An active object with no Text, Collider, Rigidbody or MeshRenderer, such as a panel
			// or an empty marker, is listed under "active".
			if (text == null && go.GetComponent<Collider>() == null && body == null && mesh == null) active.Add(go.name);
			Transform root = go.transform;
			while (root.parent != null) root = root.parent;
			// Objects whose topmost ancestor is named "Canvas" get no position line.
			if (root.gameObject.name != "Canvas")
				lines.Add(go.name + " at " + go.transform.position + " scale " + go.transform.localScale + Turn(go.transform)
					+ (body != null ? " velocity " + body.velocity + (body.freezeRotation ? " rotation frozen" : "") : ""));
			if (mesh != null) lines.Add(go.name + " texture " + mesh.material.mainTexture + ", material " + mesh.material);
			if (particles != null && particles.isPlaying) lines.Add(go.name + " particles playing");
		}
		lines.Add("texts: " + string.Join(", ", texts));
		lines.Add("active: " + string.Join(", ", active));
		List<string> settings = new List<string>();
		foreach (KeyValuePair<string, object> setting in Host.Settings) settings.Add(setting.Key + "=" + setting.Value);
		lines.Add("settings: " + string.Join(", ", settings));
		lines.Add("sounds since last show: " + string.Join(", ", Host.Sounds.GetRange(soundsShown, Host.Sounds.Count - soundsShown)));
		soundsShown = Host.Sounds.Count;
		List<string> achievements = new List<string>();
		// Instance stays null until InitializeInstance has run, and then no achievements are
		// listed.
		if (PlayGamesPlatform.Instance != null)
			foreach (KeyValuePair<string, double> achievement in PlayGamesPlatform.Instance.Achievements) achievements.Add(achievement.Key + " " + achievement.Value + "%");
		lines.Add("signed in: " + Social.localUser.authenticated + ", achievements: " + string.Join(", ", achievements));
		return string.Join(Environment.NewLine, lines);
	}

	/// <summary>" rotation (x, y, z)" in Euler degrees; empty for the identity.</summary>
	static string Turn(Transform t) => Math.Abs(t.rotation.w) > 0.999999f ? "" : " rotation " + t.eulerAngles;
}
