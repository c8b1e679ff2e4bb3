/*
 * Drives scene "jump" through the example's commands and checks what it shows after each step:
 * texts, positions, shown objects, sounds, logs, saved prefs and the ad, sign-in and store stubs.
 * Every test begins with Play.Start or Play.Jump, which reset the static engine state, prefs and
 * stubs and seed the random generator, so results depend on that seed and on the order of
 * commands. Time moves through "wait" commands and Host.Frame, and objects are touched, clicked,
 * moved or toggled by name through Play.Run, which fails the test on any command that prints a
 * mistake.
 */
using System.Globalization;
using AppodealAds.Unity.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>What scene "jump" does, one test each.</summary>
public class JumpTests
{
	public static readonly string[] Quarter = { "Good!", "Nice!", "Great!", "Sweet!", "Successful!", "Done!" };
	/// <summary>
	/// A centre landing must show one of these words in napoxvale.
	/// </summary>
	public static readonly string[] Centre = { "Super!", "Awesome!", "Excellent!", "Marvellous!", "Perfect!", "Fantastic!" };
	public static readonly string[] Edge = { "Almost fell!", "Was dangerous!", "Phew!", "Try harder!", "You can do it!", "Don't give up!" };

	/// <summary>
	/// Formats with the invariant culture so decimals always use a dot, whatever the machine's
	/// culture: player at (0.5, 1, 2) gives "move player 0.5 1 2".
	/// </summary>
	public static string MoveTo(string name, Vector3 p) =>
		string.Format(CultureInfo.InvariantCulture, "move {0} {1} {2} {3}", name, p.x, p.y, p.z);

	/// <summary>Lands on the first block until a landing places a coin of that name.</summary>
	public static GameObject LandUntilCoin(string name)
	{
		// Gives up after 100 landings, so a coin that never appears yields null rather than an
		// endless loop.
		for (int i = 0; i < 100 && Host.Find(name, false) == null; i++) Play.Run("touch player specblock");
		return Host.Find(name, false);
	}

	[Fact]
	public void StartUpSignsInStartsAdsAndRunsTheIntro()
	{
		Play.Start("jump");
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(new[] { "inmobi" }, Appodeal.DisabledNetworks);
		Assert.False(Appodeal.LocationPermissionCheck);
		Assert.Equal(("YOUR_APPODEAL_APP_KEY", 131), (Appodeal.AppKey, Appodeal.AdTypes));
		Assert.IsType<GameManager>(Appodeal.RewardedVideoListener);
		Assert.Equal(new[] { "Not enough money!", "Not enough money!", "To Continue" }, new[] { Play.Text("NoMoney"), Play.Text("NoMoney2"), Play.Text("ToCont") });
		Assert.Equal(100, Application.targetFrameRate);
		Assert.False(Play.Shown("failmenu") || Play.Shown("shop") || Play.Shown("gamecanvas"));
		Assert.True(Play.Shown("menu"));
		Assert.False(Play.Get<CameraControl>("Main Camera").enabled || Play.Get<FailMenu>("Canvas").enabled);

		// One frame places the first block at the origin and shows the shop parked at x 16641; the
		// next frame hides the shop and returns it to the origin.
		Host.Frame();
		Assert.Equal(Vector3.zero, Play.At("block(Clone)"));
		Assert.True(Play.Shown("shop"));
		Assert.Equal(16641, Play.At("shop").x);
		Host.Frame();
		Assert.False(Play.Shown("shop"));
		Assert.Equal(Vector3.zero, Play.At("shop"));
		// Half a second in, the music plays on player, the particles stand at (0, 0.5, 0), and
		// camera following, the fail menu script and up switch on.
		Play.Run("wait 0.5");
		Assert.Equal(new[] { "player: music" }, Host.Sounds);
		Assert.True(Play.Get<ParticleSystem>("partsys").isPlaying);
		Assert.Equal(new Vector3(0, 0.5f, 0), Play.At("partsys"));
		Assert.True(Play.Get<CameraControl>("Main Camera").enabled && Play.Get<FailMenu>("Canvas").enabled && Play.Shown("up"));
		// FonPoxvala waits at x 10000 and, 1.1 s in, has moved to (0, 300, 0).
		Assert.Equal(10000, Play.At("FonPoxvala").x);
		Play.Run("wait 0.6");
		Assert.Equal(new Vector3(0, 300, 0), Play.At("FonPoxvala"));
		// Play.Start set LANG to en_US.UTF-8, so the stub reports English and only the English
		// labels and buttons show.
		Assert.True(Play.Shown("Ico1") && Play.Shown("Eng") && Play.Shown("EngBut") && Play.Shown("EngBut2"));
		Assert.False(Play.Shown("Ico2") || Play.Shown("DeadlyGameTXT") || Play.Shown("Rus") || Play.Shown("RusBut"));
	}

