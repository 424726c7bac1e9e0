/*
 * Provides a Google Play Games test screen. Start activates the platform, and each OnGUI pass
 * draws a scrollable column of buttons. The buttons sign in, change a local achievement index and
 * score, report them, open the leaderboard and achievement screens, and sign out. The counters
 * exist only in memory, and the report buttons do nothing unless the local user is authenticated.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GoogleTest : MonoBehaviour
{
	/// <summary>
	/// Leaderboard IDs, one per tier and role; each post button passes its ID to both ReportScore
	/// and ShowLeaderboardUI.
	/// </summary>
	string rookie_closer_score = "YOUR_LEADERBOARD_ID_ROOKIE_CLOSER";
	string minor_closer_score = "YOUR_LEADERBOARD_ID_MINOR_CLOSER";
	string major_closer_score = "YOUR_LEADERBOARD_ID_MAJOR_CLOSER";
	string rookie_starter_score = "YOUR_LEADERBOARD_ID_ROOKIE_STARTER";
	string minor_starter_score = "YOUR_LEADERBOARD_ID_MINOR_STARTER";
	string major_starter_score = "YOUR_LEADERBOARD_ID_MAJOR_STARTER";

	/// <summary>
	/// Achievement IDs indexed by achievementCount, so valid indices are 0 through 6.
	/// </summary>
	string[] achieveArray = new string[]{ "YOUR_ACHIEVEMENT_ID_STEP01", "YOUR_ACHIEVEMENT_ID_STEP02", "YOUR_ACHIEVEMENT_ID_STEP03" , "YOUR_ACHIEVEMENT_ID_STEP04" , "YOUR_ACHIEVEMENT_ID_STEP05", "YOUR_ACHIEVEMENT_ID_STEP06", "YOUR_ACHIEVEMENT_ID_STEP07" };

	/// <summary>
	/// The incremental achievement gains 2 steps per press.
	/// </summary>
	string incremental = "YOUR_ACHIEVEMENT_ID_INCREMENTAL";
	int achievementCount = 0;
	/// <summary>
	/// Used only in a button label and never changed.
	/// </summary>
	int incrementalCount = 1;
	
	
	/// <summary>
	/// The Plus and Minus buttons change this score in steps of 100.
	/// </summary>
	int userScore = 1234567890;
	
	Vector2 scrollPosition = Vector2.zero;
	GUIStyle customButton;
	
    void Start () 
	{
		// Activate makes PlayGamesPlatform the Social.Active instance, which the casts to
		// PlayGamesPlatform below depend on.
		PlayGamesPlatform.Activate();
    }


	/// <summary>
	/// Builds a new 24-point button style on each call and returns true only in the GUI pass where
	/// the button was clicked.
	/// </summary>
	private bool Button(string label,int size = 100) 
	{

		customButton = new GUIStyle("button");
		customButton.fontSize = 24;
		return GUILayout.Button(label, customButton);
	}

	/// <summary>
	/// Draws a label up to size pixels wide beside a text field showing text, then adds 20 pixels
	/// of space.
	/// </summary>
	private void LabelAndTextField(string label,string text,int size = 150)
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label(label,GUILayout.MaxWidth(size));
		text = GUILayout.TextField(text);
		GUILayout.EndHorizontal();
		GUILayout.Space(20);
	}
	
    /// <summary>
    /// Unity calls this several times per frame for layout and input, so every Begin call here must
    /// stay paired with its End call.
    /// </summary>
    public void OnGUI()
	{
		GUI.skin.label.fontSize = 18;
		// Keeping the position in a field lets the scroll survive between passes; the view is at
		// least screen-wide.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.MinWidth((Screen.width)));
		GUILayout.Label("Official Google Play Games Services");

		if (Button("Log In",100)) 
		{
			// Authentication finishes later, and its callback only logs the outcome.
			Social.localUser.Authenticate((bool success) => 
			{
				if (success)
				{
					Debug.Log("You've successfully logged in");
				} 
				else 
				{
					Debug.Log("Login failed for some reason");
				}
			});
		}

		GUILayout.Space(20);

		LabelAndTextField("current achievement : ", achievementCount.ToString());

		GUILayout.Space(20);
		if(Button("Plus achievementCount"))
		{
			achievementCount ++;
		}

		GUILayout.Space(20);

		if(Button("Minus achievementCount"))
		{
			achievementCount --;
		}



		// The Plus and Minus buttons can move the count outside 0 to 6, but only indices in that
		// range are reported; a count of 7 or -1 sends nothing.
		if (Button("Unlock Achievement  => "+ achievementCount.ToString())) 
		{
			if (Social.localUser.authenticated && achievementCount >= 0 && achievementCount < achieveArray.Length) 
			{
				// Progress of 100 unlocks the achievement outright.
				Social.ReportProgress(achieveArray[achievementCount], 100.0, (bool success) => 
				{
					if (success)
					{
						Debug.Log("You've successfully logged in");
					} 
					else 
					{
						Debug.Log("Login failed for some reason");
					}
				});
			}
		}


		GUILayout.Space(20);
		if (Button("Press "+incrementalCount+"more times to unlock incremental acheivment")) 
		{
			// The press is skipped before sign-in, and its result is ignored.
			if (Social.localUser.authenticated) 
			{

				((PlayGamesPlatform)Social.Active).IncrementAchievement(incremental, 2, (bool success) =>{
				});
			}
		}

		GUILayout.Space(20);

		


		LabelAndTextField("currentScore: ", userScore.ToString());

		GUILayout.Space(20);
		if(Button("PlusScore"))
		{
			userScore += 100;
		}

		GUILayout.Space(20);

		if(Button("MinusScore"))
		{
			userScore -= 100;
		}

		GUILayout.Space(20);


		// Each post button reports userScore to one leaderboard, then opens that leaderboard only
		// on success; a failure shows nothing.
		if (Button("Post your score to the rookie_closer_score leaderboard"))
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportScore(userScore, rookie_closer_score,(bool success) =>
				{
					if(success)
					{
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(rookie_closer_score);
					}
					else
					{
						//Not shown this time
					}
				});
			}
		}

		GUILayout.Space(20);

		if (Button("Post your score to the minor_closer_score leaderboard"))
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportScore(userScore, minor_closer_score,(bool success) =>
				{
					if(success)
					{
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(minor_closer_score);
					}
					else
					{
						//Not shown this time
					}
				});
			}
		}

		GUILayout.Space(20);

		if (Button("Post your score to the major_closer_score leaderboard"))
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportScore(userScore, major_closer_score,(bool success) =>
				{
					if(success)
					{
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(major_closer_score);
					}
					else
					{
						//Not shown this time
					}
				});
			}
		}

		GUILayout.Space(20);

		if (Button("Post your score to the rookie_starter_score leaderboard"))
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportScore(userScore, rookie_starter_score,(bool success) =>
				{
					if(success)
					{
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(rookie_starter_score);
					}
					else
					{
						//Not shown this time
					}
				});
			}
		}

		GUILayout.Space(20);

		if (Button("Post your score to the minor_starter_score leaderboard"))
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportScore(userScore, minor_starter_score,(bool success) =>
				{
					if(success)
					{
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(minor_starter_score);
					}
					else
					{
						//Not shown this time
					}
				});
			}
		}

		GUILayout.Space(20);

		if (Button("Post your score to the major_starter_score leaderboard"))
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportScore(userScore, major_starter_score,(bool success) =>
				{
					if(success)
					{
						((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(major_starter_score);
					}
					else
					{
						//Not shown this time
					}
				});
			}
		}
		
		GUILayout.Space(20);
		if (Button("Show Leaderboard")) 
		{
			// Opens the screen that lists every leaderboard.
			Social.ShowLeaderboardUI();
		}
		
		GUILayout.Space(20);
		// Opens the rookie closer leaderboard directly, without checking authentication first.
		if (Button("Show Specific Leaderboard")) 
		{
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(rookie_closer_score);
		}
		
		GUILayout.Space(20);
		if (Button("Show Achievments")) 
		{
			// Opens the achievements screen.
			Social.ShowAchievementsUI();
		}
		
		GUILayout.Space(20);
		if (Button("Sign Out"))
		{
			((PlayGamesPlatform) Social.Active).SignOut();
		}
		
		// Closes the scroll view opened at the top of OnGUI.
		GUILayout.EndScrollView();
    }
}
