/*
 * Tests scene "super" end to end: the countdown and the 30-second round, the charged jump and its
 * spin, landings, misses and coins, and the way back to scene "jump". Each test begins with
 * `Play.Start`, waits out the countdown where it needs input, and advances time through `Play.Run`
 * waits or single `Host.Frame` calls.
 */
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>What scene "super" does and the way back, one test each.</summary>
public class SuperTests
{
	/// <summary>
	/// Both a miss and a target landing show one of these words.
	/// </summary>
	public static readonly string[] Encouragements = { "Try again!", "Don't give up!", "You can do this!", "Do it once again!", "Almost there!", "Try harder!" };

	[Fact]
	public void TheRoundCountsDownPlaysThirtySecondsAndGoesBack()
	{
		Play.Start("jump");
		// 0.1 s after the load, the countdown shows 2.
		Play.Run("load super", "wait 0.1");
		AudioSource music = Play.Get<AudioSource>("Main Camera");
		Assert.Equal("2", Play.Text("starttime"));
		Assert.Equal("Main Camera: start", Host.Sounds[^1]);
		Assert.Equal(100, PlayGamesPlatform.Instance.Achievements["ACHIEVEMENT_ID_12"]);
		Assert.False(Play.Shown("detectclicks") || Play.Shown("money") || Play.Shown("score") || Play.Shown("pause"));
		Play.Run("wait 1");
		Assert.Equal("1", Play.Text("starttime"));
		Play.Run("wait 0.95");
		Assert.Equal("GO", Play.Text("starttime"));
		Assert.False(Play.Shown("detectclicks"));
		Play.Run("wait 0.3");
		// At about 2.35 s after the load the controls are up and the countdown panel is gone.
		Assert.True(Play.Shown("detectclicks") && Play.Shown("money") && Play.Shown("score") && Play.Shown("pause") && Play.Shown("image"));
		Assert.False(Play.Shown("timetostart"));
		Assert.Equal(100, Play.Get<Goscript>("target").speed);
		Assert.Equal("30", Play.Text("endtime"));

		Play.Run("wait 1");
		// The clock music starts at volume 0.8 and rises by 0.1 after each further 10 s.
		Assert.Equal(("clock", 0.8f, true), (music.clip.name, music.volume, music.loop));
		Play.Run("wait 10");
		Assert.Equal(0.9f, music.volume);
		Play.Run("wait 10");
		Assert.Equal(1, music.volume);
		Play.Get<Collectcoinsuper>("player2").coinssup = 25;
		// About 31.85 s after the load the round is over, and the coins collected are shown as
		// "+25".
		Play.Run("wait 8.5");
		Assert.Equal("Time out!", Play.Text("endtime"));
		Assert.Equal("+25", Play.Text("CoinsEnd"));
		Assert.True(Play.Shown("EndCoins"));
		Assert.False(Play.Shown("detectclicks"));
		Assert.Equal(100, PlayGamesPlatform.Instance.Achievements["ACHIEVEMENT_ID_13"]);
		Play.Run("wait 0.5");
		// The timeout sound follows 0.5 s later, and the scene switches back 1.5 s after that.
		Assert.Equal(("Main Camera: timeout", false), (Host.Sounds[^1], music.loop));
		Assert.Equal("super", Host.Scene);
		Play.Run("wait 1.5");
		Assert.Equal("jump", Host.Scene);
	}

	[Fact]
	public void TheSuperCubeChargesJumpsSpinsAndLands()
	{
		Play.Start("super");
		// A one-second charge gives the same 205 force as in the jump scene, so the velocity is
		// 4.1 across and 6.56 up.
		Play.Run("wait 2.4", "hold detectclicks 1");
		Assert.Equal("detectclicks: swing", Play.Heard("detectclicks"));
		Assert.InRange(Play.Find("player2").transform.localScale.y, 0.39f, 0.4f);
		Assert.Equal(205 * 0.02f, Play.Velocity("player2").x, 3);
		Assert.Equal(205 * 1.6f * 0.02f, Play.Velocity("player2").y, 3);

		// The blocker hides only at 0.8-1.01; the cube spins above 1.3 and is squared at 1.1-1.3.
		Transform player2 = Play.Find("player2").transform;
		Play.Run("move player2 0 2 0", "wait 0.05");
		Assert.True(Play.Shown("blocker"));
		Assert.NotEqual(Quaternion.identity, player2.rotation);
		Play.Run("move player2 0 1.2 0", "wait 0.02");
		Assert.Equal(Quaternion.identity, player2.rotation);
		Play.Run("move player2 0 1 0", "wait 0.05");
		Assert.False(Play.Shown("blocker"));

		Rigidbody body = Play.Get<Rigidbody>("player2");
		// Rotation freezes only on a ground touch made at about y = 1, not on one made at y = 3.
		Play.Run("touch player2 groundblock");
		Assert.True(body.freezeRotation);
		Play.Run("move player2 0 3 0", "touch player2 groundblock");
		Assert.False(body.freezeRotation);
	}

