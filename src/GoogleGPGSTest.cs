using UnityEngine;
using System;

public class GoogleGPGSTest : MonoBehaviour 
{
	public string leaderboardId = "your_leaderboard_id";
	public string achievementIdToBeUnlocked = "achievement_id_to_be_unlocked";
	public string achievementIdToBeIncremented = "achievement_id_to_be_incremented";

	private float _buttonWidth;
	private float _buttonHeight = 60;

	void Start ()
	{
		// The screen may be read once the component runs, not while it is being constructed.
		_buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40) / 3.0f;
	}

	void OnGUI () 
	{
		//------- Row 1 -------
		if (GUI.Button (new Rect (10, 10, _buttonWidth, _buttonHeight), "Login")) 
		{
			GoogleGPGS.Instance().Login();
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 10, _buttonWidth, _buttonHeight), "Logout")) 
		{
			GoogleGPGS.Instance ().Logout ();
		}

		if (GUI.Button (new Rect (30 + _buttonWidth*2, 10, _buttonWidth, _buttonHeight), "Load Leaderboard\nMetadata")) 
		{
			GoogleGPGS.Instance().LoadLeaderboardMetadata (leaderboardId);
		}
		//------- End Row 1 -------
		
		
		//------- Row 2 -------
		if (GUI.Button (new Rect (10, 80, _buttonWidth, _buttonHeight), "Load Leaderboard\nScores")) 
		{
			GoogleGPGS.Instance().LoadLeaderboardScores (leaderboardId, GoogleLeaderboardTimeSpan.AllTime, 20, GoogleLeaderboardCollection.Public, true);
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 80, _buttonWidth, _buttonHeight), "Load Current Player's\nScore Data")) 
		{
			GoogleGPGS.Instance().LoadCurrentPlayerLeaderboardScore (leaderboardId, GoogleLeaderboardTimeSpan.AllTime, GoogleLeaderboardCollection.Public);
		}

		if (GUI.Button (new Rect (30 + _buttonWidth*2, 80, _buttonWidth, _buttonHeight), "Load Achievements")) 
		{
			GoogleGPGS.Instance().LoadAchievements();
		}
		//------- End Row 2 -------
		
		
		//------- Row 3 -------
		if (GUI.Button (new Rect (10, 150, _buttonWidth, _buttonHeight), "Show All\nLeaderboards")) 
		{
			GoogleGPGS.Instance().ShowAllLeaderboards();
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 150, _buttonWidth, _buttonHeight), "Show Achievements")) 
		{
			GoogleGPGS.Instance().ShowAchievements();
		}
		
		if (GUI.Button (new Rect (30 + _buttonWidth*2, 150, _buttonWidth, _buttonHeight), "IsUserLoggedIn")) 
		{
			Debug.Log ("IsUserLoggedIn: "+GoogleGPGS.Instance().IsUserLoggedIn());
		}
		//------- End Row 3 -------
		
		
		//------- Row 4 -------
		if (GUI.Button (new Rect (10, 220, _buttonWidth, _buttonHeight), "Submit Score")) 
		{
			GoogleGPGS.Instance().SubmitScore (leaderboardId, 100);
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 220, _buttonWidth, _buttonHeight), "Unlock\nAchievement")) 
		{
			GoogleGPGS.Instance().UnlockAchievement (achievementIdToBeUnlocked);
		}

		if (GUI.Button (new Rect (30 + _buttonWidth*2, 220, _buttonWidth, _buttonHeight), "Increment\nAchievement")) 
		{
			GoogleGPGS.Instance().IncrementAchievement (achievementIdToBeIncremented, 1);
		}
		//------- End Row 4 -------
		
		
		//------- Row 5 -------
		if (GUI.Button (new Rect (10, 290, _buttonWidth, _buttonHeight), "Show Invitation Inbox")) 
		{
			GoogleGPGS.Instance().ShowInvitationInbox();
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 290, _buttonWidth, _buttonHeight), "Start QuickGame")) 
		{
			GoogleGPGS.Instance().StartQuickGame (1,1,0);
		}

		if (GUI.Button (new Rect (30 + _buttonWidth*2, 290, _buttonWidth, _buttonHeight), "Invite Players\nto Room")) 
		{
			GoogleGPGS.Instance().InvitePlayersToRoom (1,1);
		}
		//------- End Row 5 -------
		
		
		//------- Row 6 -------
		if (GUI.Button (new Rect (10, 360, _buttonWidth, _buttonHeight), "Leave Room")) 
		{
			GoogleRoom currentRoom = GoogleGPGS.Instance().GetCurrentRoom();
			
			if(currentRoom != null)
			{
				GoogleGPGS.Instance().LeaveRoom(currentRoom.roomId);
			}
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 360, _buttonWidth, _buttonHeight), "Broadcast\nReliable Message")) 
		{
			GoogleRoom currentRoom = GoogleGPGS.Instance().GetCurrentRoom();
			
			if(currentRoom != null)
			{
				GoogleGPGS.Instance().BroadcastReliableMessage(currentRoom.roomId, new byte[]{1,2,3,4,5,6,7,8});
			}
		}
		
		if (GUI.Button (new Rect (30 + _buttonWidth*2, 360, _buttonWidth, _buttonHeight), "Send\nReliable Message")) 
		{
			GoogleRoom currentRoom = GoogleGPGS.Instance().GetCurrentRoom();
			
			if(currentRoom != null)
			{
				string selfParticipantId = GoogleGPGS.Instance ().GetSelfParticipantId();
				
				if(selfParticipantId != null && currentRoom.participants != null && currentRoom.participants.Count > 0)
				{
					for(int i=0;i<currentRoom.participants.Count;i++)
					{
						GoogleParticipant participant = currentRoom.participants[i];
						
						if(participant != null && participant.participantId != null && !participant.participantId.Equals(selfParticipantId))
						{
							GoogleGPGS.Instance().SendReliableMessage(currentRoom.roomId, participant.participantId, new byte[]{1,2,3,4,5,6,7,8});
							break;
						}
					}
				}
			}
		}
		//------- End Row 6 -------
		
		
		//------- Row 7 -------
		if (GUI.Button (new Rect (10, 430, _buttonWidth, _buttonHeight), "Broadcast\nUnreliable Message")) 
		{
			GoogleRoom currentRoom = GoogleGPGS.Instance().GetCurrentRoom();
			
			if(currentRoom != null)
			{
				GoogleGPGS.Instance().BroadcastUnreliableMessage(currentRoom.roomId, new byte[]{1,2,3,4,5,6,7,8});
			}
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 430, _buttonWidth, _buttonHeight), "Send\nUnreliable Message")) 
		{
			GoogleRoom currentRoom = GoogleGPGS.Instance().GetCurrentRoom();
			
			if(currentRoom != null)
			{
				string selfParticipantId = GoogleGPGS.Instance ().GetSelfParticipantId();
				
				if(selfParticipantId != null && currentRoom.participants != null && currentRoom.participants.Count > 0)
				{
					for(int i=0;i<currentRoom.participants.Count;i++)
					{
						GoogleParticipant participant = currentRoom.participants[i];
						
						if(participant != null && participant.participantId != null && !participant.participantId.Equals(selfParticipantId))
						{
							GoogleGPGS.Instance().SendUnreliableMessage(currentRoom.roomId, participant.participantId, new byte[]{1,2,3,4,5,6,7,8});
							break;
						}
					}
				}
			}
		}
		
		if (GUI.Button (new Rect (30 + _buttonWidth*2, 430, _buttonWidth, _buttonHeight), "Save Data\nto the Cloud")) 
		{
			GoogleGPGS.Instance().SaveDataToCloud (0, new byte[]{1,2,3,4,5,6,7,8}, true);	//slot #1
		}
		//------- End Row 7 -------
		
		
		//------- Row 8 -------
		if (GUI.Button (new Rect (10, 500, _buttonWidth, _buttonHeight), "Load Data\nfrom the Cloud")) 
		{
			GoogleGPGS.Instance().LoadDataFromCloud (0);	//slot #1
		}
		
		if (GUI.Button (new Rect (20 + _buttonWidth, 500, _buttonWidth, _buttonHeight), "Show Saved Games")) 
		{
			GoogleGPGS.Instance().ShowSavedGames();
		}

		if (GUI.Button (new Rect (30 + _buttonWidth*2, 500, _buttonWidth, _buttonHeight), "Save Game")) 
		{
			GoogleGPGS.Instance().SaveGame (new byte[]{1,2,3,4,5,6,7,8}, null, "Saved game");
		}
		//------- End Row 8 -------
	}

	void Update() 
	{
		#if UNITY_ANDROID
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.Quit();
		}
		#endif
	}
}
