using System.Linq;
using Xunit;

/// <summary>A run in the game scene, and the rules it rests on.</summary>
public class GameTests
{
	/// <summary>Plays the first wall with the pose as it stands (a crash) up to the dead screen.</summary>
	const string ToGameOver = "wait 9.5";

	[Fact]
	public void RunCountsScoreShowsPoseAndAnimates()
	{
		HostRun run = new HostRun("look; wait 3; look; wait 0.6; look", "game");
		Assert.Contains("AdMob: Banner ad loaded at Bottom", run.Output);
		Assert.Contains("image ReadyGo ready", run.Looks[0]);
		Assert.Contains("image ReadyGo go", run.Looks[1]);
		// Look 1 comes 3 s in, and the score has to fall between 1800 and 1950 by then.
		Assert.InRange(run.Number(1, "text Score: Score: "), 1800, 1950);
		Assert.Contains("image Advert aviso2", run.Looks[1]);
		Assert.Contains("audio ingame at volume 0.4", run.Looks[1]);
		// Scenery off its start at 8 and the Hand away from y 300 show the scene has moved since
		// the first frame.
		Assert.DoesNotContain("renderer Scenery at 8 ", run.Looks[1]);
		Assert.NotEqual(300, run.Y(1, "Hand"));
		// Matches takes a regular expression, but this pattern has no special characters, so it
		// works as a substring check.
		Assert.Matches("renderer Cactus at 0 0 0 scale", run.Looks[1]);
		// The ReadyGo image must be gone by 3.6 s.
		Assert.DoesNotContain("image ReadyGo", run.Looks[2]);
	}

	[Fact]
	public void TapsAndSwipesPoseTheLimbs()
	{
		HostRun run = new HostRun("wait 3.5; tap rightHand; look; tap rightHand; look; tap rightHand; look; tap rightHand; look; swipe leftHand down; look; swipe leftHand down; look; swipe leftHand up; look; tap rightFoot; look; tap rightFoot; look; swipe leftHand up leftFoot; look", "game");
		// Four taps step the right hand through Rect, Down, Rect, Up in that order.
		string[] rightHand = { "Rect", "Down", "Rect", "Up" };
		for (int i = 0; i < 4; i++)
		{
			// Exactly one rightHand renderer per look, so each pose replaces the last one.
			Assert.Single(run.Looks[i].Split('\n'), line => line.StartsWith("renderer rightHand"));
			Assert.Contains("renderer rightHand" + rightHand[i] + " at", run.Looks[i]);
		}
		Assert.Contains("audio girobrazo", run.Looks[0]);
		// Each swipe moves the left hand one step. Down reaches Rect, then Down, and up from Down
		// stops at Rect.
		Assert.Contains("renderer leftHandRect at", run.Looks[4]);
		Assert.Contains("renderer leftHandDown at", run.Looks[5]);
		Assert.Contains("renderer leftHandRect at", run.Looks[6]);
		Assert.DoesNotContain("renderer leftHandDown", run.Looks[6]);
		Assert.Contains("renderer rightFootRect at", run.Looks[7]);
		// The foot's particles start only once it reaches Down, not at Rect.
		Assert.DoesNotContain("particles rightFootDown", run.Looks[7]);
		Assert.Contains("renderer rightFootDown at", run.Looks[8]);
		Assert.Contains("particles rightFootDown", run.Looks[8]);
		// A second finger's tap on a foot while a hand is held does not resolve the hand's swipe.
		Assert.Contains("renderer leftHandUp at", run.Looks[9]);
		Assert.Contains("renderer leftFootRect at", run.Looks[9]);
	}

	[Fact]
	public void MatchingPosesPassWallsAtShorteningIntervals()
	{
		// Look 0 is at 6.9 s. The second pose is set right after it, and the Whoosh must fall
		// between 9.7 s and 9.85 s.
		HostRun run = new HostRun("tap leftHand; wait 6.9; look; tap rightHand; swipe leftHand up; wait 2.8; look; wait 0.15; look; wait 2; look", "game");
		Assert.Contains("image Advert aviso5", run.Looks[0]);
		// No finish_him means the pose from one left-hand tap passed the first wall.
		Assert.DoesNotContain("finish_him", run.Looks[0]);
		Assert.DoesNotContain("image Hand", run.Looks[0]);
		Assert.DoesNotContain("audio Whoosh", run.Looks[1]);
		Assert.Contains("audio Whoosh", run.Looks[2]);
		Assert.Contains("image Advert aviso2", run.Looks[3]);
		Assert.DoesNotContain("finish_him", run.Output);
	}