	[Fact]
	public void HoldingSquashesTheCubeAndReleaseJumps()
	{
		Play.Jump();
		GameObject clicks = Play.Find("clicks");
		Transform player = Play.Find("player").transform;
		clicks.SendMessage("OnMouseDown");
		// Holding shrinks the y scale from 0.5; after 0.2 s it lies between 0.41 and 0.49.
		Play.Run("wait 0.2");
		Assert.InRange(player.localScale.y, 0.41f, 0.49f);
		// The player's height drops by as much as its scale shrank: scale 0.45 gives y 1 - 0.05 =
		// 0.95.
		Assert.Equal(1 - (0.5f - player.localScale.y), player.position.y, 4);
		Play.Run("wait 0.8");
		// After a full second of holding, the scale has stopped between 0.39 and 0.4.
		Assert.InRange(player.localScale.y, 0.39f, 0.4f);
		clicks.SendMessage("OnMouseUp");
		Assert.Equal("Canvas: swing", Host.Sounds[^1]);
		// The release gives a force of 205, and the expected velocities follow AddRelativeForce's
		// 0.02 s step: 205 * 0.02 = 4.1 across and 205 * 1.6 * 0.02 = 6.56 up.
		Assert.Equal(205, Play.Get<cubejump>("clicks").force, 2);
		Assert.Equal(205 * 0.02f, Play.Velocity("player").x, 3);
		Assert.Equal(205 * 1.6f * 0.02f, Play.Velocity("player").y, 3);
		Play.Run("wait 0.1");
		Assert.Equal(0.5f, player.localScale.y);

		// The blocker shows while airborne, and below 0.9 even when grounded; the plane's collider
		// is off while the player is above 0.9.
		Play.Run("move player 0 3 0", "wait 0.05");
		Assert.True(Play.Shown("blocker"));
		Assert.False(Play.Get<Collider>("Plane").enabled);
		Play.Run("move player 0 1 0", "wait 0.05");
		Assert.False(Play.Shown("blocker"));
		Play.Run("move player 0 0.8 0", "wait 0.05");
		Assert.True(Play.Shown("blocker"));
		Assert.True(Play.Get<Collider>("Plane").enabled);
	}

	[Fact]
	public void LandingInTheCentreScoresTwoAndPlacesTheNextBlock()
	{
		GameCreator gameCreator = Play.Jump();
		// The first landing shows +1 after 0.6 s, scores 1 and leaves a block at height 0 under
		// specblock's x and z.
		Play.Run("touch player specblock", "wait 0.6");
		Assert.Equal("+1", Play.Text("plus1"));
		Assert.Equal(1, Play.Get<Score>("specblock").Score_player);
		Vector3 next = Play.At("specblock");
		Assert.Equal(new Vector3(next.x, 0, next.z), Play.At("block(Clone)"));

		// Landing at the block's own x and z counts as a centre hit: +2, a praise word and 1 + 2 =
		// 3 in total, and specblock moves again.
		Play.Run(MoveTo("player", new Vector3(next.x, 1, next.z)), "touch player specblock");
		Assert.Equal("+2", Play.Text("plus1"));
		Assert.Contains(Play.Text("napoxvale"), Centre);
		Assert.True(Play.Shown("FonPoxvala"));
		Assert.Equal(3, Play.Get<Score>("specblock").Score_player);
		Assert.NotEqual(next, Play.At("specblock"));
		// After 1.1 s the score text shows 3 and FonPoxvala hides.
		Play.Run("wait 1.1");
		Assert.Equal("3", Play.Text("score"));
		Assert.False(Play.Shown("FonPoxvala"));
	}

	[Fact]
	public void CameraFollowsThePlayerOnlyWhileItStandsOnABlock()
	{
		Play.Jump();
		Transform camera = Play.Find("Main Camera").transform;
		// With the player standing at x 0.4, half a second brings the camera to an x between -2.9
		// and -2.6 and a height of 4.
		Play.Run("move player 0.4 1 0", "wait 0.5");
		Assert.InRange(camera.position.x, -2.9f, -2.6f);
		Assert.Equal(4, camera.position.y, 4);
		Vector3 held = camera.position;
		// At height 3 the player is airborne, so the camera stays exactly where it was.
		Play.Run("move player 0.4 3 0", "wait 0.5");
		Assert.Equal(held, camera.position);
	}

