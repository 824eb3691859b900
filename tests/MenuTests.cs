using Xunit;

/// <summary>The main menu.</summary>
public class MenuTests
{
	[Fact]
	public void BootStartsServicesMusicAndOptionIcons()
	{
		HostRun run = new HostRun("look; tap Options; look");
		Assert.Contains("Analytics: session started", run.Looks[0]);
		Assert.Contains("Play Games: signed in", run.Looks[0]);
		Assert.Contains("Ads: initialised", run.Looks[0]);
		Assert.Contains("AdMob: Banner ad loaded at TOP_CENTER", run.Looks[0]);
		Assert.Contains("audio main theme at volume 0.4", run.Looks[0]);
		Assert.Contains("audio titulo", run.Looks[0]);
		Assert.Contains("image Sound sound_on", run.Looks[1]);
		Assert.Contains("image Quality quality_on", run.Looks[1]);
		Assert.Contains("image Music music_on", run.Looks[1]);
	}

	[Fact]
	public void ButtonsSlideInAndFlashWhenPressed()
	{
		// The pressed image must still show 0.1667 s after the tap and be gone 0.0167 s later.
		HostRun run = new HostRun("look; wait 2; look; tap Play; wait 0.1667; look; wait 0.0167; look");
		// At first the buttons are not yet in place. After 2 s they all sit at x 640, 100 apart
		// from y 600 down to 100.
		Assert.DoesNotContain("image Play play at 640 400", run.Looks[0]);
		Assert.DoesNotContain("image Logo logo at 640 600", run.Looks[0]);
		foreach (string placed in new[] { "Logo logo at 640 600", "Play play at 640 400", "Options options at 640 300", "Medals medals at 640 200", "Ranking ranking at 640 100" })
			Assert.Contains("image " + placed, run.Looks[1]);
		Assert.Contains("image Play play_pressed", run.Looks[2]);
		Assert.Contains("audio button", run.Looks[2]);
		Assert.Contains("image Play play at", run.Looks[3]);
	}

	[Fact]
	public void PlayOpensTheTutorialFirstThenLoadsTheGame()
	{
		// The first Play opens the tutorial, and only Play after TutorialExit loads the game.
		HostRun run = new HostRun("tap Play; look; tap TutorialExit; tap Play; wait 0.1; look; tap Tutorial; tap Medals");
		Assert.Contains("Good boy", run.Looks[0]);
		Assert.Contains("achievement ACHIEVEMENT_ID_PLACEHOLDER unlocked", run.Looks[0]);
		Assert.Contains("image TutorialImage tutorial1", run.Looks[0]);
		Assert.Contains("scene game", run.Looks[1]);
		Assert.Contains("audio ingame at volume 0.4", run.Looks[1]);
		// Good boy is reported once, even though the tutorial is opened again.
		Assert.Equal(1, run.Count("Good boy"));
	}

	[Fact]
	public void TutorialPagesGoForwardBackAndPlay()
	{
		// TutorialNext cannot be pressed until the tutorial is open.
		HostRun run = new HostRun("tap TutorialNext; tap Tutorial; look; tap TutorialNext; look; tap TutorialNext; look; tap TutorialBack; look; tap TutorialExit; look; tap Tutorial; tap TutorialNext; tap TutorialNext; tap TutorialPlay");
		Assert.Contains("TutorialNext cannot be pressed", run.Looks[0]);
		Assert.Contains("text generalText: Swipe on the branches", run.Looks[0]);
		Assert.DoesNotContain("image TutorialBack", run.Looks[0]);
		Assert.Contains("image TutorialImage tutorial2", run.Looks[1]);
		Assert.Contains("text generalText: Be careful", run.Looks[1]);
		Assert.Contains("image TutorialBack", run.Looks[1]);
		Assert.Contains("image TutorialImage tutorial3", run.Looks[2]);
		Assert.Contains("text generalText: If you want", run.Looks[2]);
		Assert.Contains("image TutorialPlay", run.Looks[2]);
		Assert.DoesNotContain("image TutorialNext", run.Looks[2]);
		Assert.Contains("image TutorialImage tutorial2", run.Looks[3]);
		Assert.DoesNotContain("image TutorialPlay", run.Looks[3]);
		// This drops the menu's own Tutorial button, so any Tutorial left means part of the
		// tutorial is still on screen.
		Assert.DoesNotContain("Tutorial", run.Looks[4].Replace("image Tutorial tutorial", ""));
		Assert.EndsWith("scene game\n", run.Output);
	}

	[Fact]
	public void OptionsToggleMusicSoundAndQualityThenClose()
	{
		HostRun run = new HostRun("tap Options; tap Play; tap Music; tap Sound; tap Quality; look; tap Music; tap Sound; tap Quality; look; tap OptionsBack; look; tap Play; look");
		// While Options is open, the Play button does not respond.
		Assert.Contains("Play cannot be pressed", run.Looks[0]);
		Assert.Contains("image Sound sound_off", run.Looks[0]);
		Assert.Contains("image Quality quality_off", run.Looks[0]);
		Assert.Contains("image Music music_off", run.Looks[0]);
		// The trailing newline keeps volume 0 from also matching 0.4.
		Assert.Contains("audio main theme at volume 0\n", run.Looks[0]);
		Assert.Contains("listener volume 0\n", run.Looks[0]);
		Assert.Contains("quality level 2", run.Looks[0]);
		Assert.Contains("image Sound sound_on", run.Looks[1]);
		Assert.Contains("image Music music_on", run.Looks[1]);
		Assert.Contains("audio main theme at volume 0.4", run.Looks[1]);
		Assert.Contains("listener volume 1", run.Looks[1]);
		Assert.Contains("quality level 3", run.Looks[1]);
		Assert.DoesNotContain("image Sound", run.Looks[2]);
		// After Options closes, the first Play still opens the tutorial.
		Assert.Contains("Good boy", run.Looks[3]);
	}

	[Fact]
	public void MedalsAndRankingReachPlayGames()
	{
		// Medals must first list no achievements, then list the one unlocked by the tutorial.
		HostRun run = new HostRun("tap Medals; tap Play; tap TutorialExit; tap Medals; tap Ranking; tap RankingBack");
		Assert.Contains("Play Games: achievements: none", run.Output);
		Assert.Contains("Play Games: achievements: ACHIEVEMENT_ID_PLACEHOLDER unlocked", run.Output);
		Assert.Contains("Play Games: leaderboard LEADERBOARD_ID_SCORE", run.Output);
		Assert.Contains("RankingBack cannot be pressed", run.Output);
	}

	[Fact]
	public void SharingPostsAndLogsEachEvent()
	{
		HostRun run = new HostRun("tap Facebook; tap Twitter; tap MoreGames");
		// A single multi-line match checks that the Facebook steps come in this order.
		Assert.Contains("Facebook: initialised\nSetInit\nonInitFacebookComplete\nFacebook: logged in\nfacebookPost\nFacebook: posted \"Roller Cactus: Have you ever seen a cactus on skates?\"", run.Output);
		Assert.Contains("Analytics: event Facebook/post", run.Output);
		Assert.Contains("Twitter: tweeted \"Have you ever seen a cactus on skates?", run.Output);
		Assert.Contains("Analytics: event Twitter/post", run.Output);
		Assert.Contains("Opened http://games.example/", run.Output);
	}
}
