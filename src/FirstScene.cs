/*
 * Runs once at launch: it writes defaults for a fixed set of PlayerPrefs keys that are missing,
 * copies the two sound switches into GlobalData, and then loads a scene after a short delay. If no
 * player name is stored it loads build index 5, otherwise index 1. The static Instance also offers
 * shared UI handlers. These refresh the coin label on the controller that matches the loaded scene
 * name, open and close the store panel with matching ad calls, and rebuild the AllStars total.
 * They also fade BlackBG and the two tire images through coroutines that restart themselves each
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirstScene : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this object's Start has run; code that
    /// reads it earlier gets null.
    /// </summary>
    public static FirstScene Instance;
    public List<int> LevelCoinsList = new List<int>();
    public List<string> CarNameCategory = new List<string>();

    public List<float> CarPower = new List<float>();
    public List<float> CarGearbox = new List<float>();
    public List<float> CarWeight = new List<float>();
    public List<float> CarTopSpeed = new List<float>();
    public List<float> OtherCarMaxSpeed = new List<float>();
    public List<float> OtherCarMinSpeed = new List<float>();
    public List<float> CarAcceleration = new List<float>();
    public List<float> CarNitro = new List<float>();
    public List<float> CarGrip = new List<float>();
    public List<Sprite> CS_CarNameList = new List<Sprite>();

    public GameObject StoreScreen;
    public GameObject NotEnoughCoinsScreen;

    public Text CS_StoreText;
    public Text RS_MainStarText;

    public Image BlackBG;
    public Image TireImg;
    public Image TireBGImg;

    /// <summary>
    /// Only the exact values "Top" and "Bottom" trigger ad calls in the store handlers; closing the
    /// store resets it to empty, so a second close makes no ad call.
    /// </summary>
    public string BannerAdsFlag = "";

    /// <summary>
    /// Refreshes the coin label of the scene controller matching the loaded scene name before
    /// hiding the panel; for any other scene name no label is refreshed, but the click sound still
    /// plays and the panel still closes.
    /// </summary>
    public void AllScreenCloseFunc(GameObject Temp)
    {
        if (Application.loadedLevelName == "MainScreen")
        {
            AllStoreTextUpdate(MainSceneController.Instance.CS_StoreText);
        }
        else if (Application.loadedLevelName == "Carselection")
        {
            AllStoreTextUpdate(Shop.Instance.CS_StoreText);
        }
        else if (Application.loadedLevelName == "LevelScene")
        {
            AllStoreTextUpdate(LevelScene.Instance.CS_StoreText);
        }

        SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);
        Temp.SetActive(false);
    }

    /// <summary>
    /// Writes the stored Coins value into the given label; a missing key reads as 0.
    /// </summary>
    public void AllStoreTextUpdate(Text StoreTextTemp)
    {
        StoreTextTemp.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    //Store Button
    public void VisibleOnStoreScreenFunc()
    {
        SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);

        // Both banner values lead to the same call with AdPosition.Top and the fourth flag set;
        // any other flag value skips ads and just opens the store.
        if (BannerAdsFlag == "Top" || BannerAdsFlag == "Bottom")
        {
            AllAdsScript.Instance.ShowAllAdsFunc(GoogleMobileAds.Api.AdPosition.Top, false, false, true, false, false, false);
        }

        StoreScreen.SetActive(true);
        // The fixed 45 equals nine levels times the 5 that each level can add in
        // UpdateAllStarValueFunc.
        RS_MainStarText.text = PlayerPrefs.GetInt("AllStars") + "/45";
        AllStoreTextUpdate(CS_StoreText);
    }

    public void VisibleOffStoreScreenFunc()
    {
        SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);

        // Each branch clears the flag before the ad call and passes the position that matches the
        // old flag, with every option false; the panel closes whatever the flag held.
        if (BannerAdsFlag == "Top")
        {
            BannerAdsFlag = "";
            AllAdsScript.Instance.ShowAllAdsFunc(GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);
        }
        else if (BannerAdsFlag == "Bottom")
        {
            BannerAdsFlag = "";
            AllAdsScript.Instance.ShowAllAdsFunc(GoogleMobileAds.Api.AdPosition.Bottom, false, false, false, false, false, false);
        }
        StoreScreen.SetActive(false);
    }

    public void DebugAllPlayerPrefebs()
    {
        print("SunnyLocksLvl01 = " + PlayerPrefs.GetInt("SunnyLocksLvl01"));
        print("SunnyLocksLvl02 = " + PlayerPrefs.GetInt("SunnyLocksLvl02"));
        print("SunnyLocksLvl03 = " + PlayerPrefs.GetInt("SunnyLocksLvl03"));
        print("SnowLocksLvl01 = " + PlayerPrefs.GetInt("SnowLocksLvl01"));
        print("SnowLocksLvl02 = " + PlayerPrefs.GetInt("SnowLocksLvl02"));
        print("SnowLocksLvl03 = " + PlayerPrefs.GetInt("SnowLocksLvl03"));
        print("DesertLocksLvl01 = " + PlayerPrefs.GetInt("DesertLocksLvl01"));
        print("DesertLocksLvl02 = " + PlayerPrefs.GetInt("DesertLocksLvl02"));
        print("DesertLocksLvl03 = " + PlayerPrefs.GetInt("DesertLocksLvl03"));
        print("SunnyLocks = " + PlayerPrefs.GetInt("SunnyLocks"));
        print("SnowLocks = " + PlayerPrefs.GetInt("SnowLocks"));
        print("DesertLocks = " + PlayerPrefs.GetInt("DesertLocks"));
        print("SelectAnv = " + PlayerPrefs.GetInt("SelectAnv"));
        print("SelectLap = " + PlayerPrefs.GetInt("SelectLap"));
    }
    /// <summary>
    /// Each level adds 5 minus its stored value, so the seeded default of 5 adds nothing. Example:
    /// if LVL01Stars is 2, LVL02Stars is 0 and the other seven stay at 5, AllStars becomes 3 + 5 =
    /// 8.
    /// </summary>
    public void UpdateAllStarValueFunc()
    {
        int AllStar = (5 - PlayerPrefs.GetInt("LVL01Stars")) + (5 - PlayerPrefs.GetInt("LVL02Stars")) + (5 - PlayerPrefs.GetInt("LVL03Stars")) + (5 - PlayerPrefs.GetInt("LVL04Stars")) + (5 - PlayerPrefs.GetInt("LVL05Stars")) + (5 - PlayerPrefs.GetInt("LVL06Stars")) + (5 - PlayerPrefs.GetInt("LVL07Stars")) + (5 - PlayerPrefs.GetInt("LVL08Stars")) + (5 - PlayerPrefs.GetInt("LVL09Stars"));
        PlayerPrefs.SetInt("AllStars", AllStar);
    }
    /// <summary>
    /// The defaults are written before the sound keys are read and before PlayerName is checked, so
    /// on a fresh install those reads see the seeded values.
    /// </summary>
    void Start()
    {
        Instance = this;
        // This runs before AllStars is seeded; a missing int key reads as 0, so a fresh install
        // shows 0/45.
        RS_MainStarText.text = PlayerPrefs.GetInt("AllStars") + "/45";
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
       
        // Each block below writes only when its key is missing, so values saved by earlier
        // sessions are kept.
        if (!PlayerPrefs.HasKey("RemoveADS"))
        {
            PlayerPrefs.SetString("RemoveADS", "No");
        }
        if (!PlayerPrefs.HasKey("AllStars"))
        {
            PlayerPrefs.SetInt("AllStars", 0);
        }
        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 5000);
        }
        // Of the lock keys, only SunnyLocksLvl01 and SunnyLocks start at 1; every other Lvl and
        // group key starts at 0.
        if (!PlayerPrefs.HasKey("SunnyLocksLvl01"))
        {
            PlayerPrefs.SetInt("SunnyLocksLvl01", 1);

        }
        if (!PlayerPrefs.HasKey("SunnyLocksLvl02"))
        {
            PlayerPrefs.SetInt("SunnyLocksLvl02", 0);

        }
        if (!PlayerPrefs.HasKey("SunnyLocksLvl03"))
        {
            PlayerPrefs.SetInt("SunnyLocksLvl03", 0);

        }
        if (!PlayerPrefs.HasKey("SnowLocksLvl01"))
        {
            PlayerPrefs.SetInt("SnowLocksLvl01", 0);

        }
        if (!PlayerPrefs.HasKey("SnowLocksLvl02"))
        {
            PlayerPrefs.SetInt("SnowLocksLvl02", 0);

        }
        if (!PlayerPrefs.HasKey("SnowLocksLvl03"))
        {
            PlayerPrefs.SetInt("SnowLocksLvl03", 0);

        }

        if (!PlayerPrefs.HasKey("DesertLocksLvl01"))
        {
            PlayerPrefs.SetInt("DesertLocksLvl01", 0);

        }
        if (!PlayerPrefs.HasKey("DesertLocksLvl02"))
        {
            PlayerPrefs.SetInt("DesertLocksLvl02", 0);

        }
        if (!PlayerPrefs.HasKey("DesertLocksLvl03"))
        {
            PlayerPrefs.SetInt("DesertLocksLvl03", 0);

        }

        if (!PlayerPrefs.HasKey("SunnyLocks"))
        {
            PlayerPrefs.SetInt("SunnyLocks", 1);

        }
        if (!PlayerPrefs.HasKey("SnowLocks"))
        {
            PlayerPrefs.SetInt("SnowLocks", 0);

        }
        if (!PlayerPrefs.HasKey("DesertLocks"))
        {
            PlayerPrefs.SetInt("DesertLocks", 0);

        }
        if (!PlayerPrefs.HasKey("Car01"))
        {
            PlayerPrefs.SetInt("Car01", 0);
        }
        if (!PlayerPrefs.HasKey("Car02"))
        {
            PlayerPrefs.SetInt("Car02", 10000);
        }
        if (!PlayerPrefs.HasKey("Car03"))
        {
            PlayerPrefs.SetInt("Car03", 18000);
        }
        if (!PlayerPrefs.HasKey("Car04"))
        {
            PlayerPrefs.SetInt("Car04", 24000);
        }
        if (!PlayerPrefs.HasKey("Car05"))
        {
            PlayerPrefs.SetInt("Car05", 30000);
        }
        if (!PlayerPrefs.HasKey("SelectAnv"))
        {
            PlayerPrefs.SetInt("SelectAnv", 1);

        }
        if (!PlayerPrefs.HasKey("SelectLap"))
        {
            PlayerPrefs.SetInt("SelectLap", 1);

        }
        // All nine LVLnnStars keys start at 5, so each level contributes 0 to AllStars until its
        // value drops.
        if (!PlayerPrefs.HasKey("LVL01Stars"))
        {
            PlayerPrefs.SetInt("LVL01Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL02Stars"))
        {
            PlayerPrefs.SetInt("LVL02Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL03Stars"))
        {
            PlayerPrefs.SetInt("LVL03Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL04Stars"))
        {
            PlayerPrefs.SetInt("LVL04Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL05Stars"))
        {
            PlayerPrefs.SetInt("LVL05Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL06Stars"))
        {
            PlayerPrefs.SetInt("LVL06Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL07Stars"))
        {
            PlayerPrefs.SetInt("LVL07Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL08Stars"))
        {
            PlayerPrefs.SetInt("LVL08Stars", 5);
        }
        if (!PlayerPrefs.HasKey("LVL09Stars"))
        {
            PlayerPrefs.SetInt("LVL09Stars", 5);
        }

        if (!PlayerPrefs.HasKey("PlayerName"))
        {
            PlayerPrefs.SetString("PlayerName", "");
        }

        if (!PlayerPrefs.HasKey("isSound"))
        {
            PlayerPrefs.SetString("isSound", "On");
        }
        if (!PlayerPrefs.HasKey("iBGSound"))
        {
            PlayerPrefs.SetString("iBGSound", "On");
        }
        // Only the exact string On enables a switch; any other stored value sets the GlobalData
        // flag to false.
        if (PlayerPrefs.GetString("isSound") == "On")
        {
            GlobalData.isSound = true;
        }
        else
        {
            GlobalData.isSound = false;
        }
        if (PlayerPrefs.GetString("iBGSound") == "On")
        {
            GlobalData.iBGSound = true;
        }
        else
        {
            GlobalData.iBGSound = false;
        }

        // With no stored name the wait is 1.5 seconds, otherwise only 0.1 seconds; the scene to
        // load is chosen again after the wait.
        if (PlayerPrefs.GetString("PlayerName") == "")
        {
            StartCoroutine(CallFirstSceneFunc(1.5f));
        }
        else
        {
            StartCoroutine(CallFirstSceneFunc(0.1f));
        }
    }

    /// <summary>
    /// PlayerName is checked again after the delay, so a name saved during the wait leads to index
    /// 1 instead of 5.
    /// </summary>
    IEnumerator CallFirstSceneFunc(float TimeVal)
    {
        yield return new WaitForSeconds(TimeVal);
        if (PlayerPrefs.GetString("PlayerName") == "")
        {
            Application.LoadLevelAsync(5);
        }
        else
        {
            Application.LoadLevelAsync(1);
        }
    }

    public void VisibleOnLoadingScreen()
    {
        StartCoroutine(FadeOut(BlackBG, 1, 2));
    }
    /// <summary>
    /// Forces BlackBG to opaque white first, so the fade starts from alpha 1 and reaches 0 in about
    /// half a second at speed 2.
    /// </summary>
    public void VisibleOffLoadingScreen()
    {
        BlackBG.color = Color.white;
        StartCoroutine(FadeIn(BlackBG, 0, 2));
    }
    /// <summary>
    /// Does nothing unless a caller passes it to StartCoroutine; it then waits 1.5 seconds and
    /// loads build index 1.
    /// </summary>
    public IEnumerator CallMainMenuSceneFunc()
    {
        yield return new WaitForSeconds(1.5f);
        Application.LoadLevelAsync(1);
    }

    /// <summary>
    /// Lowers ImgObj's alpha by deltaTime times Speed per frame until alpha is no longer above
    /// AlphaVal. At 60 frames per second and Speed 2, each step is about 0.033, so going from 1 to
    /// 0 takes about 30 frames. The last step can carry alpha past AlphaVal, and that ends the
    /// chain.
    /// </summary>
    public IEnumerator FadeIn(Image ImgObj, float AlphaVal, float Speed)
    {
        if (ImgObj.color.a >= AlphaVal)
        {
            if (ImgObj.color.a > AlphaVal)
            {
                ImgObj.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a - Time.deltaTime * Speed);
                TireImg.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a - Time.deltaTime * Speed);
                TireBGImg.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a - Time.deltaTime * Speed);
                yield return new WaitForEndOfFrame();
                // Each step starts a new copy of the coroutine instead of looping, so stopping the
                // first copy by its handle does not stop the later ones.
                StartCoroutine(FadeIn(ImgObj, AlphaVal, Speed));
            }
        }
    }
    /// <summary>
    /// Mirrors FadeIn: adds deltaTime times Speed to the alpha each frame until it is no longer
    /// below AlphaVal, and tints the tire images the same way.
    /// </summary>
    public IEnumerator FadeOut(Image ImgObj, float AlphaVal, float Speed)
    {
        if (ImgObj.color.a <= AlphaVal)
        {
            if (ImgObj.color.a < AlphaVal)
            {
                ImgObj.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a + Time.deltaTime * Speed);
                TireImg.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a + Time.deltaTime * Speed);
                TireBGImg.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a + Time.deltaTime * Speed);
                yield return new WaitForEndOfFrame();
                StartCoroutine(FadeOut(ImgObj, AlphaVal, Speed));
            }
        }
    }
    /// <summary>
    /// Starts a fade toward alpha 1 at 1.5 per second and reloads the current scene by build index
    /// after 0.5 seconds, when the alpha has risen by about 0.75. The load is asynchronous, so the
    /// fade keeps stepping until the scene switches.
    /// </summary>
    public IEnumerator Game_name_ani()
    {
        StartCoroutine(FadeOut(BlackBG, 1, 1.5f));
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevelAsync(Application.loadedLevel);
    }
}