	[Fact]
	public void CrashBreaksLimbsAndTapsJuggleTheCactus()
	{
		// Looks 0 to 3 fall at 6.7, 7.2, 7.8 and 8.4 s, and a cactus tap comes before each of the
		// last three.
		HostRun run = new HostRun("wait 6.7; look; wait 0.5; tap Cactus; look; wait 0.6; tap Cactus; look; wait 0.6; tap Cactus; look; wait 0.6; tap Cactus; " + ToGameOver, "game");
		Assert.Contains("audio finish_him", run.Looks[0]);
		Assert.DoesNotContain("renderer leftHandUp at 1.3 0.5", run.Looks[0]);
		Assert.Contains("renderer rightHandUp at -1.3 0.5", run.Looks[0]);
		Assert.Contains("particles leftHandUpJuice", run.Looks[0]);
		Assert.DoesNotContain("image Arrow", run.Looks[0]);
		Assert.DoesNotContain("image Advert", run.Looks[0]);
		Assert.Contains("image Push", run.Looks[0]);
		Assert.True(run.Y(0, "Cactus") > 0);
		// Over those 0.5 s and one tap, the score must rise by 5000 to 5500.
		Assert.InRange(run.Number(1, "text Score: Score: ") - run.Number(0, "text Score: Score: "), 5000, 5500);
		Assert.Contains("Jumping cactus", run.Looks[1]);
		Assert.Contains("image Cactuality cactuality1", run.Looks[1]);
		Assert.DoesNotContain("renderer rightHandUp at -1.3 0.5", run.Looks[1]);
		Assert.Contains("image Cactuality cactuality2", run.Looks[2]);
		Assert.DoesNotContain("renderer rightFootDown at -0.5 -1.5", run.Looks[2]);
		Assert.Contains("image Cactuality cactuality3", run.Looks[3]);
		Assert.DoesNotContain("Its a pickle!", run.Looks[3]);
		// The cactus is tapped four times, but Jumping cactus is reported only once.
		Assert.Equal(1, run.Count("Jumping cactus"));
		Assert.Contains("Its a pickle!", run.Looks[4]);
		Assert.Contains("Bronce roller", run.Looks[4]);
	}

	[Fact]
	public void FifthNewFlyingPoseUnlocksFlyingCactus()
	{
		// The first two runs share one pose, so the sixth run brings only the fifth distinct pose.
		string[] poses = { "", "", "tap rightHand", "tap rightFoot", "tap leftFoot", "tap rightFoot; tap leftFoot" };
		// Each run is its pose, ToGameOver and a look, and Retry joins the runs; an empty pose
		// leaves an empty command before the wait.
		HostRun run = new HostRun(string.Join("; tap Retry; ", poses.Select(pose => pose + "; " + ToGameOver + "; look")), "game");
		for (int i = 0; i < 5; i++)
			Assert.DoesNotContain("Flying cactus", run.Looks[i]);
		Assert.Contains("Flying cactus", run.Looks[5]);
		Assert.Contains("achievement ACHIEVEMENT_ID_FLYING_CACTUS unlocked", run.Looks[5]);
	}

	[Fact]
	public void FallingOntoTheGroundEndsTheRun()
	{
		// The run must already be over at 9 s, half a second before ToGameOver ends.
		HostRun run = new HostRun("wait 9; look; wait 1; look", "game");
		int score = run.Number(0, "text FinalScore: Your score: ");
		Assert.Contains("Play Games: score " + score + " submitted to LEADERBOARD_ID_SCORE", run.Looks[0]);
		Assert.Contains("No more roller", run.Looks[0]);
		Assert.Contains("Diploma", run.Looks[0]);
		// A run without cactus taps earns No more roller but never Bronce roller.
		Assert.DoesNotContain("Bronce roller", run.Output);
		Assert.Contains("audio main theme at volume 0.4", run.Looks[0]);
		Assert.Contains("audio gameover", run.Looks[0]);
		Assert.Contains("image Retry", run.Looks[0]);
		Assert.DoesNotContain("image Pause", run.Looks[0]);
		// The cactus keeps the same y from 9 s to 10 s, so it stays still once it is down.
		Assert.Equal(run.Y(0, "Cactus"), run.Y(1, "Cactus"));
	}

