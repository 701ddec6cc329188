/*
 * Holds race and settings state in static fields that last for the app session and are shared
 * across scenes without being saved; FirstScene fills the two sound switches from PlayerPrefs at
 * launch.
 */
using UnityEngine;

public class GlobalData
{
	#region Declaration
    public static int LevelCoins = 100;
	public static string LastSceneName = "";
    
    /// <summary>
    /// Both start true until FirstScene's Start overwrites them from the isSound and iBGSound keys.
    /// </summary>
    public static bool isSound = true;
    public static bool iBGSound = true;
    public static int iCarNo = 1;
    public static int iTrack = 1;
    public static int iLapNo = 1;
    public static int iLevelNo = 1;
    public static int GameScene = 1;
	public static bool iGameOver;
	public static bool iGamePause;
    public static bool isAcc;
    public static int iposition;
	public static int iSLD;


    public static int iLewisHamiltonNo;
    public static int iAyrtonSennaNo;
    public static int iMarioAndrettiNo;
    public static int iAJFoytNo;
    public static int iMarkDonohueNo;
    public static bool isFinish;
    public static bool isStart;
    public static float fBoost;
    public static float iLewisHamiltonTime;
    public static float iAyrtonSennaTime;
    public static float iMarioAndrettiTime;
    public static float iAJFoytTime;
    public static float iMarkDonohueTime;

	#endregion

}