	[Fact]
	public void CoinsCountAndALandingOrAMissSendsTheCubeBack()
	{
		Play.Start("super");
		Play.Run("wait 2.4");
		Collectcoinsuper collect = Play.Get<Collectcoinsuper>("player2");
		Assert.Contains(Play.Get<MeshRenderer>("groundblock").material.name, new[] { "red", "green", "blue" });
		Assert.NotEqual(Quaternion.identity, Play.Find("partsys").transform.rotation);

		// A landing on the target: sound, particles, words, coins over the metka points, then the reset.
		Play.Run(JumpTests.MoveTo("player2", Play.At("target") + Vector3.up), "touch player2 target");
		Assert.Equal("player2: landing", Play.Heard("player2"));
		Assert.True(Play.Get<ParticleSystem>("partsys").isPlaying);
		GameObject[] coins = Host.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
		Assert.Equal(2, coins.Length);
		for (int i = 0; i < 2; i++)
		{
			// Each of the two coins appears 0.8 above its metka point, within 0.2 on each
			// horizontal axis.
			Vector3 offset = coins[i].transform.position - Play.At("metka" + (i + 1));
			Assert.Equal(0.8f, offset.y, 4);
			Assert.True(System.Math.Abs(offset.x) <= 0.2f && System.Math.Abs(offset.z) <= 0.2f);
		}
		Play.Run("wait 0.05");
		Assert.Contains(Play.Text("plus"), Encouragements);
		Assert.True(Play.Shown("fonplus"));
		Vector3 coinAt = coins[0].transform.position;
		bool destroyerOn = false;
		// The test steps single frames until the cube is back at `start`. While it waits, the
		// target stays disabled and the coin does not move, and `Destroyer` must show at some
		// point.
		for (int i = 0; i < 60 && !Play.At("player2").Equals(Play.At("start")); i++)
		{
			Assert.False(Play.Get<Goscript>("target").enabled);
			Assert.True((coinAt - coins[0].transform.position).magnitude < 1e-4f);
			Host.Frame();
			destroyerOn |= Play.Shown("Destroyer");
		}
		Assert.Equal(Play.At("start"), Play.At("player2"));
		Assert.True(destroyerOn);
		Assert.False(Play.Shown("Destroyer"));
		Assert.True(Play.Get<Goscript>("target").enabled && collect.stopcoin);
		Play.Run("wait 0.02");
		// Once the cube has reset, the target moves again and the coin moves with it.
		Assert.NotEqual(coinAt, coins[0].transform.position);

		// Each kind of coin, then a landing right after a coin: no landing sound, the "+N" stays.
		GameObject player2 = Play.Find("player2");
		HashSet<int> taken = new HashSet<int>();
		int last = 0;
		// The test spawns up to 40 batches until four different coin values have been taken.
		for (int spawns = 0; spawns < 40 && taken.Count < 4; spawns++)
		{
			Play.Get<Goscript>("target").CoinSpawn();
			foreach (GameObject coin in Host.Objects.Where(o => o.name.EndsWith("(Clone)")))
			{
				// A plain "Coins" tag is worth 1, and any other tag carries its value as a digit
				// at index 6.
				int value = coin.tag == "Coins" ? 1 : coin.tag[6] - '0';
				if (!taken.Add(value)) continue;
				last = value;
				int saved = PlayerPrefs.GetInt("Coins"), round = collect.coinssup;
				Host.Contact(player2, coin);
				Play.Run("wait 0.02");
				// Each pickup shows "+value" and adds the value both to the round total and to the
				// saved "Coins" preference.
				Assert.Equal(("+" + last, round + last, saved + last), (Play.Text("plus"), collect.coinssup, PlayerPrefs.GetInt("Coins")));
				Assert.Equal("player2: coin", Play.Heard("player2"));
				// Unity's bool conversion reports the destroyed coin as false.
				Assert.False(coin);
			}
		}
		Assert.Equal(4, taken.Count);
		// A landing right after a pickup does not replace the coin sound or the "+N" text.
		Play.Run(JumpTests.MoveTo("player2", Play.At("target") + Vector3.up), "touch player2 target", "wait 0.05");
		Assert.Equal("player2: coin", Play.Heard("player2"));
		Assert.Equal("+" + last, Play.Text("plus"));

		// A miss: the words and the same reset.
		Play.Run("wait 1.1", "move player2 2 -1 0", "touch player2 deadsuper", "wait 0.05");
		Assert.Contains(Play.Text("plus"), Encouragements);
		Play.Run("wait 0.6");
		Assert.Equal(Play.At("start"), Play.At("player2"));
		// Flying past 5 is a miss too.
		Play.Run("wait 0.6", "move player2 1 6 0", "wait 0.6");
		Assert.Equal(Play.At("start"), Play.At("player2"));
	}

	[Fact]
	public void HomeGoesBackToTheMenuAtNormalSpeed()
	{
		Play.Start("super");
		Time.timeScale = 0;
		Play.Run("click HomeSuper.Menu");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("jump", Host.Scene);
	}
}
