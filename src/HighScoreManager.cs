/*
 * Keeps named leaderboards in PlayerPrefs: the entry count is stored under TotalPlayer plus the
 * board name. Each entry is stored under PlayerName or PlayerScore plus the board name plus a
 * 1-based rank. Saving merges the new score with the stored entries through a SubmitScore and
 * sorts them with PlayerComparerByScore. It then reverses them to highest first, trims to
 * MaxRecrods and rewrites the ranks from 1. Reading rebuilds the same sorted list as two
 * newline-joined strings. The online methods wrap the Social API, and each request goes through
 * init, which signs in when needed before running it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using System.Linq;
using System;


public class HighScoreManager : MonoBehaviour
{
    //Declare public variable
    public static List<PlayerData> playerData = new List<PlayerData>();
    public static string stringToShow1;
    public static string stringToShow2;
    /// <summary>
    /// One static counter reused by every loop in this class.
    /// </summary>
    public static int i;
    /// <summary>
    /// Caps how many entries saveHighScore writes back; reading uses whatever count was stored.
    /// </summary>
    public static int MaxRecrods = 50;
    public static int cnt = 0;

    public static List<int> myInts;
    public static List<string> myStrs;

    public static SubmitScore score;

    //change the variable to set maximum number of records to store on scoreboard
    public static void setMaxNoOfRecords(int maxNoOfRecods)
    {
        MaxRecrods = maxNoOfRecods;
    }

    //Function to reset high score board
    public static void resetHighScore(string leaderboardName)
    {
        // A board counts as present only once its TotalPlayer key exists; a missing board or empty
        // name logs a message and returns without changes.
        if (!PlayerPrefs.HasKey("TotalPlayer" + leaderboardName) || leaderboardName == string.Empty)
        {
            print("leaderboard not found");
            return;
        }
        int cnt = PlayerPrefs.GetInt("TotalPlayer" + leaderboardName);
        if (cnt != 0)
        {
            // Deletes ranks 1 to cnt and then the count itself, so the board reads as missing
            // afterwards.
            for (i = 0; i < cnt; i++)
            {
                PlayerPrefs.DeleteKey("PlayerName" + leaderboardName + (i + 1).ToString());
                PlayerPrefs.DeleteKey("PlayerScore" + leaderboardName + (i + 1).ToString());
            }
            PlayerPrefs.DeleteKey("TotalPlayer" + leaderboardName);
        }
        playerData.Clear();
    }

    //Function to save high score
    public static void saveHighScore(int scoreToSubmit,string leaderboardName)
    {
		saveHighScore(scoreToSubmit,string.Empty,leaderboardName);
    }

    //Function to save high score with player name
    public static void saveHighScore(int scoreToSubmit, string playerNameToSubmit,string leaderboardName)
    {
        if (leaderboardName == string.Empty)
        {
            print("Enter LeaderBoard Name.");
            return;
        }
        
        // Only logs: a missing board reads a count of 0 and is created by the writes at the end.
        if (!PlayerPrefs.HasKey("TotalPlayer" + leaderboardName)) 
        { 
            print("leaderboard not found"+"\n"+"new leaderboard created with name : " + leaderboardName); 
        }

        myInts = new List<int>();
        myStrs = new List<string>();

        myInts.Clear();
        myStrs.Clear();

        // The new score goes in first, then the stored entries, so names and scores stay at
        // matching indexes.
        myInts.Add(scoreToSubmit);
        myStrs.Add(playerNameToSubmit);

        score = new SubmitScore();

        int cnt = PlayerPrefs.GetInt("TotalPlayer" + leaderboardName);
        if (cnt != 0)
        {
            for (i = 0; i < cnt; i++)
            {
                myStrs.Add(PlayerPrefs.GetString("PlayerName" + leaderboardName + (i + 1).ToString()));


                myInts.Add(PlayerPrefs.GetInt("PlayerScore" + leaderboardName + (i + 1).ToString()));
            }
        }

        for (i = 0; i < myInts.Count; i++)
        {
            score.SetData(myStrs[i], myInts[i]);
        }
        stringToShow1 = string.Empty;
        stringToShow2 = string.Empty;

        playerData = score.GetEventsList();
 
        PlayerData.PlayerComparerByScore c = new PlayerData.PlayerComparerByScore();
        // The comparer sorts ascending, and Reverse turns the result into highest first. Example:
        // stored 300 and 100 plus a new 200 give [200, 300, 100], then [100, 200, 300], then [300,
        // 200, 100], saved as ranks 1 to 3. List.Sort is not stable, so equal scores may swap.
        playerData.Sort(c);

        playerData.Reverse();

        // With MaxRecrods at 2, that example writes only 300 and 200 and sets TotalPlayer to 2, so
        // readers stop at rank 2.
        if (playerData.Count < MaxRecrods)
        {
            cnt = playerData.Count;
        }
        else
        {
            cnt = MaxRecrods;
        }
        for (i = 0; i < cnt; i++)
        {
            stringToShow1 = stringToShow1 + (i + 1) + ".  " + playerData[i].Name + "\n";
            stringToShow2 = stringToShow2 + playerData[i].Score + "\n";

            PlayerPrefs.SetString("PlayerName" + leaderboardName + (i + 1).ToString(), playerData[i].Name);
            PlayerPrefs.SetInt("PlayerScore" + leaderboardName + (i + 1).ToString(), playerData[i].Score);
            PlayerPrefs.SetInt("TotalPlayer" + leaderboardName , cnt);
            PlayerPrefs.Save();
        }
        
    }

    /// <summary>
    /// Returns rank-and-name lines and score lines in the same order. It returns null for an empty
    /// name or a missing board, and two empty strings when the stored count is 0.
    /// </summary>
    public static string[] displayHighScore(string leaderboardName)
    {
        if (leaderboardName == string.Empty)
        {
            print("Enter LeaderBoard Name.");
            return null;
        }

        if (!PlayerPrefs.HasKey("TotalPlayer" + leaderboardName))
        {
            print("leaderboard not found");
            return null;
        }

        myInts = new List<int>();
        myStrs = new List<string>();

        myInts.Clear();
        myStrs.Clear();

        stringToShow1 = string.Empty;
        stringToShow2 = string.Empty;

        int cnt = PlayerPrefs.GetInt("TotalPlayer" + leaderboardName);
        
        if (cnt != 0)
        {


            score = new SubmitScore();

            for (i = 0; i < cnt; i++)
            {
                myStrs.Add(PlayerPrefs.GetString("PlayerName" + leaderboardName + (i + 1).ToString()));
                myInts.Add(PlayerPrefs.GetInt("PlayerScore" + leaderboardName + (i + 1).ToString()));
                score.SetData(myStrs[i], myInts[i]);
            }

            playerData = score.GetEventsList();

            PlayerData.PlayerComparerByScore c = new PlayerData.PlayerComparerByScore();
            playerData.Sort(c);
            playerData.Reverse();

            for (i = 0; i < myInts.Count; i++)
            {
                stringToShow1 = stringToShow1 + (i + 1) + ". " + playerData[i].Name + "\n";
                stringToShow2 = stringToShow2 + playerData[i].Score + "\n";
            }

            
        }

        string[] s = new string[2];
        s[0] = stringToShow1;
        s[1] = stringToShow2;

		print ("score on leaderboard :" + leaderboardName);
        print(stringToShow1);
        print(stringToShow2);

        return s;
    }

    //get current high score
    public static string curHighScore(string leaderboardName)
    {

		// Reads rank 1, which is the highest score because saves write highest first.
		if (leaderboardName == string.Empty)
		{
			print("Enter LeaderBoard Name.");
			return null;
		}

        if (!PlayerPrefs.HasKey("TotalPlayer" + leaderboardName))
        {
            print("leaderboard not found");
            return null;
        }

		return PlayerPrefs.GetInt("PlayerScore" + leaderboardName + "1").ToString();
    }

    //signs in, then makes the online call once the platform has answered (at once if already signed in)
    public static void init(Action onlineCall = null)
    {
        // The callback runs after Authenticate whatever success holds, so requests are still sent
        // after a failed sign-in; without a callback, Authenticate runs even when already signed
        // in.
        if (onlineCall != null && IsUserAuthenticated())
        {
            onlineCall();
            return;
        }
        Social.localUser.Authenticate((bool success) =>
        {
            ProcessAuthentication(success);
            if (onlineCall != null)
            {
                onlineCall();
            }
        });
       
    }

    //to check user is responded or not
    public static bool IsUserAuthenticated()
    {
        return Social.localUser.authenticated;
    }

    //To process authentication
    public static void ProcessAuthentication(bool success)
    {
        // A successful sign-in also loads achievements, but only to log how many came back.
        if (success)
        {
            Debug.Log("Authenticated, checking achievements");
            Social.LoadAchievements(ProcessLoadedAchievements);
        }
        else
        {
            Debug.Log("Failed to authenticate");
        }
    }

    //to process loaded achievements
    public static void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        if (achievements.Length == 0)
        {
            Debug.Log("Error: no achievements found");
        }
        else
        {
            Debug.Log("Got " + achievements.Length + " achievements");
        }

    }

    //to report acheivements
    public static void submitAcheivement(float percentageComplete, string IOSAchievementID)
    {
        Debug.Log("Reporting Acheivement " + IOSAchievementID + " on leaderboard with percentage : " + percentageComplete);

        // The report is deferred through init, so it waits for sign-in and logs its outcome.
        init(() => Social.ReportProgress(IOSAchievementID, percentageComplete, (bool result) =>
        {
            if (result)
            {
                Debug.Log("Successfully reported achievement progress");
            }
            else
            {
                Debug.Log("Failed to report achievement");
            }
        }));
	
    }

    //method to display default online leaderboard
    public static void DisplayOnlineLeaderboard()
    {
        // Passes the method group as the callback, so the platform UI opens only after the sign-in
        // step.
        init(Social.ShowLeaderboardUI);
	}

    //method to submit score to leaderboard
    public static void submitScoreToLeaderboard(int scoreToSubmit, string IOSLeaderBoardID)
    {
        init(() => Social.ReportScore(scoreToSubmit, IOSLeaderBoardID, (bool result) =>
        {
            if (result)
            {
                Debug.Log("Successfully reported score " + scoreToSubmit + " on leaderboard " + IOSLeaderBoardID);
            }
            else
            {
                Debug.Log("Failed to report score");
            }
        }));
	}

    /// <summary>
    /// Both arguments are ignored; this only authenticates and makes no follow-up call.
    /// </summary>
    public static void init(int AndroidappID,string AndroidAppAuth)
    {
        init();
    }

    public static void DisplayOnlineLeaderboard(int AndroidLeaderBoardID)
    {
        DisplayOnlineLeaderboard();
    }

    public static void submitScoreToLeaderboard(int scoreToSubmit, int AndroidLeaderBoardID)
    {
        // Converts the numeric ID to its decimal string for the Social API.
        submitScoreToLeaderboard(scoreToSubmit, AndroidLeaderBoardID.ToString());
    }


}

    /// <summary>
    /// SubmitScore fills only Score and Name of this entry record.
    /// </summary>
    public struct PlayerData
    {
        public int Score;
        public string Name;
        public string LapName;
        public int Rank;


        public class PlayerComparerByScore : IComparer<PlayerData>
        {
            public int Compare(PlayerData x, PlayerData y)
            {
                // Negative when x scores lower, which gives ascending order; for example,
                // comparing 100 with 300 gives -200.
                return x.Score - y.Score;
            }
        }

    }
