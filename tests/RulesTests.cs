/*
 * Tests the shared jump rules by driving scenes through scripted command strings and checking
 * velocities, scores, texts, sounds and object placement. `Play.Jump` or `Play.Start` loads a
 * scene before each test body, and later steps rely on the state the earlier steps leave behind.
 * The expected forces are worked out by hand and scaled by 0.02 before they are compared with a
 * body's velocity.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that both scenes rest on.</summary>
public class RulesTests
{
	/// <summary>
	/// Moves the cube to y = 1 first, so that the hold starts from the ground, then holds the given
	/// click object for `seconds` and returns the resulting velocity. Invariant culture keeps 0.2
	/// from being written as "0,2" under a comma locale.
	/// </summary>
	static Vector3 Hold(string clicks, string player, float seconds)
	{
		Play.Run("move " + player + " 0 1 0", "hold " + clicks + " " + seconds.ToString(CultureInfo.InvariantCulture));
		return Play.Velocity(player);
	}

	/// <summary>
	/// The match is by distance, so every axis is checked at once within 0.01.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);

	[Fact]
	public void JumpForceFollowsTheHoldTimeOnBothAxes()
	{
		GameCreator gameCreator = Play.Jump();
		// Along +x while a >= b: a short hop of 15 with x8 up, 205 a second, capped at 307.5.
		Near(new Vector3(15, 15 * 8, 0) * 0.02f, Hold("clicks", "player", 0.2f));
		// One second gives 205, so the expected velocity is (4.1, 6.56, 0).
		Near(new Vector3(205, 205 * 1.6f, 0) * 0.02f, Hold("clicks", "player", 1));
		// 1.7 s would give 348.5, which is above the cap, so 307.5 is expected, or (6.15, 9.84,
		// 0).
		Near(new Vector3(307.5f, 307.5f * 1.6f, 0) * 0.02f, Hold("clicks", "player", 1.7f));
		Near(new Vector3(307.5f, 307.5f * 1.6f, 0) * 0.02f, Hold("clicks", "player", 2.5f));
		// A cube left turned to -90 by the spin still jumps along +x.
		Play.Find("player").transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));
		Near(new Vector3(205, 205 * 1.6f, 0) * 0.02f, Hold("clicks", "player", 1));
		Play.Find("player").transform.rotation = Quaternion.identity;
		// Along -z while b > a: capped at 250 from 1.5 s, and 307.5 with x0.2 up from 2 s.
		gameCreator.b = gameCreator.a + 1;
		Near(new Vector3(0, 15 * 8, -15) * 0.02f, Hold("clicks", "player", 0.2f));
		Near(new Vector3(0, 250 * 1.6f, -250) * 0.02f, Hold("clicks", "player", 1.7f));
		Near(new Vector3(0, 307.5f * 0.2f, -307.5f) * 0.02f, Hold("clicks", "player", 2.5f));

		// A press in the air does nothing, nor does its release after landing.
		int heard = Host.Sounds.Count;
		// At y = 3 the cube is in the air when the press arrives.
		Play.Run("move player 0 3 0");
		Play.Find("clicks").SendMessage("OnMouseDown");
		Play.Run("wait 0.5", "move player 0 1 0", "wait 0.5");
		Play.Find("clicks").SendMessage("OnMouseUp");
		// Neither the press nor the later release has any effect: there is no velocity, the squash
		// leaves the scale at 0.5, and no sound is added.
		Assert.Equal(Vector3.zero, Play.Velocity("player"));
		Assert.Equal(0.5f, Play.Find("player").transform.localScale.y);
		Assert.Equal(heard, Host.Sounds.Count);

		// The super cube's own branches.
		Play.Start("super");
		// Waiting 2.4 s lets the countdown finish, so that `detectclicks` is shown and accepts
		// presses.
		Play.Run("wait 2.4");
		Near(new Vector3(15, 15 * 8, 0) * 0.02f, Hold("detectclicks", "player2", 0.2f));
		Near(new Vector3(307.5f, 307.5f * 1.6f, 0) * 0.02f, Hold("detectclicks", "player2", 2.5f));
		// A press in the air, released once the miss has put the cube back on its block.
		Play.Run("move player2 0 3 0", "touch player2 deadsuper", "wait 0.02", "hold detectclicks 1");
		// Touching `deadsuper` returns the cube to `start`, and the hold that follows moves
		// nothing.
		Assert.Equal(Play.At("start"), Play.At("player2"));
		Assert.Equal(Vector3.zero, Play.Velocity("player2"));
	}

	[Fact]
	public void LandingsAreGradedByWhereThePlayerStands()
	{
		GameCreator gameCreator = Play.Jump();
		// On the first block, from -0.5 to 0.5: quarters are 0.25 wide.
		string Grade(bool onX, float at)
		{
			gameCreator.a = onX ? 1 : 0;
			gameCreator.b = onX ? 0 : 1;
			gameCreator.test = gameCreator.etest = -0.5f;
			gameCreator.test3 = gameCreator.etest3 = 0.5f;
			gameCreator.test5 = gameCreator.etest5 = 0;
			gameCreator.test2 = gameCreator.etest2 = 0.25f;
			Play.Find("player").transform.position = onX ? new Vector3(at, 1, 0) : new Vector3(0, 1, at);
			Play.Run("touch player specblock");
			return Play.Text("plus1");
		}
		foreach (bool onX in new[] { true, false })
		{
			// 0.1 lies within a quarter of the centre, so the landing is worth 2.
			Assert.Equal("+2", Grade(onX, 0.1f));
			Assert.Contains(Play.Text("napoxvale"), JumpTests.Centre);
			Assert.Equal("+2", Grade(onX, -0.2f));
			Assert.Equal("+1", Grade(onX, -0.4f));
			Assert.Contains(Play.Text("napoxvale"), JumpTests.Quarter);
			Assert.Equal("+1", Grade(onX, 0.4f));
			Assert.Contains(Play.Text("napoxvale"), JumpTests.Quarter);
			// 0.5 is the block's very edge, so it scores 1 and draws the edge words.
			Assert.Equal("+1", Grade(onX, 0.5f));
			Assert.Contains(Play.Text("napoxvale"), JumpTests.Edge);
		}
		// Each axis grades 2 + 2 + 1 + 1 + 1 = 7, so both axes together give 14.
		Assert.Equal(2 * (2 + 2 + 1 + 1 + 1), Play.Get<Score>("specblock").Score_player);

		// Not graded off the block's top, nor in the air.
		Play.Find("player").transform.position = new Vector3(0, 1.2f, 0);
		Play.Run("touch player specblock");
		Play.Find("player").transform.position = new Vector3(0, 3, 0);
		Play.Run("touch player specblock");
		// Both extra touches left the total at 14.
		Assert.Equal(14, Play.Get<Score>("specblock").Score_player);
	}

	[Fact]
	public void EachLandingPlacesTheNextBlockOnTheDrawnAxis()
	{
		GameCreator gameCreator = Play.Jump();
		bool[] axesSeen = new bool[2];
		// Thirty landings, with a fresh random axis, gap, size and coin each time. Each iteration
		// checks one landing's block placement, size and coin.
		for (int i = 0; i < 30; i++)
		{
			GameObject coinBefore = gameCreator.newcoin;
			Play.Run("touch player specblock");
			bool onX = gameCreator.a >= gameCreator.b;
			axesSeen[onX ? 0 : 1] = true;
			Transform block = gameCreator.inst_obj.transform;
			Vector3 spec = Play.At("specblock");
			// The next block lies 1.6 to 3.5 away along x, or 1.6 to 3 along z, and stays on that
			// axis.
			Assert.InRange(onX ? spec.x : spec.z, 1.6f, onX ? 3.5f : 3f);
			Assert.Equal(0, onX ? spec.z : spec.x);
			// Each new block is 0.1 to 0.4 narrower than a unit block, and `specblock` takes on
			// the same size.
			Assert.InRange(1 - block.localScale.x, 0.0999f, 0.4001f);
			Assert.Equal(block.localScale.x, Play.Find("specblock").transform.localScale.x);
			// A coin is expected only for these values of `randcoin`, and the sets differ by axis.
			// `newcoin` must change exactly when a coin is drawn.
			bool coinDrawn = (onX ? new[] { 1, 3, 7 } : new[] { 1, 7, 9 }).Contains(gameCreator.randcoin);
			Assert.Equal(coinDrawn, !ReferenceEquals(coinBefore, gameCreator.newcoin));
			// Slid in after 0.5 s; the last slide steps end 1 s after the landing.
			Play.Run("wait 1.1");
			Assert.InRange(block.position.y, -0.05f, 0);
			Assert.Equal(onX ? spec.x : spec.z, onX ? block.position.x : block.position.z, 3);
			Assert.InRange(onX ? block.position.z : block.position.x, -0.05f, 0.05f);
			// A drawn coin sits one unit above the block once the block has slid in.
			if (coinDrawn) Assert.True((block.position + Vector3.up - gameCreator.newcoin.transform.position).magnitude < 0.1f);
		}
		// Both axes must have been drawn at least once in 30 landings.
		Assert.Equal(new[] { true, true }, axesSeen);

		// After a touch on `Fail`, a landing creates no new block and `inst_obj` does not change.
		Play.Run("touch player Fail");
		GameObject last = gameCreator.inst_obj;
		int blocks = Host.Objects.Count(o => o.name == "block(Clone)");
		Play.Run("touch player specblock");
		Assert.Same(last, gameCreator.inst_obj);
		Assert.Equal(blocks, Host.Objects.Count(o => o.name == "block(Clone)"));
	}

	[Fact]
	public void MusicNoSilencesEverySound()
	{
		Play.Start("jump");
		// The Music preference is set to "no" before the scene reloads. The sequence then charges
		// a jump, lands until a coin appears, takes it, and moves on to the super round.
		Play.Run("pref Music no", "load jump", "wait 1.2", "hold clicks 0.5", "move player 0 1 0");
		Assert.NotNull(JumpTests.LandUntilCoin("coin(Clone)"));
		Play.Run("touch player coin(Clone)", "load super", "wait 2.4", "hold detectclicks 0.5");
		Play.Run(JumpTests.MoveTo("player2", Play.At("target") + Vector3.up), "touch player2 target");
		// This spawns coins by hand, and the last clone is touched so that a coin pickup in super
		// is exercised too.
		Play.Get<Goscript>("target").CoinSpawn();
		Play.Run("touch player2 " + Host.Objects.Last(o => o.name.EndsWith("(Clone)")).name);
		Assert.True(Play.Get<Collectcoinsuper>("player2").coinssup > 0);
		// 33 s outlasts the 30 s round and its return to `jump`, yet the sound log stays empty
		// throughout.
		Play.Run("wait 33");
		Assert.Equal("jump", Host.Scene);
		Assert.Empty(Host.Sounds);
	}

	[Fact]
	public void RussianTextsWithARussianLocale()
	{
		// The locale string passed to `Play.Jump` selects the Russian texts and the Russian
		// objects.
		Play.Jump("ru_RU.UTF-8");
		Assert.Equal(new[] { "Недостаточно денег !", "Недостаточно денег !", "Для продолжения" }, new[] { Play.Text("NoMoney"), Play.Text("NoMoney2"), Play.Text("ToCont") });
		Assert.True(Play.Find("Rus").activeSelf && Play.Find("RusBut").activeSelf && Play.Find("RusBut2").activeSelf);
		Assert.False(Play.Find("Eng").activeSelf || Play.Find("EngBut").activeSelf || Play.Find("EngBut2").activeSelf);
		Play.Run("touch player specblock");
		Assert.Contains(Play.Text("napoxvale"), new[] { "Было опасно!", "Чуть не упал!", "Старайся лучше!", "Повезло!", "На краю!", "Все получится!" });

		Play.Run("load super", "wait 2.4", "touch player2 deadsuper", "wait 0.05");
		// These are the Russian versions of `SuperTests.Encouragements`, in the same order.
		Assert.Contains(Play.Text("plus"), new[] { "Попробуй еще раз!", "Не сдавайся!", "Ты сможешь!", "Еще разок!", "Почти получилось!", "Старайся лучше!" });
		// Cutting the time left to 0.52 makes the end text appear within the next 0.05 s wait.
		Play.Get<Timer>("Main Camera").timeRemainingEnd = 0.52f;
		Play.Run("wait 0.05");
		Assert.Equal("Время вышло!", Play.Text("endtime"));
	}

	[Fact]
	public void ShowPrintsEveryPlaceWithItsTurnAndAFrozenRotation()
	{
		Play.Jump();
		Play.Run("move player 1.5 1.5 0.5", "wait 0.02");
		string shown = Commands.Run("show");
		// `show` prints two decimals per component, and objects such as `gamecanvas` are left out.
		Assert.Contains("Fon at (12.60, 0.00, 0.50) scale (1.00, 1.00, 1.00)" + System.Environment.NewLine, shown);
		Assert.Contains("player at (1.50, 1.50, 0.50) scale (0.50, 0.50, 0.50) rotation (0.00, 60.00, 0.00) velocity", shown);
		Assert.DoesNotContain("gamecanvas at", shown);

		Play.Start("super");
		Play.Run("wait 2.5", "touch player2 groundblock");
		// A cube that has landed on the ground block reports "rotation frozen" where it would
		// otherwise print its angles.
		Assert.Contains("player2 at (0.00, 1.00, 0.00) scale (0.50, 0.50, 0.50) velocity (0.00, 0.00, 0.00) rotation frozen", Commands.Run("show"));
	}
}
