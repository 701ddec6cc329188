/*
 * Collects name and score pairs in call order and returns that same list, which HighScoreManager
 * then sorts and reverses in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class SubmitScore
{

    PlayerData playerData;
    List<PlayerData> submitScore = new List<PlayerData>();

    public SubmitScore()
    {
        //created constructor
    }

    public void SetData(string PlayerName, int PlayerScore)
    {
        playerData = new PlayerData();
        playerData.Name = PlayerName;
        playerData.Score = PlayerScore;
        submitScore.Add(playerData);
    }

    public List<PlayerData> GetEventsList()
    {
        return submitScore;
    }

}
