/*
 * Drives the level-selection screen. On Start it reads saved progress from PlayerPrefs to set star
 * sprites, hide lock overlays and show coin and star totals. It then animates the weather panel
 * into view, or the lap panel when returning with the GamePlayNext marker. Weather buttons slide
 * the weather panel to local x -1200 and the lap panel to 0, and the back button reverses that;
 * lap buttons record the fee and level number in GlobalData and open the bid screen, whose play
 * button loads scene 4 when the coin balance covers the fee. Unlock buttons deduct from the saved
 * Coins key and set the matching lock key to 1 so later visits keep the lock hidden. State is
 * shared through the static Instance, GlobalData, PlayerPrefs and the FirstScene and SoundScripts
 * singletons, which must exist before Start runs.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class LevelScene : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so other scripts can reach this screen through it only after Start has
	/// run.
	/// </summary>
	public static LevelScene Instance;
	public Text RS_StarMidText;
	public Text RS_MainStarText;
	public Text LS_MainStarText;
	public Text RS_StoreText;
	public Text RS_SnowCoinBtnText;
	public Text RS_DesertCoinBtnText;
	/// <summary>
	/// Star requirement shown on the requirement screen; RequirementScreenOnFunc sets it to 15 or
	/// 30.
	/// </summary>
	public int AnvStarVal;
	/// <summary>
	/// Price of the pending world unlock, stored by RequirementScreenOnFunc and spent by
	/// SnowLocksFunc or DesertLocksFunc, which reset it to 0 after a purchase.
	/// </summary>
	public int AnvCoinsVal;
	public GameObject  RS_SnowCoinBtn;
	public GameObject RS_DesertCoinBtn;
	public Text CS_StoreText;

	public GameObject SunnyLap;
	public GameObject SnowLap;
	public GameObject DesertLap;
	public GameObject RequirementScreen;
	public GameObject M_SelectWeather;
	public GameObject M_SelectLAP;
	public GameObject BackBtnWather;
	public GameObject BackBtnLAP;
	public Image BGImg;
	public Image PopupBG;
	public Image SelectWeatherTitle;
	public Image SelectLAPTitle;
	/// <summary>
	/// Lap number 1 to 3 set by the last lap button; LBS_PlayBtnFunc passes it on to be saved as
	/// SelectLap.
	/// </summary>
	private int LapNo;
	
	/// <summary>
	/// World lock overlays; each is hidden when the PlayerPrefs key of the same name holds 1.
	/// </summary>
	public GameObject SunnyLocks;
	public GameObject SnowLocks;
	public GameObject DesertLocks;

	public GameObject SunnyLocksLvl01;
	public GameObject SunnyLocksLvl02;
	public GameObject SunnyLocksLvl03;
	
	public GameObject SnowLocksLvl01;
	public GameObject SnowLocksLvl02;
	public GameObject SnowLocksLvl03;
	
	public GameObject DesertLocksLvl01;
	public GameObject DesertLocksLvl02;
	public GameObject DesertLocksLvl03;

	/// <summary>
	/// Star displays for the nine levels, filled in Start from the keys LVL01Stars to LVL09Stars.
	/// </summary>
	public Image Level01StarImages;
	public Image Level02StarImages;
	public Image Level03StarImages;
	public Image Level04StarImages;
	public Image Level05StarImages;
	public Image Level06StarImages;
	public Image Level07StarImages;
	public Image Level08StarImages;
	public Image Level09StarImages;


	/// <summary>
	/// Indexed by a level's saved star count, so sprite i stands for i stars; a count at or beyond
	/// the list's size leaves that level's image as placed in the scene.
	/// </summary>
	public List < Sprite > LevelStarSprites = new List < Sprite > ();
	/// <summary>
	/// Duration passed to iTween for each panel slide.
	/// </summary>
	private float ItweenTime = 0.75f;
	private iTween.EaseType  AllEaseType = iTween.EaseType.easeOutExpo;
	
	/// <summary>
	/// Bid screen shown before a lap starts; LapBitScreenOnFunc fills its labels.
	/// </summary>
	public GameObject LevelBitScreen;
	public Text LapBitCoinsText;
	public Text TotalPlayerText;
	public Text TotalBitCoinsText;
	
	public Text HelpMSG01;
	public Text HelpMSG02;
	public Text HelpMSG03;
	
	/// <summary>
	/// Waits TimeVal seconds, then requests a bottom ad through AllAdsScript. The GamePlay and
	/// CarSelection branches also clear GlobalData.LastSceneName, so that marker is consumed once
	/// per arrival.
	/// </summary>
	IEnumerator CallAdsFunc (string LastSceneName , float TimeVal)
	{
		yield return new WaitForSeconds (TimeVal);
		
		if (LastSceneName == "GamePlayNext")
		{
			AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom , false , false, true, false , false , false);
		}
		else if (LastSceneName == "GamePlay")
		{
			GlobalData.LastSceneName = string.Empty;
            AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom , false , false, true, false, false, false );
		}
		else if (GlobalData.LastSceneName == "CarSelection")
		{ 
			GlobalData.LastSceneName = string.Empty;
            AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom, false, false, false, false, false, false);
		}
	}

	/// <summary>
	/// Reads the saved Coins key, which PlayerPrefs returns as 0 when it was never set.
	/// </summary>
	public void SetMainCoinsFunc() // To Set Coins
	{ 
		CS_StoreText.text = PlayerPrefs.GetInt ("Coins").ToString ();
	}

	void Start ()
	{
		Instance = this;
        // The saved AllStars total is shown against a fixed 45; an unset key shows 0/45.
        RS_MainStarText.text = PlayerPrefs.GetInt("AllStars")+"/45";
        LS_MainStarText.text = PlayerPrefs.GetInt("AllStars")+"/45";

		SetMainCoinsFunc();
		
		// For each sprite index, any level whose saved star count equals that index gets that
		// sprite. Example: LVL03Stars holding 2 gives Level03StarImages the sprite at index 2; an
		// unset key counts as 0 stars.
		for (int iStar=0; iStar<LevelStarSprites.Count; iStar++)
		{
			if (iStar == PlayerPrefs.GetInt ("LVL01Stars"))
			{
				Level01StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL02Stars"))
			{
				Level02StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL03Stars"))
			{
				Level03StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL04Stars"))
			{
				Level04StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL05Stars"))
			{
				Level05StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL06Stars"))
			{
				Level06StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL07Stars"))
			{
				Level07StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL08Stars"))
			{
				Level08StarImages.sprite = LevelStarSprites [iStar];
			}
			if (iStar == PlayerPrefs.GetInt ("LVL09Stars"))
			{
				Level09StarImages.sprite = LevelStarSprites [iStar];
			}
		}


		// A key holding 1 marks that world or level as unlocked, so its overlay is hidden; any
		// other value, including an unset key, leaves the overlay as placed in the scene.
		if (PlayerPrefs.GetInt ("SunnyLocks") == 1)
		{
			SunnyLocks.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SnowLocks") == 1)
		{
			SnowLocks.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("DesertLocks") == 1)
		{
			DesertLocks.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SunnyLocksLvl01") == 1)
		{
			SunnyLocksLvl01.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SunnyLocksLvl02") == 1)
		{
			SunnyLocksLvl02.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SunnyLocksLvl03") == 1)
		{
			SunnyLocksLvl03.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SnowLocksLvl01") == 1)
		{
			SnowLocksLvl01.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SnowLocksLvl02") == 1)
		{
			SnowLocksLvl02.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SnowLocksLvl03") == 1)
		{
			SnowLocksLvl03.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("DesertLocksLvl01") == 1)
		{
			DesertLocksLvl01.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("DesertLocksLvl02") == 1)
		{
			DesertLocksLvl02.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("DesertLocksLvl03") == 1)
		{
			DesertLocksLvl03.SetActive (false);
		}
		
		// Ads are requested 1.5 seconds after arriving from gameplay or car selection; other
		// arrivals start no ad coroutine here.
		if (GlobalData.LastSceneName == "GamePlay")
		{
			StartCoroutine (CallAdsFunc("GamePlay" , 1.5f));
		}
		else if (GlobalData.LastSceneName == "CarSelection")
		{
			StartCoroutine (CallAdsFunc("CarSelection" , 1.5f));
		}

		// The LevelScreen marker is cleared first so the music swap runs once per arrival.
		if (SoundScripts.Instance.AllScreenStr =="LevelScreen")
		{
			SoundScripts.Instance.AllScreenStr = string.Empty;
			SoundScripts.Instance.PlayBGSounds(SoundScripts.Instance.MainMenu);
			SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1f, 2f);
			SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0f, 2f);
		}
		
		GlobalData.iTrack = 1;
		
		// GlobalData.LastSceneName equal to GamePlayNext means returning straight to lap choice:
		// the marker is cleared and the lap panel is animated in for the level group in
		// GlobalData.iLevelNo. Any other arrival shows the weather panel first.
		if (GlobalData.LastSceneName == "GamePlayNext")
        {
			GlobalData.LastSceneName = string.Empty;
			
			StartCoroutine (FirstTimeCallFunc02 ());
		}
		else
		{
			StartCoroutine (FirstTimeCallFunc ());
		}
	}
	
	/// <summary>
	/// Shared by the store button and LBS_GetCoinsBtnFunc; the store screen itself belongs to
	/// FirstScene.
	/// </summary>
	public void StoreFunc ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		FirstScene.Instance.BannerAdsFlag = "Bottom";
		FirstScene.Instance.VisibleOnStoreScreenFunc();
	}

	/// <summary>
	/// Lowers alpha by Time.deltaTime * Speed once per frame, starting itself again after each
	/// frame until alpha is no longer above AlphaVal. Example: Speed 2 at 60 frames per second
	/// takes about 0.033 per step, so going from 1 to 0 takes roughly half a second, and the last
	/// step can land slightly below AlphaVal.
	/// </summary>
	IEnumerator FadeIn(Image ImgObj , float AlphaVal, float Speed ) // To in fade
	{ 
		if (ImgObj.color.a > AlphaVal)
		{
			ImgObj.color = new Color (ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a - Time.deltaTime * Speed);
			
			yield return new WaitForEndOfFrame ();
			
			StartCoroutine (FadeIn (ImgObj , AlphaVal, Speed));
		}
	}
	/// <summary>
	/// Mirror of FadeIn: raises alpha each frame until it is no longer below AlphaVal, possibly
	/// ending slightly above it.
	/// </summary>
	IEnumerator FadeOut(Image ImgObj , float AlphaVal, float Speed) // To out fade
	{ 
		if (ImgObj.color.a < AlphaVal)
		{
			ImgObj.color = new Color (ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a + Time.deltaTime * Speed);
			
			yield return new WaitForEndOfFrame ();
			
			StartCoroutine (FadeOut (ImgObj , AlphaVal, Speed));
		}
	}
	/// <summary>
	/// Jumps the object by DistanceX when Xpos is non-zero and by DistanceY when Ypos is non-zero,
	/// then after TimeVal seconds tweens it back to the world x and y recorded on entry, so it
	/// appears to slide in from the offset. Callers pass the current x as Xpos, so an object
	/// already at world x 0 gets no offset.
	/// </summary>
	IEnumerator MoveXYPosFunc (GameObject MoveObj, float Xpos, float Ypos,float DistanceX, float DistanceY, float TimeVal)// To move action object 
	{
		float currposX = MoveObj.transform.position.x;
		float currposY = MoveObj.transform.position.y;
		if (Xpos != 0)
		{
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x + DistanceX,  MoveObj.transform.position.y, MoveObj.transform.position.z);
		}
		if (Ypos != 0)
		{
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x, MoveObj.transform.position.y + DistanceY, MoveObj.transform.position.z);
		}
		// Objects whose scale the caller just set to zero, such as the titles, are made visible
		// again here, before the wait.
		MoveObj.transform.localScale = Vector3.one;
		
		yield return new WaitForSeconds (TimeVal);
		
		iTween.MoveTo (MoveObj.gameObject, iTween.Hash ("x", currposX, "y", currposY, "time", ItweenTime, "easetype", AllEaseType));
	}

	/// <summary>
	/// Default entry: hides the loading screen and fades the background toward alpha 0.5. After 0.1
	/// seconds it fades the popup backing toward 0.7, slides the back button and title in from 500
	/// units left and the weather panel in from 1200 units right.
	/// </summary>
	IEnumerator FirstTimeCallFunc () // Function for first time call
	{
		FirstScene.Instance.VisibleOffLoadingScreen (); // all off object from scene
		StartCoroutine (FadeOut(BGImg, 0.5f, 1f));
		yield return new WaitForSeconds (0.1f);
		
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Swoosh); // Play sound
		StartCoroutine (FadeOut(PopupBG, 0.7f, 1f));
		
		StartCoroutine (MoveXYPosFunc (BackBtnWather.gameObject, BackBtnWather.transform.position.x, 0, -500, 0, 0.1f)); 
		SelectWeatherTitle.transform.localScale = Vector3.zero;
		
		StartCoroutine (MoveXYPosFunc (SelectWeatherTitle.gameObject, SelectWeatherTitle.transform.position.x, 0, -500, 0, 0.05f)); 
		
		StartCoroutine (MoveXYPosFunc (M_SelectWeather.gameObject,M_SelectWeather.transform.position.x, 0, 1200, 0, 0.05f));
		
		// The lap panel is parked off-screen at local x 1200 almost at once, ready for the weather
		// buttons to bring it to 0.
		iTween.MoveTo (M_SelectLAP.gameObject, iTween.Hash ("x", 1200 , "time", 0.001f, "easetype", AllEaseType, "IsLocal", true));
		
		// Sunny laps are the lap panel's content until a weather button picks another world.
		SunnyLap.SetActive (true);
	}
	/// <summary>
	/// Entry after returning from gameplay: the same sequence as FirstTimeCallFunc, but the lap
	/// panel, its title and its back button slide in while the weather panel is parked at local x
	/// 1200.
	/// </summary>
	IEnumerator FirstTimeCallFunc02 ()
	{
		FirstScene.Instance.VisibleOffLoadingScreen (); // all off object from scene 
		StartCoroutine (FadeOut(BGImg, 0.5f, 1f));
		yield return new WaitForSeconds (0.1f);
		
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Swoosh);
		StartCoroutine (FadeOut(PopupBG, 0.7f, 1f));
		
		StartCoroutine (MoveXYPosFunc (BackBtnLAP.gameObject, BackBtnLAP.transform.position.x, 0, -500, 0, 0.1f)); 
		SelectLAPTitle.transform.localScale = Vector3.zero;
		
		StartCoroutine (MoveXYPosFunc (SelectLAPTitle.gameObject, SelectLAPTitle.transform.position.x, 0, -500, 0, 0.05f)); 
		
		StartCoroutine (MoveXYPosFunc (M_SelectLAP.gameObject,M_SelectLAP.transform.position.x, 0, 1200, 0, 0.05f));
		
		iTween.MoveTo (M_SelectWeather.gameObject, iTween.Hash ("x", 1200 , "time", 0.001f, "easetype", AllEaseType, "IsLocal", true));
		
		M_SelectLAP.transform.localScale = Vector3.one;
		
		// Levels 1-3 show sunny laps, 4-6 snow and 7-9 desert. Example: iLevelNo 5 shows only
		// SnowLap; a value outside 1-9 leaves the three lap objects as they were.
		if (GlobalData.iLevelNo >= 1 && GlobalData.iLevelNo <= 3)
		{
			SunnyLap.SetActive (true);
			SnowLap.SetActive (false);
			DesertLap.SetActive (false);
		}
		else if (GlobalData.iLevelNo >= 4 && GlobalData.iLevelNo <= 6)
		{
			SunnyLap.SetActive (false);
			SnowLap.SetActive (true);
			DesertLap.SetActive (false);
		}
		
		if (GlobalData.iLevelNo >= 7 && GlobalData.iLevelNo <= 9)
		{
			SunnyLap.SetActive (false);
			SnowLap.SetActive (false);
			DesertLap.SetActive (true);
		}
	}
	
	/// <summary>
	/// No 1 goes from the lap panel back to the weather panel with the reverse slide; any other
	/// value shows the loading screen and loads scene index 2 after one second.
	/// </summary>
	public void OnClick_BackBtn (int No)
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		
		if (No == 1)
		{
			SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Swoosh);
			
			BackBtnWather.transform.localScale = Vector3.one;
			BackBtnWather.SetActive (true);
			BackBtnLAP.SetActive (false);
			
			M_SelectWeather.transform.localScale = Vector3.one;
			M_SelectLAP.transform.localScale = Vector3.one;
			
			SelectWeatherTitle.transform.localScale = Vector3.one;
			SelectLAPTitle.transform.localScale = Vector3.one;
			
			StartCoroutine (FadeOut (SelectWeatherTitle, 1f, 2f));
			// The lap title fades toward alpha 0 while the weather title fades toward 1, both at
			// speed 2.
			StartCoroutine (FadeIn (SelectLAPTitle, 0f, 2f));
			
			// Weather panel back to local x 0 and lap panel out to 1200, the reverse of a weather
			// button's slide.
			iTween.MoveTo (M_SelectWeather.gameObject, iTween.Hash ("x", 0, "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
			
			iTween.MoveTo (M_SelectLAP.gameObject, iTween.Hash ("x", 1200, "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
			AllAdsScript.Instance.ShowAllAdsFunc(AdPosition.Bottom, false, false, true, false, false, false);
		}

		else
		{
			StartCoroutine (BackScreenFunc());
		}
	}
	
	/// <summary>
	/// The one-second wait keeps the loading screen visible before the scene load starts.
	/// </summary>
	IEnumerator BackScreenFunc ()
	{
		GlobalData.LastSceneName = "LevelSelection";
		
		FirstScene.Instance.VisibleOnLoadingScreen ();
		yield return new WaitForSeconds (1f);
		
		Application.LoadLevel (2);
	}
	
	/// <summary>
	/// Saves SelectAnv 1, swaps the back buttons, shows only the sunny laps, and slides the weather
	/// panel out to local x -1200 while the lap panel comes to 0.
	/// </summary>
	public void OnClick_BtnSunny ()
	{
		PlayerPrefs.SetInt ("SelectAnv", 1);
		BackBtnLAP.transform.localScale = Vector3.one;
		BackBtnWather.SetActive (false);
		BackBtnLAP.SetActive (true);

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Swoosh);
		
		SunnyLap.SetActive (true);
		SnowLap.SetActive (false);
		DesertLap.SetActive (false);
		
		StartCoroutine (FadeOut (SelectLAPTitle, 1f, 2f));
		StartCoroutine (FadeIn (SelectWeatherTitle, 0f, 2f));
		
		M_SelectLAP.transform.localScale = Vector3.one;
		
		iTween.MoveTo (M_SelectWeather.gameObject, iTween.Hash ("x", -1200 , "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
		
		iTween.MoveTo (M_SelectLAP.gameObject, iTween.Hash ("x", 0 , "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
	}
	
	/// <summary>
	/// Same steps as OnClick_BtnSunny, with SelectAnv 2 and the snow laps.
	/// </summary>
	public void OnClick_BtnSnow ()
	{
		PlayerPrefs.SetInt ("SelectAnv", 2);
		BackBtnLAP.transform.localScale = Vector3.one;
		BackBtnWather.SetActive (false);
		BackBtnLAP.SetActive (true);

		
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Swoosh);
		
		SunnyLap.SetActive (false);
		SnowLap.SetActive (true);
		DesertLap.SetActive (false);
		
		StartCoroutine (FadeOut (SelectLAPTitle, 1f, 2f));
		StartCoroutine (FadeIn (SelectWeatherTitle, 0f, 2f));
		
		M_SelectLAP.transform.localScale = Vector3.one;
		
		iTween.MoveTo (M_SelectWeather.gameObject, iTween.Hash ("x", -1200, "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
		
		iTween.MoveTo (M_SelectLAP.gameObject, iTween.Hash ("x", 0 , "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
	}
	
	/// <summary>
	/// Same steps as OnClick_BtnSunny, with SelectAnv 3 and the desert laps.
	/// </summary>
	public void OnClick_BtnDesert ()
	{
		PlayerPrefs.SetInt ("SelectAnv", 3);
		BackBtnLAP.transform.localScale = Vector3.one;
		BackBtnWather.SetActive (false);
		BackBtnLAP.SetActive (true);
		
		
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Swoosh);
		
		SunnyLap.SetActive (false);
		SnowLap.SetActive (false);
		DesertLap.SetActive (true);
		
		StartCoroutine (FadeOut (SelectLAPTitle, 1f, 2f));
		StartCoroutine (FadeIn (SelectWeatherTitle, 0f, 2f));
		
		M_SelectLAP.transform.localScale = Vector3.one;
		
		iTween.MoveTo (M_SelectWeather.gameObject, iTween.Hash ("x", -1200, "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
		
		iTween.MoveTo (M_SelectLAP.gameObject, iTween.Hash ("x", 0, "time", ItweenTime, "easetype", AllEaseType, "IsLocal", true));
	}
	
	public void NotEnoughCoinsScreenOnFunc () // To NotEnoughCoins Scrtee On
	{
		FirstScene.Instance.NotEnoughCoinsScreen.SetActive (true);
	}
	
	public void NotEnoughCoinsScreenOffFunc () //To NotEnoughCoins Scrtee Off
	{
		FirstScene.Instance.NotEnoughCoinsScreen.SetActive (false);
	}
	
	
	public void LBS_GetCoinsBtnFunc () // To Action to get coins
	{
		StoreFunc ();
	}
	
	/// <summary>
	/// Fills the bid screen from GlobalData.LevelCoins with a fixed count of 5 players. Example: a
	/// fee of 100 shows a total of 500 and help values of 500, 300 and 100.
	/// </summary>
	public void LapBitScreenOnFunc () // on some lap select
	{
		LevelBitScreen.SetActive (true);
		LapBitCoinsText.text = GlobalData.LevelCoins.ToString ();
		TotalPlayerText.text = "5";
		TotalBitCoinsText.text = (GlobalData.LevelCoins * 5).ToString ();
		
		HelpMSG01.text = (GlobalData.LevelCoins * 5).ToString ();
		HelpMSG02.text = (GlobalData.LevelCoins * 3).ToString ();
		HelpMSG03.text = GlobalData.LevelCoins.ToString();
	}
	
	/// <summary>
	/// Compares the saved Coins balance with the fee, and a balance equal to the fee is enough;
	/// this method changes no balance.
	/// </summary>
	public void LBS_PlayBtnFunc () // To action play btn
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.PlayClick);
		
		if (PlayerPrefs.GetInt ("Coins") >= GlobalData.LevelCoins)
		{
			StartCoroutine (OnONSelect_LapEnumFunc(LapNo));
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	public void LBS_CloseBtnFunc () // To Screen Off
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		LevelBitScreen.SetActive (false);
	}
	
	/// <summary>
	/// No is 1-based: it selects LevelCoinsList[No - 1] as the fee and becomes GlobalData.iLevelNo,
	/// so No 0 would index -1 and throw. The other two lap handlers differ only in the LapNo they
	/// store.
	/// </summary>
	public void OnClick_BtnSunnyLAP1 (int No) // To slectedsunny Lap
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		
		GlobalData.LevelCoins = FirstScene.Instance.LevelCoinsList [No - 1];
		GlobalData.iLevelNo = No;
		LapNo = 1;
		LapBitScreenOnFunc ();
	}
	public void OnClick_BtnSunnyLAP2 (int No) // To Select sunny lap
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		
		GlobalData.LevelCoins = FirstScene.Instance.LevelCoinsList [No - 1];
		GlobalData.iLevelNo = No;
		LapNo = 2;
		LapBitScreenOnFunc ();
	}
	public void OnClick_BtnSunnyLAP3 (int No) // To Select sunny lap
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		
		GlobalData.LevelCoins = FirstScene.Instance.LevelCoinsList [No - 1];
		GlobalData.iLevelNo = No;
		LapNo = 3;
		LapBitScreenOnFunc ();
	}
	
	/// <summary>
	/// The LapNo parameter shadows the field of the same name. The lap is saved as SelectLap before
	/// loading so it outlives this scene, and the one-second delay keeps the loading screen
	/// visible.
	/// </summary>
	IEnumerator OnONSelect_LapEnumFunc (int LapNo)
	{
		GlobalData.LastSceneName = "LevelScreen";
		SoundScripts.Instance.AllScreenStr = "GamePlay";
		
		PlayerPrefs.SetInt ("SelectLap", LapNo);
		
		FirstScene.Instance.VisibleOnLoadingScreen ();
		yield return new WaitForSeconds (1f);
		
		Application.LoadLevel (4);
	}
	
	public void RequirementScreenOffFunc ()
	{
		RequirementScreen.SetActive (false);
	}
	/// <summary>
	/// A price of exactly 25000 selects the 15-star requirement and the snow buy button; any other
	/// price selects 30 stars and the desert button. Example: a call with 40000 stores 40000 in
	/// AnvCoinsVal, shows 30 and enables only the desert button. Labels are refreshed from
	/// PlayerPrefs after FirstScene's UpdateAllStarValueFunc is called.
	/// </summary>
	public void RequirementScreenOnFunc (int CoinsNo)
	{
		RequirementScreen.SetActive (true);
		FirstScene.Instance.UpdateAllStarValueFunc();
		AnvCoinsVal = CoinsNo;
		if (CoinsNo == 25000)
		{
			AnvStarVal = 15;
			RS_SnowCoinBtn.SetActive (true);
			RS_DesertCoinBtn.SetActive (false);
			RS_SnowCoinBtnText.text = CoinsNo.ToString();
		}
		else
		{
			AnvStarVal = 30;
			RS_SnowCoinBtn.SetActive (false);
			RS_DesertCoinBtn.SetActive (true);
			RS_DesertCoinBtnText.text = CoinsNo.ToString();
		}
		
		RS_StarMidText.text = AnvStarVal.ToString();
        RS_MainStarText.text = PlayerPrefs.GetInt("AllStars")+"/45";
        LS_MainStarText.text = PlayerPrefs.GetInt("AllStars")+"/45";
		RS_StoreText.text = PlayerPrefs.GetInt("Coins").ToString();
	}
	
	/// <summary>
	/// Spends the price stored by RequirementScreenOnFunc; if that has not run since the last
	/// purchase, AnvCoinsVal is 0 and any non-negative balance passes. On success the snow world
	/// lock and its first level lock are hidden and saved as 1, so Start keeps them hidden on later
	/// visits.
	/// </summary>
	public void SnowLocksFunc ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		if (PlayerPrefs.GetInt ("Coins") >= AnvCoinsVal)
		{
			RequirementScreen.SetActive (false);
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AnvCoinsVal);
			AnvCoinsVal = 0;
			SnowLocks.SetActive (false);
			SnowLocksLvl01.SetActive (false);
			PlayerPrefs.SetInt ("SnowLocks", 1);
			PlayerPrefs.SetInt ("SnowLocksLvl01", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	/// <summary>
	/// Desert counterpart of SnowLocksFunc, clearing DesertLocks and DesertLocksLvl01.
	/// </summary>
	public void DesertLocksFunc ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		if (PlayerPrefs.GetInt ("Coins") >= AnvCoinsVal)
		{
			RequirementScreen.SetActive (false);
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - AnvCoinsVal);
			AnvCoinsVal = 0;
			DesertLocks.SetActive (false);
			DesertLocksLvl01.SetActive (false);
			PlayerPrefs.SetInt ("DesertLocks", 1);
			PlayerPrefs.SetInt ("DesertLocksLvl01", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	/// <summary>
	/// Level 2 locks in every world cost a fixed 2000 coins; a balance equal to the price is
	/// enough, and the new balance is saved before the coin label is refreshed.
	/// </summary>
	public void SunnyLocksLvl02Func ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		if (PlayerPrefs.GetInt ("Coins") >= 2000)
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 2000);
			SunnyLocksLvl02.SetActive (false);
			PlayerPrefs.SetInt ("SunnyLocksLvl02", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	/// <summary>
	/// Level 3 locks in every world cost a fixed 5000 coins, with the same rules as the level 2
	/// unlocks.
	/// </summary>
	public void SunnyLocksLvl03Func ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		if (PlayerPrefs.GetInt ("Coins") >= 5000)
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 5000);
			SunnyLocksLvl03.SetActive (false);
			PlayerPrefs.SetInt ("SunnyLocksLvl03", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	public void SnowLocksLvl02Func ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		if (PlayerPrefs.GetInt ("Coins") >= 2000)
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 2000);
			SnowLocksLvl02.SetActive (false);
			PlayerPrefs.SetInt ("SnowLocksLvl02", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	public void SnowLocksLvl03Func ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		if (PlayerPrefs.GetInt ("Coins") >= 5000)
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 5000);
			SnowLocksLvl03.SetActive (false);
			PlayerPrefs.SetInt ("SnowLocksLvl03", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	public void DesertLocksLvl02Func ()
	{ 
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound
		if (PlayerPrefs.GetInt ("Coins") >= 2000)
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 2000);
			DesertLocksLvl02.SetActive (false);
			PlayerPrefs.SetInt ("DesertLocksLvl02", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
	
	public void DesertLocksLvl03Func ()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons); // Play Sound		
		if (PlayerPrefs.GetInt ("Coins") >= 5000)
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 5000);
			DesertLocksLvl03.SetActive (false);
			PlayerPrefs.SetInt ("DesertLocksLvl03", 1);
			SetMainCoinsFunc();
		}
		else
		{
			NotEnoughCoinsScreenOnFunc ();
		}
	}
}