	[Fact]
	public void PauseStopsTimeAndExitsToTheMenuAfterAnAd()
	{
		HostRun run = new HostRun("wait 1; key Escape; look; wait 1; look; tap Resume; wait 1; look; key Escape; tap Exit; look; tap No; look; tap Exit; tap Yes", "game");
		Assert.Contains("image Resume", run.Looks[0]);
		Assert.DoesNotContain("image Pause", run.Looks[0]);
		Assert.DoesNotContain("particles", run.Looks[0]);
		// While paused, the score does not change over a whole second.
		Assert.Equal(run.Number(0, "text Score2: Score: "), run.Number(1, "text Score2: Score: "));
		// After 3 s the score is 1800 to 1950, about 600 to 650 a second, so one resumed second
		// adds 600 to 700.
		Assert.InRange(run.Number(2, "text Score: Score: ") - run.Number(1, "text Score2: Score: "), 600, 700);
		Assert.Contains("particles rightFootDown", run.Looks[2]);
		Assert.Contains("text ExitQuestion", run.Looks[3]);
		Assert.Contains("image Yes", run.Looks[3]);
		Assert.DoesNotContain("image Yes", run.Looks[4]);
		Assert.Contains("Ads: an ad was shown", run.Looks[5]);
		Assert.EndsWith("scene principal_menu\n", run.Looks[5]);
		// A second Escape while paused leaves for the menu after an ad, without the Exit dialog.
		HostRun again = new HostRun("key Escape; key Escape", "game");
		Assert.Contains("Ads: an ad was shown\nFinished\nscene principal_menu", again.Output);
	}

	[Fact]
	public void OptionsKeepBothIconSetsInStep()
	{
		// The toggles are set on the pause screen and then checked on the dead screen's second
		// icon set.
		HostRun run = new HostRun("key Escape; tap Music; tap Sound; tap Quality; look; tap Resume; " + ToGameOver + "; tap Options; look; tap Sound2; tap Music2; tap Quality2; look; tap OptionsBack; look; tap Sound2", "game");
		Assert.Contains("image Music music_off", run.Looks[0]);
		Assert.Contains("listener volume 0", run.Looks[0]);
		Assert.Contains("quality level 2", run.Looks[0]);
		Assert.Contains("image Sound2 sound_off", run.Looks[1]);
		Assert.Contains("image Music2 music_off", run.Looks[1]);
		Assert.Contains("image Quality2 quality_off", run.Looks[1]);
		// The trailing newline keeps volume 0 from also matching 0.4.
		Assert.Contains("audio main theme at volume 0\n", run.Looks[1]);
		Assert.Contains("image Sound2 sound_on", run.Looks[2]);
		Assert.Contains("image Music2 music_on", run.Looks[2]);
		Assert.Contains("audio main theme at volume 0.4", run.Looks[2]);
		Assert.Contains("listener volume 1", run.Looks[2]);
		Assert.Contains("quality level 3", run.Looks[2]);
		Assert.DoesNotContain("image Sound2", run.Looks[3]);
		Assert.Contains("image Retry", run.Looks[3]);
		// Once Options is closed, Sound2 can no longer be pressed.
		Assert.EndsWith("Sound2 cannot be pressed\n", run.Output);
	}

	[Fact]
	public void DeadScreenSharesTheScoreRetriesAndLeaves()
	{
		HostRun run = new HostRun(ToGameOver + "; look; tap ShareFacebook; tap ShareTwitter; tap Leaderboard; tap MoreGames; tap Retry; wait 3; look; " + ToGameOver + "; tap Menu; wait 0.1; look", "game");
		int score = run.Number(0, "text FinalScore: Your score: ");
		// The expected text uses a typographic apostrophe, and it has to match exactly.
		Assert.Contains("Facebook: posted \"Roller Cactus: I’ve scored " + score + " in Roller Cactus 3D", run.Looks[1]);
		Assert.Contains("Analytics: event Facebook/score", run.Looks[1]);
		Assert.Contains("Twitter: tweeted \"I’ve scored " + score + " in", run.Looks[1]);
		Assert.Contains("Analytics: event Twitter/score", run.Looks[1]);
		Assert.Contains("Play Games: leaderboard LEADERBOARD_ID_SCORE: best " + score, run.Looks[1]);
		Assert.Contains("Opened http://games.example/", run.Looks[1]);
		// Retry shows an ad before it loads the game scene again.
		Assert.Contains("Ads: an ad was shown\nFinished\nscene game", run.Looks[1]);
		Assert.InRange(run.Number(1, "text Score: Score: "), 1800, 1950);
		Assert.Contains("Ads: an ad was shown\nFinished\nscene principal_menu", run.Looks[2]);
		Assert.Contains("audio main theme at volume 0.4", run.Looks[2]);
	}
}