	[Fact]
	public void CoinsAddToTheSavedTotal()
	{
		Play.Jump();
		Assert.Equal("0", Play.Text("menucoins"));
		// A coin left alone is removed 2.2 s after it appears.
		Assert.NotNull(LandUntilCoin("coin(Clone)"));
		Play.Run("wait 2.3");
		Assert.Null(Host.Find("coin(Clone)", false));

		// A coin starts turning within 0.05 s of appearing.
		GameObject coin = LandUntilCoin("coin(Clone)");
		Play.Run("wait 0.05");
		Assert.NotEqual(Quaternion.identity, coin.transform.rotation);
		// Collecting it saves 1 coin, plays upcoin on Canvas, shows plus1coin and launches a
		// flycoin.
		Play.Run("touch player coin(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("Canvas: upcoin", Host.Sounds[^1]);
		Assert.True(Play.Shown("plus1coin"));
		Transform flying = Host.Find("flycoin(Clone)", false).transform;
		Vector3 from = flying.position;
		// 0.1 s later the flycoin has risen and shrunk below scale 0.5, and the collected coin is
		// destroyed.
		Play.Run("wait 0.1");
		Assert.True(flying.position.y > from.y && flying.localScale.x < 0.5f);
		Assert.False(coin);
		// Within another second the flycoin is gone, plus1coin hides and the coins text shows 1.
		Play.Run("wait 1");
		Assert.False(flying);
		Assert.False(Play.Shown("plus1coin"));
		Assert.Equal("1", Play.Text("coins"));

		// After pref DeadGame 1, landings place coinx2, which is worth 2: 1 + 2 = 3 coins, also
		// shown on the shop.
		Play.Run("pref DeadGame 1");
		Assert.NotNull(LandUntilCoin("coinx2(Clone)"));
		Play.Run("touch player coinx2(Clone)", "on shop", "wait 0.05");
		Assert.Equal(3, PlayerPrefs.GetInt("Coins"));
		Assert.True(Play.Shown("plus2coin"));
		Assert.NotNull(Host.Find("flycoin2(Clone)", false));
		Assert.Equal("3", Play.Text("shopcoins"));
	}

	[Fact]
	public void FallingIntoTheFailTriggerShowsTheFailMenu()
	{
		Play.Jump();
		// Standing at x 1 moves Fon to x 12.1; once the player has failed, standing at x 2 leaves
		// it there.
		Play.Run("move player 1 1 0", "wait 0.05");
		Assert.Equal(12.1f, Play.At("Fon").x, 3);
		Play.Run("touch player Fail");
		Assert.True(Play.Shown("failmenu"));
		// After the fail menu shows, a second touch of Fail is reported as no contact.
		Assert.Equal("no contact: a collider is missing or off", Commands.Run("touch player Fail"));
		Play.Run("move player 2 1 0", "wait 0.05");
		Assert.Equal(12.1f, Play.At("Fon").x, 3);
		// Touching Destroy removes the block and its top, but not the player.
		Play.Run("touch block(Clone) Destroy", "touch player Destroy", "wait 0.05");
		Assert.Null(Host.Find("block(Clone)", true));
		Assert.Null(Host.Find("blocktop", true));
		Assert.NotNull(Host.Find("player", false));
	}

	[Fact]
	public void HardModeIsSwitchedFromTheInfoAndDropsTouchedBlocks()
	{
		Play.Jump();
		// GO saves DeadGame 1, swaps the icons, hides info and blockimage, and reports the
		// achievement with progress 100.
		Play.Run("click DeadInfo.GO");
		Assert.Equal(1, PlayerPrefs.GetInt("DeadGame"));
		Assert.True(Play.Find("Ico2").activeSelf && Play.Find("DeadlyGameTXT").activeSelf);
		Assert.False(Play.Find("Ico1").activeSelf || Play.Find("info").activeSelf || Play.Find("blockimage").activeSelf);
		Assert.Equal(100, PlayGamesPlatform.Instance.Achievements["ACHIEVEMENT_ID_PLACEHOLDER"]);
		Play.Run("click DeadInfo.AntiGO");
		Assert.Equal(0, PlayerPrefs.GetInt("DeadGame"));
		Assert.True(Play.Find("Ico1").activeSelf);
		// Rano after GO also leaves DeadGame at 0.
		Play.Run("click DeadInfo.GO", "click DeadInfo.Rano");
		Assert.Equal(0, PlayerPrefs.GetInt("DeadGame"));

		// A touched block stays while the fail menu shows, and drops 0.9 s after a touch otherwise.
		Play.Run("click DeadInfo.GO", "touch player specblock", "wait 0.6", "touch player Fail", "touch player blocktop", "wait 1.2");
		Assert.DoesNotContain("Main Camera: drop", Host.Sounds);
		Assert.InRange(Play.At("block(Clone)").y, -0.1f, 0);
		// With the menu closed, the block is still up 0.85 s after the touch. The drop sound plays
		// on Main Camera by 0.95 s, and the block is below -1 by 1.15 s.
		Play.Run("off failmenu", "touch player blocktop", "wait 0.85");
		Assert.InRange(Play.At("block(Clone)").y, -0.1f, 0);
		Play.Run("wait 0.1");
		Assert.Equal("Main Camera: drop", Host.Sounds[^1]);
		Play.Run("wait 0.2");
		Assert.True(Play.At("block(Clone)").y < -1);
	}

	[Fact]
	public void TheSavedSkinIsPutBackAtStartUp()
	{
		Play.Start("jump");
		// The saved Textures 5 is applied on reload, giving knife id 5 and texture id5.
		Play.Run("pref Textures 5", "load jump", "wait 0.1");
		GameCreator gameCreator = Play.Get<GameCreator>("specblock");
		MeshRenderer pldef = Play.Get<MeshRenderer>("pldef");
		Assert.Equal(5, gameCreator.currentKnifeID);
		Assert.Equal("id5", pldef.material.mainTexture.name);
		// Id 0 shows texture id1 while id 11 shows id11, and Textures() saves the id each time.
		gameCreator.currentKnifeID = 0;
		gameCreator.Textures();
		Assert.Equal(("id1", 0), (pldef.material.mainTexture.name, PlayerPrefs.GetInt("Textures")));
		gameCreator.currentKnifeID = 11;
		gameCreator.Textures();
		Assert.Equal(("id11", 11), (pldef.material.mainTexture.name, PlayerPrefs.GetInt("Textures")));
		// Scene super shows the last saved skin too.
		Play.Run("load super");
		Assert.Equal("id11", Play.Get<MeshRenderer>("pldef").material.mainTexture.name);
	}

	[Fact]
	public void ShopPurchasesGrantOnlyWhatIsPaid()
	{
		Play.Start("jump");
		// While the stub store declines payment, neither purchase changes Coins or NoAds.
		Play.Run("click GameManager.Buy100", "click GameManager.Buynoads");
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
		Assert.Equal("Purchase failed: noads, PaymentDeclined", Host.Logs[^1]);

		UnityPurchasing.Pays = true;
		// Once the stub pays, the three packs add 100 + 250 + 500 = 850 coins, and noads sets
		// NoAds to 1.
		Play.Run("click GameManager.Buy100", "click GameManager.Buy250", "click GameManager.Buy500");
		Assert.Equal(850, PlayerPrefs.GetInt("Coins"));
		Play.Run("click GameManager.Buynoads");
		Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
	}

	[Fact]
	public void AFinishedRewardedVideoGivesTenCoins()
	{
		Play.Start("jump");
		// A finished rewarded video adds 10 coins and logs Video closed.
		Appodeal.FinishRewardedVideo(3, "coins");
		Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
		Assert.Contains("Video closed", Host.Logs);
	}

	[Fact]
	public void SoundButtonsPlayOnTheCameraUnlessMusicIsOff()
	{
		Play.Start("jump");
		// Play.Start cleared Host.Sounds, so exactly these two clips are heard. With Music set to
		// no, both buttons stay silent and the count stays 2.
		Play.Run("click ButtonsAudio2.Time", "click ButtonsAudio2.PlaySound");
		Assert.Equal(new[] { "Main Camera: time", "Main Camera: drop" }, Host.Sounds);
		Play.Run("pref Music no", "click ButtonsAudio2.Time", "click ButtonsAudio2.PlaySound");
		Assert.Equal(2, Host.Sounds.Count);
	}
}
