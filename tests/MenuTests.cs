/*
 * Checks the menu scene: what the start prints for Play Games sign-in and the AdMob banner, the
 * settings panel, music and sound switches saved in PlayerPrefs, the rate link, and the rewarded
 * video's coins. `started` holds what the Session constructor captured while the game first
 * started.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
	[Fact]
	public void MenuShowsCoinsSignsInAndShowsTheBanner()
	{
		Assert.Contains("Play Games: signed in", started);
		Assert.Contains("AdMob started for the app ca-app-pub-0000000000000000~0000000000", started);
		Assert.Contains("AdMob banner shown at the Top", started);
		PlayerPrefs.SetInt("coins", 42);
		// Going to the shop and back reloads the menu, which reads the coins from the saves.
		Run("tap Shop", "key escape");
		Assert.Equal("42", Text("Coins"));
	}

	[Fact]
	public void SettingsPanelShowsAndHides()
	{
		var panel = GameObject.Find("SettingsPanel").GetComponent<Animator>();
		Run("tap Settings");
		// The panel follows the animator's mShow flag, and each tap flips it.
		Assert.True(panel.bools["mShow"]);
		Run("tap Settings");
		Assert.False(panel.bools["mShow"]);
	}

	[Fact]
	public void MusicIsSavedPlaysAndShowsAtTheNextStart()
	{
		Assert.Contains("sound: music", Run("tap Music"));
		// PrefMusic 1 means music on; it survives the menu reload and sets the toggle there.
		Assert.Equal(1, PlayerPrefs.GetInt("PrefMusic"));
		Assert.Contains("sound: music", Run("tap Shop", "key escape"));
		Assert.True(GameObject.Find("Music").GetComponent<UnityEngine.UI.Toggle>().isOn);
		Run("tap Music");
		Assert.Equal(0, PlayerPrefs.GetInt("PrefMusic"));
		Assert.False(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void NoSoundPlaysWhileSoundIsOff()
	{
		Run("tap Sound");
		// PrefSound 1 means sound off here, so rating, playing and losing a game then print no
		// sound line.
		Assert.Equal(1, PlayerPrefs.GetInt("PrefSound"));
		string played = Run("tap Vote", "tap Play") + Drop() + Drop() + Drop(3f);
		// y 0 shows the game really ended, so the game-over sound was also kept silent.
		Assert.Equal(0f, At("GameOverScreen").y);
		Assert.DoesNotContain("sound:", played);
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Assert.Contains("open market://details?id=net.example.burgers", Run("tap Vote"));
	}

	[Fact]
	public void AchievementsShowWhenSignedIn()
	{
		Assert.Contains("Play Games achievements:", Run("tap Achievements"));
	}

	[Fact]
	public void LeaderboardsShowWhenSignedIn()
	{
		Assert.Contains("Play Games leaderboards:", Run("tap Leaderboard"));
	}

	[Fact]
	public void RewardedVideoAdds150Coins()
	{
		// Coins start at 0 from cleared saves, so one video leaves exactly 150.
		Run("tap Video150");
		Assert.Equal("150", Text("Coins"));
		Assert.Equal(150, PlayerPrefs.GetInt("coins"));
	}
}
