/*
 * The tests script the game through HostRun with taps, waits, key presses and look snapshots, then
 * check its text output and the snapshots in Looks. The first test makes two runs that share one
 * saves location, so the second run sees the first run's settings and progress. The other tests
 * start directly in a named scene.
 */
using System.Linq;
using Xunit;

/// <summary>Saved progress, the options scene and the Play Games test screen.</summary>
public class ScreenTests
{
	[Fact]
	public void ProgressAndSettingsSurviveARestart()
	{
		// Both runs get this same saves location, which is what carries settings and progress from
		// the first run to the second.
		string saves = HostRun.NewSaves();
		string play = "tap Play; tap TutorialExit; tap Play; ";
		// Music and Sound are switched off here, and the second run's first look checks that they
		// stayed off; twelve retries make thirteen games in all.
		HostRun first = new HostRun("tap Options; tap Music; tap Sound; tap OptionsBack; " + play + "wait 9.5" + Retries(12), null, saves);
		Assert.Contains("Good boy", first.Output);
		// Count gives the number of occurrences, so this message must come exactly once across all
		// thirteen games.
		Assert.Equal(1, first.Count("No more roller"));
		// Both these messages are expected in the second run, so they must not appear on the first
		// run's progress alone.
		Assert.DoesNotContain("Need helmet", first.Output);
		Assert.DoesNotContain("Flying cactus", first.Output);
		// Four flying poses new to this run: the fifth new one only counts with the first run's pose kept.
		string poses = "tap rightHand; wait 9.5; tap Retry; tap rightFoot; wait 9.5; tap Retry; tap leftFoot; wait 9.5; tap Retry; tap rightFoot; tap leftFoot; wait 9.5; look";
		// Looks follow the order of the look commands: Looks[0] shows the options screen, Looks[1]
		// comes after the pose games, and Looks[2] after nine more retries.
		HostRun second = new HostRun("tap Options; look; tap OptionsBack; " + play + poses + Retries(9) + "; look" + Retries(75), null, saves);
		Assert.Contains("image Sound sound_off", second.Looks[0]);
		Assert.Contains("image Music music_off", second.Looks[0]);
		Assert.Contains("image Quality quality_on", second.Looks[0]);
		// The trailing newline pins the volume to exactly 0, so a value such as 0.5 would not
		// match.
		Assert.Contains("audio main theme at volume 0\n", second.Looks[0]);
		Assert.Contains("listener volume 0", second.Looks[0]);
		// Messages already given in the first run must not come again.
		Assert.DoesNotContain("Good boy", second.Output);
		Assert.DoesNotContain("No more roller", second.Output);
		Assert.Contains("Flying cactus", second.Looks[1]);
		Assert.Contains("Need helmet", second.Looks[2]);
		// Exactly one occurrence across all the games of the second run, including the 75 trailing
		// retries.
		Assert.Equal(1, second.Count("Need helmet"));
		Assert.Equal(1, second.Count("Zombie cactus"));
	}

	/// <summary>Another run from the dead screen to the next game over, n times.</summary>
	static string Retries(int n) => string.Concat(Enumerable.Repeat("; tap Retry; wait 9.5", n));

	[Fact]
	public void OptionsSceneTogglesAndStaysWithoutAMenuValue()
	{
		// Each toggle is tapped twice, so the third look should match the starting state; the null
		// second argument means no menu value.
		HostRun run = new HostRun("look; tap Sound; tap Quality; tap Music; look; tap Sound; tap Quality; tap Music; look; tap Back; wait 0.1", "options");
		Assert.Contains("image Sound sound_on", run.Looks[0]);
		Assert.Contains("image Sound sound_off", run.Looks[1]);
		Assert.Contains("image Quality quality_off", run.Looks[1]);
		Assert.Contains("image Music music_off", run.Looks[1]);
		Assert.Contains("listener volume 0", run.Looks[1]);
		// With Quality off the level reads 2, and switching it back on gives 3.
		Assert.Contains("quality level 2", run.Looks[1]);
		Assert.Contains("image Music music_on", run.Looks[2]);
		Assert.Contains("listener volume 1", run.Looks[2]);
		Assert.Contains("quality level 3", run.Looks[2]);
		// Only one line containing "scene " is allowed, so tapping Back without a menu value must
		// not load another scene.
		Assert.Equal(1, run.Count("scene "));
	}

	[Fact]
	public void EveryTestButtonReachesPlayGames()
	{
		// Each entry is an x y screen position; there are 24 taps and 24 expected lines below.
		string[] taps = { "123 680", "597 540", "123 470", "597 680", "123 610", "360 610", "123 540", "360 470", "597 470", "360 540", "597 610", "123 400",
			"360 400", "360 330", "597 330", "123 260", "360 260", "597 400", "123 330", "597 260", "123 190", "597 190", "360 190", "360 680" };
		// Escape stands for the back key, and a final look follows it.
		HostRun run = new HostRun(string.Concat(taps.Select(tap => "tap " + tap + "; ")) + "key Escape; look", "gpgs_test");
		// Lines up to and including the first one starting with "Ads:" are dropped, and blank
		// lines are removed, leaving only the Play Games responses for the exact comparison.
		string[] said = run.Output.Split('\n').SkipWhile(line => !line.StartsWith("Ads:")).Skip(1).Where(line => line != "").ToArray();
		Assert.Equal(new[] {
			"Play Games: signed in",
			"IsUserLoggedIn: True",
			"Play Games: score 100 submitted to your_leaderboard_id",
			"Play Games: metadata of leaderboard your_leaderboard_id: 1 scores",
			"Play Games: scores of leaderboard your_leaderboard_id: best 100",
			"Play Games: player's score on leaderboard your_leaderboard_id: best 100",
			"Play Games: leaderboards: your_leaderboard_id: best 100",
			"Play Games: achievement achievement_id_to_be_unlocked unlocked",
			"Play Games: achievement achievement_id_to_be_incremented at 1 steps",
			"Play Games: achievements: achievement_id_to_be_unlocked unlocked, achievement_id_to_be_incremented 1 steps",
			"Play Games: loaded achievements: achievement_id_to_be_unlocked unlocked, achievement_id_to_be_incremented 1 steps",
			"Play Games: invitation inbox: empty",
			"Play Games: room room1 with player, opponent1",
			"Play Games: reliable message of 8 bytes sent in room1 to everyone",
			"Play Games: reliable message of 8 bytes sent in room1 to opponent1",
			"Play Games: unreliable message of 8 bytes sent in room1 to everyone",
			"Play Games: unreliable message of 8 bytes sent in room1 to opponent1",
			"Play Games: room room2 with player, opponent1",
			"Play Games: left room room2",
			"Play Games: saved 8 bytes to cloud slot 0",
			"Play Games: loaded from cloud slot 0: 1 2 3 4 5 6 7 8",
			"Play Games: game saved: Saved game",
			"Play Games: saved games: Saved game (8 bytes)",
			"Play Games: signed out" }, said);
		// The back key quits on Android: the look after it never runs.
		Assert.DoesNotContain("quality level", run.Output);
	}
}
