// Stand-in for the Google Play Games plug-in (GoogleGPGS and its room, participant and leaderboard
// types). No service is reached: sign-in, scores, achievements, rooms, cloud slots and saved games
// are kept in memory for the run, and each call prints one line saying what it did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GoogleLeaderboardTimeSpan
{
	AllTime
}

public enum GoogleLeaderboardCollection
{
	Public
}

public class GoogleParticipant
{
	public string participantId;
}

public class GoogleRoom
{
	public string roomId;
	public List<GoogleParticipant> participants = new List<GoogleParticipant>();
}

public class GoogleGPGS
{
	const string Self = "player";
	static readonly GoogleGPGS instance = new GoogleGPGS();
	bool loggedIn;
	int rooms;
	GoogleRoom room;
	readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
	readonly Dictionary<string, int> achievements = new Dictionary<string, int>();
	readonly Dictionary<int, byte[]> cloud = new Dictionary<int, byte[]>();
	readonly List<string> savedGames = new List<string>();

	public static GoogleGPGS Instance() => instance;

	static void Say(string line)
	{
		Console.WriteLine("Play Games: " + line);
	}

	public void Login()
	{
		loggedIn = true;
		Say("signed in");
	}

	public void Logout()
	{
		loggedIn = false;
		Say("signed out");
	}

	public bool IsUserLoggedIn() => loggedIn;

	public void SubmitScore(string leaderboardId, long score)
	{
		bestScores[leaderboardId] = Math.Max(score, bestScores.TryGetValue(leaderboardId, out long best) ? best : score);
		Say("score " + score + " submitted to " + leaderboardId);
	}

	string Board(string leaderboardId) => leaderboardId + ": " + (bestScores.TryGetValue(leaderboardId, out long best) ? "best " + best : "no scores");

	public void ShowLeaderboard(string leaderboardId)
	{
		Say("leaderboard " + Board(leaderboardId));
	}

	public void ShowAllLeaderboards()
	{
		Say("leaderboards: " + (bestScores.Count == 0 ? "none" : string.Join(", ", bestScores.Keys.Select(Board))));
	}

	public void LoadLeaderboardMetadata(string leaderboardId)
	{
		Say("metadata of leaderboard " + leaderboardId + ": " + (bestScores.ContainsKey(leaderboardId) ? 1 : 0) + " scores");
	}

	public void LoadLeaderboardScores(string leaderboardId, GoogleLeaderboardTimeSpan timeSpan, int maxResults, GoogleLeaderboardCollection collection, bool forceReload)
	{
		Say("scores of leaderboard " + Board(leaderboardId));
	}

	public void LoadCurrentPlayerLeaderboardScore(string leaderboardId, GoogleLeaderboardTimeSpan timeSpan, GoogleLeaderboardCollection collection)
	{
		Say("player's score on leaderboard " + Board(leaderboardId));
	}

	public void UnlockAchievement(string achievementId)
	{
		achievements[achievementId] = -1;
		Say("achievement " + achievementId + " unlocked");
	}

	public void IncrementAchievement(string achievementId, int steps)
	{
		int done = achievements.TryGetValue(achievementId, out int kept) && kept > 0 ? kept : 0;
		achievements[achievementId] = done + steps;
		Say("achievement " + achievementId + " at " + (done + steps) + " steps");
	}

	void ListAchievements(string what)
	{
		Say(what + ": " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements.Select(a => a.Key + (a.Value < 0 ? " unlocked" : " " + a.Value + " steps")))));
	}

	public void ShowAchievements()
	{
		ListAchievements("achievements");
	}

	public void LoadAchievements()
	{
		ListAchievements("loaded achievements");
	}

	public void ShowInvitationInbox()
	{
		Say("invitation inbox: empty");
	}

	GoogleRoom MakeRoom(int opponents)
	{
		room = new GoogleRoom { roomId = "room" + ++rooms };
		room.participants.Add(new GoogleParticipant { participantId = Self });
		for (int i = 1; i <= opponents; i++)
			room.participants.Add(new GoogleParticipant { participantId = "opponent" + i });
		Say("room " + room.roomId + " with " + string.Join(", ", room.participants.Select(p => p.participantId)));
		return room;
	}

	public void StartQuickGame(int minOpponents, int maxOpponents, int variant)
	{
		MakeRoom(minOpponents);
	}

	public void InvitePlayersToRoom(int minOpponents, int maxOpponents)
	{
		MakeRoom(minOpponents);
	}

	public GoogleRoom GetCurrentRoom() => room;

	public string GetSelfParticipantId() => room == null ? null : Self;

	public void LeaveRoom(string roomId)
	{
		room = null;
		Say("left room " + roomId);
	}

	void Send(string kind, string roomId, string to, byte[] data)
	{
		Say(kind + " message of " + data.Length + " bytes sent in " + roomId + " to " + to);
	}

	public void BroadcastReliableMessage(string roomId, byte[] data)
	{
		Send("reliable", roomId, "everyone", data);
	}

	public void SendReliableMessage(string roomId, string participantId, byte[] data)
	{
		Send("reliable", roomId, participantId, data);
	}

	public void BroadcastUnreliableMessage(string roomId, byte[] data)
	{
		Send("unreliable", roomId, "everyone", data);
	}

	public void SendUnreliableMessage(string roomId, string participantId, byte[] data)
	{
		Send("unreliable", roomId, participantId, data);
	}

	public void SaveDataToCloud(int slot, byte[] data, bool force)
	{
		cloud[slot] = (byte[])data.Clone();
		Say("saved " + data.Length + " bytes to cloud slot " + slot);
	}

	public void LoadDataFromCloud(int slot)
	{
		Say(cloud.TryGetValue(slot, out byte[] data) ? "loaded from cloud slot " + slot + ": " + string.Join(" ", data) : "cloud slot " + slot + " is empty");
	}

	public void SaveGame(byte[] data, Texture2D coverImage, string description)
	{
		savedGames.Add(description + " (" + data.Length + " bytes)");
		Say("game saved: " + description);
	}

	public void ShowSavedGames()
	{
		Say("saved games: " + (savedGames.Count == 0 ? "none" : string.Join(", ", savedGames)));
	}
}
