/*
 * Plays whole games through the Session helpers and checks scores, coins, saved records, Play
 * Games reports, freeze pieces, pause and the game-over screen. Each test starts from cleared
 * saves and taps Play. Drop then times each tap from the moving piece's distance to the centre.
 * Drop(3f) taps three units late, which the tests use to miss and end the game. The text that Run
 * returns is searched for grades, sounds, scene loads and reported values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Session
{
	/// <summary>
	/// The four ingredients that appear without any purchase; ShopTests shows a bought mushroom
	/// joining them.
	/// </summary>
	static readonly string[] Free = { "bun(Clone)", "cutlet(Clone)", "cheese(Clone)", "bacon(Clone)" };

	[Fact]
	public void PiecesComeInTurnScoreEarnAndRaiseTheCamera()
	{
		Run("tap Play");
		// The first piece starts on the left at x -9.94, checked to three decimals.
		Assert.Equal(-9.94f, Piece().transform.position.x, 3);
		string landed = Drop();
		// After a drop the next piece comes from the other side, starting at z 10.
		Assert.Equal(10f, Piece().transform.position.z);
		// The grade may print on the tap or during the following frame, so both outputs are
		// searched.
		Assert.Contains("Awesome!", landed + Run("wait 1"));
		Drop();
		Drop();
		Drop();
		Run("wait 1");
		// Four centred drops score 4 and earn 5 coins each, 20 in all, and the record follows the
		// score.
		Assert.Equal(new[] { "4", "20", "4" }, new[] { Text("Score"), Text("Coins"), Text("Record") });
		Assert.Equal(20, PlayerPrefs.GetInt("coins"));
		Assert.Equal(4, PlayerPrefs.GetInt("record"));
		Assert.Equal(15f, At("Camera").y);
		Assert.All(Engine.Objects.Where(o => o.name.EndsWith("(Clone)")), o => Assert.Contains(o.name, Free));
		// Tapping three units past the centre misses and ends the game, so the leaderboard report
		// carries the height 4.
		Drop(3f);
		Assert.Contains(GPGSIds.leaderboard_max_tower_height + "=4", Run("tap Exit", "tap Leaderboard"));
	}

	[Fact]
	public void FreezePieceSplashesAndLocksTheStack()
	{
		Run("tap Play");
		// Nine ordinary pieces come first; the tenth carries a freezecube.
		for (int i = 0; i < 9; i++)
			Drop();
		Assert.NotNull(Piece().GetComponent<freezecube>());
		Assert.Contains("sound: splash", Drop() + Run("wait 1"));
		// Once it lands, the freezecube is gone and all ten pieces are tagged freeze and made
		// kinematic, so they stop moving.
		Assert.Empty(Object.FindObjectsOfType(typeof(freezecube)));
		var locked = GameObject.FindGameObjectsWithTag("freeze");
		Assert.Equal(10, locked.Length);
		Assert.All(locked, o => Assert.True(o.GetComponent<Rigidbody>().isKinematic));
		// The freeze piece adds nothing to the score; scoring resumes with the next piece.
		Assert.Equal("9", Text("Score"));
		Drop();
		Assert.Equal("10", Text("Score"));
	}

	[Fact]
	public void BoughtFreezeLevelBringsFreezePiecesSooner()
	{
		// s12 holds the bought freeze level, here 8, the top level the shop sells.
		PlayerPrefs.SetInt("s12", 8);
		Run("tap Play");
		var freezes = new List<int>();
		for (int piece = 1; piece <= 15; piece++)
		{
			if (Piece().GetComponent<freezecube>() != null)
				freezes.Add(piece);
			Drop();
		}
		// The count starts at 1, so the first comes after one piece has scored, then after 4 and 6.
		Assert.Equal(new[] { 2, 7, 14 }, freezes);
	}

	[Fact]
	public void MissedPieceIsReplacedAndTheGroundEndsTheGame()
	{
		// Letting 290 frames pass without a tap makes the first piece go by, setting mMissCube.
		Run("tap Play", "wait 290");
		Assert.True(GameManager.mMissCube);
		// The replacement starts at x 0 instead of the usual left start.
		Assert.Equal(0f, Piece().transform.position.x);
		Drop();
		string over = Drop(3f);
		Assert.Contains("sound: gameover", over);
		Assert.Equal(new Vector3(0f, 0f, 0f).ToString(), At("GameOverScreen").ToString());
		// Only the one scored drop counts toward the coins, giving 5.
		Assert.Equal("5", Text("GameOverCoins"));
		Assert.Contains(GPGSIds.leaderboard_max_earning_of_coins + "=5", Run("tap Exit", "tap Leaderboard"));
	}

	[Fact]
	public void AchievementsForHeightCoinsAndNoMiss()
	{
		Run("tap Play");
		// Stops as soon as the score reads 100, with 110 tries as the bound.
		for (int i = 0; i < 110 && Text("Score") != "100"; i++)
			Drop();
		Drop(3f);
		string kept = Run("tap Exit", "tap Achievements");
		// Each report ends in a progress value. 100 centred drops at 5 coins each reach the
		// 500-coin goal, and with no miss the no-miss achievement is reported too, while height
		// 150 is never reported.
		Assert.Contains(GPGSIds.achievement_height_100 + "=100", kept);
		Assert.DoesNotContain(GPGSIds.achievement_height_150, kept);
		Assert.Contains(GPGSIds.achievement_coins_500 + "=100", kept);
		Assert.Contains(GPGSIds.achievement_dont_miss_anything + "=100", kept);
	}

	[Fact]
	public void ShotGradesAtTheirLimits()
	{
		Run("tap Play");
		var coins = new List<string>();
		// Left pieces vary x and right ones z; the second game swaps the values between the sides.
		foreach (float[] offsets in new[] { new[] { 0.029f, 0.031f, 0.099f, 0.101f, 0.199f, 0.201f }, new[] { 0.031f, 0.029f, 0.101f, 0.099f, 0.201f, 0.199f } })
		{
			foreach (float offset in offsets)
			{
				Vector3 p = Piece().transform.position;
				// Each piece is set at the offset on its moving axis, with the other axis at 0,
				// and then tapped.
				Piece().transform.position = GameManager.mIsLeftCube ? new Vector3(offset, p.y, 0f) : new Vector3(0f, p.y, offset);
				// The line ending in "!" is the grade, if there is one, and it is joined to the
				// coin total after the tap.
				coins.Add(Run("tap FULLSCREENTOUCH", "wait 1").Split('\n').FirstOrDefault(l => l.EndsWith("!")) + Text("Coins"));
			}
			Run("tap Repeat");
		}
		// The limits read: under 0.03 gives Awesome and 5 coins, under 0.1 Perfect and 3, under
		// 0.2 Nice and 2, and beyond that 1 coin with no grade. Each game earns 16, so 32 are
		// saved.
		Assert.Equal(new[] { "Awesome!5", "Perfect!8", "Perfect!11", "Nice!13", "Nice!15", "16", "Perfect!3", "Awesome!8", "Nice!10", "Perfect!13", "14", "Nice!16" }, coins);
		Assert.Equal(32, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void PauseStopsTimeAndTaps()
	{
		Run("tap Play", "wait 10", "tap Pause", "wait 1");
		// Pause sets the time scale to 0, so waits move nothing and the tap drops nothing.
		Assert.Equal(0f, Time.timeScale);
		float x = Piece().transform.position.x;
		Run("wait 20", "tap FULLSCREENTOUCH", "wait 5");
		Assert.Equal(x, Piece().transform.position.x);
		Assert.False(Piece().GetComponent<Rigidbody>().useGravity);
		Run("tap Resume", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		// After Resume the piece moves on to the right again.
		Assert.True(Piece().transform.position.x > x);
	}

	[Fact]
	public void GameOverScreenDoublesCoinsPlaysAgainAndExits()
	{
		Run("tap Play");
		Drop();
		Drop(3f);
		// X2 doubles the 5 earned coins, saves 10, and moves its own button to x 1500.
		Run("tap X2");
		Assert.Equal(10, PlayerPrefs.GetInt("coins"));
		Assert.Equal("5 + 5", Text("GameOverCoins"));
		Assert.Equal(1500f, At("X2").x);
		Assert.Contains("scene game", Run("tap Repeat"));
		// Repeat reloads the game scene, with the game-over screen back at y 2000.
		Assert.Equal(2000f, At("GameOverScreen").y);
		Assert.Contains("scene menu", Run("tap Exit"));
	}

	[Fact]
	public void EscapeLeavesTheGameAndLiftsAPause()
	{
		Run("tap Play", "tap Pause", "wait 1");
		// Escape goes to the menu even while paused, and it sets the time scale back to 1.
		Assert.Contains("scene menu", Run("key escape"));
		Assert.Equal(1f, Time.timeScale);
	}
}
