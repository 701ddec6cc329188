/*
 * Runs one race scene. On start it picks the player's car, its AI rivals, the minimap targets, the
 * track and the skybox from the car number in GlobalData and the saved track choice. It then
 * counts down with three start lights before setting GlobalData.isStart. When the race ends, the
 * public WinEnumFunc shows the results screen, saves stars and unlocks, and passes control to
 * WinFunc or LoseFunc, which animate the coin reward or penalty and then request an ad. The other
 * public handlers serve the pause and results buttons: they freeze or release the cars'
 * rigidbodies, adjust coins, crossfade music through SoundScripts and load scenes after showing
 * the loading screen. Shared state lives in GlobalData, in PlayerPrefs and in the singletons
 * Instance, FirstScene, SoundScripts and AllAdsScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlaySceneController : MonoBehaviour
{
	public GameObject CS_WinPopup;
	public GameObject CS_LosePopup;

	public GameObject GP_Rank;
	/// <summary>
	/// Suffixes shown after the finishing position. WinEnumFunc reads entry iposition - 1, so a 2nd
	/// place uses index 1, and the list needs one entry for each possible position.
	/// </summary>
	public List<string> RankNoLastString = new List<string>();

	public GameObject MiniMapImage;

	public Text CS_RM_CoinText;
	public Text CS_RM_CoinTextShadow;
	public Text CS_LP_CoinText;
	public Text CS_LP_CoinTextShadow;
	public Text CS_StoreText;
	/// <summary>
	/// Floating amount that WinFunc and LoseFunc scale up and fade out after the coin sound plays.
	/// </summary>
	public Text CS_RM_CoinTextTemp;

	public Text CS_StarMainText;

	public Button NextBtn;
	public Image GP_StarsImg;
	/// <summary>
	/// Star sprites indexed by iposition - 1: first place shows index 0 and third place shows index
	/// 2. A position beyond the list leaves GP_StarsImg unchanged.
	/// </summary>
	public List<Sprite> LevelStarSprites = new List<Sprite>();

	/// <summary>
	/// Parent transforms, one per car number. Start points minimap arrow i at child i of the parent
	/// for the chosen car, so each parent needs at least as many children as MapPoint has entries.
	/// </summary>
	public Transform Car01Main;
	public Transform Car02Main;
	public Transform Car03Main;
	public Transform Car04Main;
	public Transform Car05Main;

	public List<MiniMapCarsArrow> MapPoint = new List<MiniMapCarsArrow>();

	public List<Text> CS_Names = new List<Text>();
	public List<Image> CS_Icons = new List<Image>();
	public List<Sprite> CS_IconSprites = new List<Sprite>();

	public List<Text> CS_Times = new List<Text>();

	public List<Image> CS_RankBG = new List<Image>();
	public Sprite CS_RankBGOrange;
	public Sprite CS_RankBGWhite;

	/// <summary>
	/// Set in Awake so other scripts can reach this controller. If a scene holds more than one
	/// instance, the last one to wake overwrites the others.
	/// </summary>
	public static PlaySceneController Instance;	

	public GameObject CanvasPause;
	public GameObject CanvasComplete;
	public GameObject UIGamePlayScreen;
	public GameObject MapCamera;

	/// <summary>
	/// Duration and easing for the slide-back tween in MoveXYPosFunc.
	/// </summary>
	float ItweenTime = 0.75f;
	iTween.EaseType AllEaseType = iTween.EaseType.easeOutExpo;

	bool runTimer = true;
	int Min;
	int Sec;

	public Text txtCompletePosition;
	public Text CS_PositionTxtST;
	public Text txtTakenTime;

	int min;
	int sec;

	public List<GameObject> TrackSelect = new List<GameObject>();
	public List<Material> MSkybox = new List<Material>();	
	
	public List<GameObject> MainCarsObjs = new List<GameObject>();
	/// <summary>
	/// Cars whose engine sound StopCarSoundsFunc mutes, one list per car number from 1 to 5. Only
	/// the list that matches GlobalData.iCarNo is touched.
	/// </summary>
	public List<RCC_CarControllerV3> MuteCars01Sounds = new List<RCC_CarControllerV3>();
	public List<RCC_CarControllerV3> MuteCars02Sounds = new List<RCC_CarControllerV3>();
	public List<RCC_CarControllerV3> MuteCars03Sounds = new List<RCC_CarControllerV3>();
	public List<RCC_CarControllerV3> MuteCars04Sounds = new List<RCC_CarControllerV3>();
	public List<RCC_CarControllerV3> MuteCars05Sounds = new List<RCC_CarControllerV3>();

	/// <summary>
	/// Player controller for each car number. Start gives the chosen one its top speed and hands it
	/// to the dashboard and the mobile buttons.
	/// </summary>
	public RCC_CarControllerV3 PlayerCar01;
	public RCC_CarControllerV3 PlayerCar02;
	public RCC_CarControllerV3 PlayerCar03;
	public RCC_CarControllerV3 PlayerCar04;
	public RCC_CarControllerV3 PlayerCar05;

	/// <summary>
	/// AI rivals for each car number. They get the player's top speed from the same CarTopSpeed
	/// entry.
	/// </summary>
	public List<RCC_AICarController> OtherAllPlayer01 = new List<RCC_AICarController>();
	public List<RCC_AICarController> OtherAllPlayer02 = new List<RCC_AICarController>();
	public List<RCC_AICarController> OtherAllPlayer03 = new List<RCC_AICarController>();
	public List<RCC_AICarController> OtherAllPlayer04 = new List<RCC_AICarController>();
	public List<RCC_AICarController> OtherAllPlayer05 = new List<RCC_AICarController>();

	/// <summary>
	/// Rigidbodies that OnPause freezes and OnContinue releases, grouped by car number like the
	/// controllers above.
	/// </summary>
	public Rigidbody PlayerCarRigidBody01;
	public Rigidbody PlayerCarRigidBody02;
	public Rigidbody PlayerCarRigidBody03;
	public Rigidbody PlayerCarRigidBody04;
	public Rigidbody PlayerCarRigidBody05;
	public List<Rigidbody> OtherAllPlayerRigidBody01 = new List<Rigidbody>();
	public List<Rigidbody> OtherAllPlayerRigidBody02 = new List<Rigidbody>();
	public List<Rigidbody> OtherAllPlayerRigidBody03 = new List<Rigidbody>();
	public List<Rigidbody> OtherAllPlayerRigidBody04 = new List<Rigidbody>();
	public List<Rigidbody> OtherAllPlayerRigidBody05 = new List<Rigidbody>();

	public List<string> AllPlayersNamesStore = new List<string>();

	public List<Text> GP_TMPRankNameList = new List<Text>();
	public List<Text> GP_TMPRankTextList = new List<Text>();
	public List<Image> GP_RankBGList = new List<Image>();

	public Image StartLight01;
	public Image StartLight02;
	public Image StartLight03;

	public Sprite Light_Gray;
	public Sprite Light_Green;
	public Sprite Light_Red;

	public RCC_DashboardInputs RCC_DashboardInputsIn;
	public RCC_MobileButtons RCC_MobileButtonsIn;

	public Text GP_P_RankNoText;
	int PlayerRankNoVal;

	public Sprite OtherSprite;
	public Sprite PlayerSprite;

	public Color SelectColor;
	public Color DeselectColor;

	public List<GameObject> AllBoosterObjs = new List<GameObject>();

	/// <summary>
	/// Reset to false at the start of every race; it is public so other scripts can set or read it.
	/// </summary>
	public bool BreakZoneFlag;

	/// <summary>
	/// Turns every booster object back on, so pickups hidden during an earlier run reappear. Start
	/// calls it as its last step.
	/// </summary>
	public void ResetAllBoostObjsFunc()
	{
		for (int i = 0; i < AllBoosterObjs.Count; i++) 
		{
			AllBoosterObjs [i].SetActive (true);
		}
	}

	/// <summary>
	/// Mutes only the engine sounds of the group for the current car number. A car number outside 1
	/// to 5 matches no branch and mutes nothing.
	/// </summary>
	public void StopCarSoundsFunc()
	{
		if (GlobalData.iCarNo == 1) 
		{
			for (int j = 0; j < MuteCars01Sounds.Count; j++) 
			{
				MuteCars01Sounds [j].MuteEngineSound ();
			}
		} 

		else if (GlobalData.iCarNo == 2) 
		{
			for (int j = 0; j < MuteCars02Sounds.Count; j++) 
			{
				MuteCars02Sounds [j].MuteEngineSound ();
			}
		} 

		else if (GlobalData.iCarNo == 3) 
		{
			for (int j = 0; j < MuteCars03Sounds.Count; j++) 
			{
				MuteCars03Sounds [j].MuteEngineSound ();
			}
		} 

		else if (GlobalData.iCarNo == 4) 
		{
			for (int j = 0; j < MuteCars04Sounds.Count; j++) 
			{
				MuteCars04Sounds [j].MuteEngineSound ();
			}
		} 

		else if (GlobalData.iCarNo == 5) 
		{
			for (int j = 0; j < MuteCars05Sounds.Count; j++) 
			{
				MuteCars05Sounds [j].MuteEngineSound ();
			}
		}
	}

	/// <summary>
	/// Registering the singleton in Awake makes it available before any Start method runs,
	/// including this class's own.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}
		
	void Start () 
	{
		BreakZoneFlag = false;

		// Car numbers start at 1 while CarTopSpeed starts at index 0. For iCarNo 3, the player car
		// and each rival in OtherAllPlayer03 get CarTopSpeed[2].
		if (GlobalData.iCarNo == 1) 
		{
			PlayerCar01.maxspeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];

			for (int i = 0; i < OtherAllPlayer01.Count; i++) 
			{
				OtherAllPlayer01 [i].maximumSpeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];
			}
		} 

		else if (GlobalData.iCarNo == 2) 
		{
			PlayerCar02.maxspeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];

			for (int i = 0; i < OtherAllPlayer02.Count; i++) 
			{
				OtherAllPlayer02 [i].maximumSpeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];
			}
		} 

		else if (GlobalData.iCarNo == 3) 
		{
			PlayerCar03.maxspeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];

			for (int i = 0; i < OtherAllPlayer03.Count; i++) 
			{
				OtherAllPlayer03 [i].maximumSpeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];
			}
		} 

		else if (GlobalData.iCarNo == 4) 
		{
			PlayerCar04.maxspeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];

			for (int i = 0; i < OtherAllPlayer04.Count; i++) 
			{
				OtherAllPlayer04 [i].maximumSpeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];
			}
		} 

		else if (GlobalData.iCarNo == 5) 
		{
			PlayerCar05.maxspeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];

			for (int i = 0; i < OtherAllPlayer05.Count; i++) 
			{
				OtherAllPlayer05 [i].maximumSpeed = FirstScene.Instance.CarTopSpeed [GlobalData.iCarNo - 1];
			}
		}

		// A top ad is requested only on arrival from the level screen. LastSceneName is cleared
		// first, so a later restart of this scene does not request it again.
		if (GlobalData.LastSceneName == "LevelScreen") 
		{
			GlobalData.LastSceneName = string.Empty;

			AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);
		}
						
		// Binds the dashboard and the first mobile-button slot to the chosen player car. It also
		// makes minimap arrow i follow child i of the matching CarNMain parent.
		if (GlobalData.iCarNo == 1) 
		{
			RCC_DashboardInputsIn.currentCarController = PlayerCar01;
			RCC_MobileButtonsIn.carControllers [0] = PlayerCar01;

			for (int i = 0; i < MapPoint.Count; i++) 
			{
				MapPoint [i].Cars = Car01Main.GetChild (i).transform;
			}
		} 

		else if (GlobalData.iCarNo == 2) 
		{
			RCC_DashboardInputsIn.currentCarController = PlayerCar02;
			RCC_MobileButtonsIn.carControllers [0] = PlayerCar02;

			for (int i = 0; i < MapPoint.Count; i++) 
			{
				MapPoint [i].Cars = Car02Main.GetChild (i).transform;
			}
		}

		else if (GlobalData.iCarNo == 3) 
		{
			RCC_DashboardInputsIn.currentCarController = PlayerCar03;
			RCC_MobileButtonsIn.carControllers [0] = PlayerCar03;

			for (int i = 0; i < MapPoint.Count; i++) 
			{
				MapPoint [i].Cars = Car03Main.GetChild (i).transform;
			}
		}

		else if (GlobalData.iCarNo == 4) 
		{
			RCC_DashboardInputsIn.currentCarController = PlayerCar04;
			RCC_MobileButtonsIn.carControllers [0] = PlayerCar04;

			for (int i = 0; i < MapPoint.Count; i++) 
			{
				MapPoint [i].Cars = Car04Main.GetChild (i).transform;
			}
		}

		else if (GlobalData.iCarNo == 5) 
		{
			RCC_DashboardInputsIn.currentCarController = PlayerCar05;
			RCC_MobileButtonsIn.carControllers [0] = PlayerCar05;

			for (int i = 0; i < MapPoint.Count; i++) 
			{
				MapPoint [i].Cars = Car05Main.GetChild (i).transform;
			}
		}

		// These race flags are reset on every load. isStart stays false until the countdown in
		// GameStartFunc sets it.
		GlobalData.iGameOver = false;
		GlobalData.iGamePause = false;
		GlobalData.isStart = false;

		// Only the car at index iCarNo - 1 is switched on; the others keep the active state the
		// scene gave them.
		for (int i = 0; i < MainCarsObjs.Count; i++) 
		{
			if (i + 1 == GlobalData.iCarNo) 
			{
				MainCarsObjs [i].SetActive (true);
			}
		}

		// SelectAnv holds a track number that starts at 1. A stored 2 enables TrackSelect[1],
		// applies MSkybox[1] and disables every other track.
		for (int i = 0; i < TrackSelect.Count; i++) 
		{
			if (i + 1 == PlayerPrefs.GetInt ("SelectAnv")) 
			{
				TrackSelect [i].SetActive (true);

				ChangeSkybox (i);
			} 

			else 
			{
				TrackSelect [i].SetActive (false);
			}
		}

		// Both overlay canvases start hidden; OnPause and WinEnumFunc show them later.
		CanvasPause.SetActive (false);
		CanvasComplete.SetActive (false);

		// The loading screen is hidden before the countdown begins. The countdown runs as a
		// coroutine, so Start finishes without waiting for it.
		FirstScene.Instance.VisibleOffLoadingScreen ();

		StartCoroutine (GameStartFunc ());

		ResetAllBoostObjsFunc ();
	}

	/// <summary>
	/// Counts down in four 1.5 s steps: all lights gray, then one, two and three red with a blink
	/// sound each, then all green with the go sound. isStart therefore turns true about 6 s after
	/// Start.
	/// </summary>
	IEnumerator GameStartFunc()
	{
		StartLight01.sprite = Light_Gray;
		StartLight02.sprite = Light_Gray;
		StartLight03.sprite = Light_Gray;

		yield return new WaitForSeconds (1.5f);

		StartLight01.sprite = Light_Red;
		StartLight02.sprite = Light_Gray;
		StartLight03.sprite = Light_Gray;

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.StartBlink);

		yield return new WaitForSeconds (1.5f);

		StartLight01.sprite = Light_Red;
		StartLight02.sprite = Light_Red;
		StartLight03.sprite = Light_Gray;

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.StartBlink);

		yield return new WaitForSeconds (1.5f);

		StartLight01.sprite = Light_Red;
		StartLight02.sprite = Light_Red;
		StartLight03.sprite = Light_Red;

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.StartBlink);

		yield return new WaitForSeconds (1.5f);

		StartLight01.sprite = Light_Green;
		StartLight02.sprite = Light_Green;
		StartLight03.sprite = Light_Green;

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.StartGo);

		GlobalData.isStart = true;

		// Music switches to the gameplay track only when AllScreenStr was set to GamePlay, as
		// OnRestart does. Clearing the string makes the switch happen only once.
		if (SoundScripts.Instance.AllScreenStr == "GamePlay") 
		{
			SoundScripts.Instance.AllScreenStr = string.Empty;

			SoundScripts.Instance.PlayBGSounds (SoundScripts.Instance.GamePlay);

			SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.GamePlay, 1f, 1f);
			SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.MainMenu, 0f, 1f);
		}

		// Both panels jump 300 units sideways, the rank panel to the right and the minimap to the
		// left, then slide back to their places after 0.1 s.
		StartCoroutine (MoveXYPosFunc (GP_Rank, GP_Rank.transform.position.x, 0f, 300f, 0f, 0.1f));

		StartCoroutine (MoveXYPosFunc (MiniMapImage, MiniMapImage.transform.position.x, 0f, -300f, 0f, 0.1f));

		// The lights stay green for another 1.5 s before they are hidden.
		yield return new WaitForSeconds (1.5f);

		StartLight01.enabled = false;
		StartLight02.enabled = false;
		StartLight03.enabled = false;
	}

	/// <summary>
	/// Lowers alpha by Time.deltaTime * Speed per frame until it is at or below AlphaVal, starting
	/// itself again as a new coroutine each frame. It uses the Image when one is given and
	/// otherwise the Text. With Speed 2 at 60 fps, alpha drops about 0.033 per frame, so going from
	/// 1 to 0 takes about half a second.
	/// </summary>
	IEnumerator FadeInImage(Image ImgObj, Text ImgText, float AlphaVal, float Speed)
	{
		if (ImgObj) 
		{		
			if (ImgObj.color.a > AlphaVal) 
			{
				ImgObj.color = new Color (ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a - Time.deltaTime * Speed);

				yield return new WaitForEndOfFrame();

				StartCoroutine (FadeInImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}

		else if (ImgText) 
		{
			if (ImgText.color.a > AlphaVal) 
			{
				ImgText.color = new Color (ImgText.color.r, ImgText.color.g, ImgText.color.b, ImgText.color.a - Time.deltaTime * Speed);

				yield return new WaitForEndOfFrame();

				StartCoroutine (FadeInImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}
	}

	/// <summary>
	/// Counterpart of FadeInImage that raises alpha by Time.deltaTime * Speed per frame until alpha
	/// reaches AlphaVal or more.
	/// </summary>
	IEnumerator FadeOutImage(Image ImgObj, Text ImgText, float AlphaVal, float Speed)
	{
		if (ImgObj) 
		{	
			if (ImgObj.color.a < AlphaVal) 
			{
				ImgObj.color = new Color (ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a + Time.deltaTime * Speed);

				yield return new WaitForEndOfFrame();

				StartCoroutine (FadeOutImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}

		else if (ImgText) 
		{
			if (ImgText.color.a < AlphaVal) 
			{
				ImgText.color = new Color (ImgText.color.r, ImgText.color.g, ImgText.color.b, ImgText.color.a + Time.deltaTime * Speed);

				yield return new WaitForEndOfFrame();

				StartCoroutine (FadeOutImage (ImgObj, ImgText, AlphaVal, Speed));
			}
		}
	}

	/// <summary>
	/// Offsets MoveObj by DistanceX and/or DistanceY and resets its scale to one. It then waits
	/// TimeVal seconds and tweens the object back to the position recorded on entry. Xpos and Ypos
	/// act only as switches: any nonzero value turns on the offset for that axis. The callers pass
	/// the current x, so an object whose x is exactly 0 gets no horizontal offset.
	/// </summary>
	IEnumerator MoveXYPosFunc(GameObject MoveObj, float Xpos, float Ypos, float DistanceX, float DistanceY, float TimeVal)
	{
		// The start position is captured before the offset so the tween can return the object to
		// it.
		float currposX = MoveObj.transform.position.x;
		float currposY = MoveObj.transform.position.y;

		if (Xpos != 0) 
		{
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x + DistanceX, MoveObj.transform.position.y, MoveObj.transform.position.z);
		}

		if (Ypos != 0) 
		{
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x, MoveObj.transform.position.y + DistanceY, MoveObj.transform.position.z);
		}

		MoveObj.transform.localScale = Vector3.one;

		yield return new WaitForSeconds (TimeVal);

		iTween.MoveTo (MoveObj.gameObject, iTween.Hash ("x", currposX, "y", currposY, "time", ItweenTime, "easetype", AllEaseType));			
	}

	/// <summary>
	/// Sets the scene skybox to the material at index No and resets that material's _Rotation to 0.
	/// No must be a valid MSkybox index.
	/// </summary>
	public void ChangeSkybox(int No)
	{
		RenderSettings.skybox = MSkybox[No];	
		RenderSettings.skybox.SetFloat("_Rotation", 0f);
	}

	/// <summary>
	/// Requests a bottom ad after TimeVal seconds; WinFunc and LoseFunc call it at the end of their
	/// animations.
	/// </summary>
	IEnumerator CallAdsFunc(float TimeVal)
	{
		yield return new WaitForSeconds (TimeVal);

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Bottom, false, false, false, false, false, true);
	}

	/// <summary>
	/// Builds the results screen from GlobalData.iposition and iLevelNo, records stars and unlocks
	/// the next level on a first place. After 1 s it starts the coin animation.
	/// </summary>
	public IEnumerator WinEnumFunc()
	{
		print ("____________________ Win Game ___________________");

		SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0.25f, 1f);

		txtCompletePosition.text = GlobalData.iposition.ToString ();
		// A 2nd place shows "2" with RankNoLastString[1] as its suffix.
		CS_PositionTxtST.text = RankNoLastString [GlobalData.iposition - 1];

		CanvasComplete.SetActive (true);
		UIGamePlayScreen.SetActive (false);

		MapCamera.SetActive (false);

		// The stored star value is iposition - 1, so a lower stored number is a better result. The
		// value is overwritten only when the new one is equal or lower: a 2nd place (1) replaces a
		// stored 2 but not a stored 0.
		if (GlobalData.iLevelNo == 1) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL01Stars")) 
			{
				PlayerPrefs.SetInt ("LVL01Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 2) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL02Stars")) 
			{
				PlayerPrefs.SetInt ("LVL02Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 3) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL03Stars")) 
			{
				PlayerPrefs.SetInt ("LVL03Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 4) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL04Stars")) 
			{
				PlayerPrefs.SetInt ("LVL04Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 5) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL05Stars")) 
			{
				PlayerPrefs.SetInt ("LVL05Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 6) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL06Stars")) 
			{
				PlayerPrefs.SetInt ("LVL06Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 7) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL07Stars")) 
			{
				PlayerPrefs.SetInt ("LVL07Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 8) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL08Stars")) 
			{
				PlayerPrefs.SetInt ("LVL08Stars", GlobalData.iposition - 1);
			}
		} 

		else if (GlobalData.iLevelNo == 9) 
		{
			if (GlobalData.iposition - 1 <= PlayerPrefs.GetInt ("LVL09Stars")) 
			{
				PlayerPrefs.SetInt ("LVL09Stars", GlobalData.iposition - 1);
			}
		}

		// Totals are refreshed through FirstScene before AllStars is read for the display.
		FirstScene.Instance.UpdateAllStarValueFunc ();

		CS_StarMainText.text = PlayerPrefs.GetInt ("AllStars").ToString () + "/45";

		int LevelStarNo = GlobalData.iposition - 1;

		// On a first place, iLevelNo is raised for a while so the unlock chain below tests the
		// level that comes next. It is lowered again further down.
		if (GlobalData.iposition != 1) 
		{
			NextBtn.interactable = false;
		}

		else 
		{
			GlobalData.iLevelNo++;
		}

		for (int i = 0; i < LevelStarSprites.Count; i++) 
		{
			if (i == LevelStarNo) 
			{
				GP_StarsImg.sprite = LevelStarSprites [i];
			}
		}			

		// Each branch unlocks the level after the one just won and sets SelectAnv to that level's
		// track number. For example, winning level 3 makes iLevelNo 4 here, which sets SnowLocks
		// and SnowLocksLvl01, sets SelectAnv to 2 and enables NextBtn. Any result other than first
		// place falls to the final else and keeps NextBtn disabled.
		if (GlobalData.iposition == 1 && GlobalData.iLevelNo == 2) 
		{
			PlayerPrefs.SetInt ("SunnyLocksLvl02", 1);
			PlayerPrefs.SetInt ("SelectAnv", 1);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else if (GlobalData.iposition == 1 && GlobalData.iLevelNo == 3) 
		{
			PlayerPrefs.SetInt ("SunnyLocksLvl03", 1);
			PlayerPrefs.SetInt ("SelectAnv", 1);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else if (GlobalData.iposition == 1 && GlobalData.iLevelNo == 4) 
		{
			PlayerPrefs.SetInt ("SnowLocks", 1);
			PlayerPrefs.SetInt ("SnowLocksLvl01", 1);
			PlayerPrefs.SetInt ("SelectAnv", 2);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else if (GlobalData.iposition == 1 && GlobalData.iLevelNo == 5) 
		{
			PlayerPrefs.SetInt ("SnowLocksLvl02", 1);
			PlayerPrefs.SetInt ("SelectAnv", 2);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else if (GlobalData.iposition == 1 && GlobalData.iLevelNo == 6) 
		{
			PlayerPrefs.SetInt ("SnowLocksLvl03", 1);
			PlayerPrefs.SetInt ("SelectAnv", 2);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else if (GlobalData.iposition == 1 && GlobalData.iLevelNo == 7) 
		{
			PlayerPrefs.SetInt ("DesertLocks", 1);
			PlayerPrefs.SetInt ("DesertLocksLvl01", 1);
			PlayerPrefs.SetInt ("SelectAnv", 3);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else if (GlobalData.iposition == 1 && GlobalData.iLevelNo == 8) 
		{
			PlayerPrefs.SetInt ("DesertLocksLvl02", 1);
			PlayerPrefs.SetInt ("SelectAnv", 3);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else if (GlobalData.iposition == 1 && GlobalData.iLevelNo >= 9) 
		{
			PlayerPrefs.SetInt ("DesertLocksLvl03", 1);
			PlayerPrefs.SetInt ("SelectAnv", 3);

			if (GlobalData.iposition == 1) 
			{
				NextBtn.interactable = true;
			}
		} 

		else 
		{				
			NextBtn.interactable = false;				
		}

		// Returns iLevelNo to the level just played; OnNext makes the lasting increment when the
		// player moves on.
		if (GlobalData.iposition == 1) 
		{
			GlobalData.iLevelNo--;
		}

		CS_StoreText.text = PlayerPrefs.GetInt ("Coins").ToString ();

		yield return new WaitForSeconds (1f);

		// Reward scale: with LevelCoins 100, first place earns 500, second earns 300, third earns
		// 100, and any lower place loses 100 through LoseFunc.
		if (GlobalData.iposition == 1) 
		{
			StartCoroutine (WinFunc (GlobalData.LevelCoins * 5));
		} 

		else if (GlobalData.iposition == 2) 
		{
			StartCoroutine (WinFunc (GlobalData.LevelCoins * 3));
		} 

		else if (GlobalData.iposition == 3) 
		{
			StartCoroutine (WinFunc (GlobalData.LevelCoins));
		} 

		else 
		{
			StartCoroutine (LoseFunc (GlobalData.LevelCoins));
		}
	}

	/// <summary>
	/// Pops the win panel up to 1.25 scale and credits WinCoins to the saved Coins total at once.
	/// After 1 s it plays the coin sound and grows and fades a floating copy of the amount while
	/// the panel shrinks to zero. It requests an ad about 3.1 s after it starts.
	/// </summary>
	IEnumerator WinFunc(int WinCoins)
	{
		yield return new WaitForSeconds (0.5f);

		iTween.ScaleTo (CS_WinPopup.gameObject, iTween.Hash ("x", 1.25f, "y", 1.25f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));

		CS_RM_CoinText.text = WinCoins.ToString ();
		CS_RM_CoinTextShadow.text = WinCoins.ToString ();

		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + WinCoins);

		CS_StoreText.text = PlayerPrefs.GetInt ("Coins").ToString ();

		yield return new WaitForSeconds (1f);

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Coins);

		CS_RM_CoinTextTemp.text = WinCoins.ToString ();

		iTween.ScaleTo (CS_RM_CoinTextTemp.gameObject, iTween.Hash ("x", 5f, "y", 5f, "time", 2f, "easetype", iTween.EaseType.easeOutExpo));

		StartCoroutine (FadeInImage (null, CS_RM_CoinTextTemp, 0f, 2f));

		iTween.ScaleTo (CS_WinPopup.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 1.5f, "easetype", iTween.EaseType.easeInExpo));

		yield return new WaitForSeconds (1.5f);

		StartCoroutine (CallAdsFunc (0.1f));
	}

	/// <summary>
	/// Runs the same sequence as WinFunc on the lose panel, but LoseCoins is subtracted from the
	/// saved total. The floating text shows the amount with a minus sign, while the panel texts
	/// show it without one.
	/// </summary>
	IEnumerator LoseFunc(int LoseCoins)
	{
		yield return new WaitForSeconds (0.5f);

		iTween.ScaleTo (CS_LosePopup.gameObject, iTween.Hash ("x", 1.25f, "y", 1.25f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));

		CS_LP_CoinText.text = LoseCoins.ToString ();
		CS_LP_CoinTextShadow.text = LoseCoins.ToString ();

		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - LoseCoins);

		CS_StoreText.text = PlayerPrefs.GetInt ("Coins").ToString ();

		yield return new WaitForSeconds (1f);

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.Coins);

		CS_RM_CoinTextTemp.text = (-LoseCoins).ToString ();

		iTween.ScaleTo (CS_RM_CoinTextTemp.gameObject, iTween.Hash ("x", 5f, "y", 5f, "time", 2f, "easetype", iTween.EaseType.easeOutExpo));

		StartCoroutine (FadeInImage (null, CS_RM_CoinTextTemp, 0f, 2f));

		iTween.ScaleTo (CS_LosePopup.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 1.5f, "easetype", iTween.EaseType.easeInExpo));

		yield return new WaitForSeconds (1.5f);

		StartCoroutine (CallAdsFunc (0.1f));
	}

	/// <summary>
	/// Each call moves CurrCoins one Speed step toward IncressCoins, clamped so it does not pass
	/// the target. It writes the value to ChangeText, with a leading minus when MinVal is set, or
	/// else to ChangeImg.fillAmount. It then waits a frame and starts a new copy of itself with the
	/// updated value. A Speed of zero or less is replaced by 1. Example: counting from 0 toward 3
	/// at Speed 1 shows 1, 2, 3.
	/// </summary>
	public IEnumerator UIAnimationFunc(bool MinVal, Text ChangeText, Image ChangeImg, float CurrCoins, float IncressCoins, float Speed)
	{
		if (Speed <= 0) 
		{
			Speed = 1f;
		}

		if (CurrCoins < IncressCoins) 
		{
			CurrCoins += Speed;

			if (CurrCoins > IncressCoins) 
			{
				CurrCoins = IncressCoins;
			}		

			if (ChangeText != null) 
			{
				if (MinVal) 
				{
					ChangeText.text = "-" + CurrCoins.ToString ();
				} 

				else 
				{
					ChangeText.text = CurrCoins.ToString ();
				}
			}

			else if (ChangeImg != null) 
			{	
				// Unity clamps fillAmount to the range 0 to 1, so values outside it show as empty
				// or full.
				ChangeImg.fillAmount = CurrCoins;
			}	
		
			yield return new WaitForEndOfFrame ();

			StartCoroutine (UIAnimationFunc (MinVal, ChangeText, ChangeImg, CurrCoins, IncressCoins, Speed));
		} 

		else 
		{	
			CurrCoins -= Speed;

			if (CurrCoins < IncressCoins) 
			{
				CurrCoins = IncressCoins;
			}		

			if (ChangeText != null) 
			{ 
				if (MinVal) 
				{
					ChangeText.text = "-" + CurrCoins.ToString ();
				} 

				else 
				{
					ChangeText.text = CurrCoins.ToString ();
				}
			}

			else if (ChangeImg != null) 
			{
				ChangeImg.fillAmount = CurrCoins;
			}	

			yield return new WaitForEndOfFrame ();

			StartCoroutine (UIAnimationFunc (MinVal, ChangeText, ChangeImg, CurrCoins, IncressCoins, Speed));
		}
	}

	/// <summary>
	/// Pausing deducts LevelCoins from the saved total and OnContinue adds it back. The deduction
	/// stays only when the player leaves through restart, levels or menu instead of continuing.
	/// </summary>
	public void OnPause()
	{
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - GlobalData.LevelCoins); 

		SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0.25f, 3f);

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Bottom, false, false, false, false, false, true);

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		CanvasPause.SetActive (true);

		// isStart false and iGamePause true mark the paused state for other scripts.
		GlobalData.isStart = false;
		GlobalData.iGamePause = true;

		// FreezeAll on the player and every rival of the current car group stops their rigidbodies
		// from moving and rotating while the pause canvas is shown.
		if (GlobalData.iCarNo == 1) 
		{
			PlayerCarRigidBody01.constraints = RigidbodyConstraints.FreezeAll;

			for (int i = 0; i < OtherAllPlayerRigidBody01.Count; i++) 
			{
				OtherAllPlayerRigidBody01 [i].constraints = RigidbodyConstraints.FreezeAll;
			}
		} 

		else if (GlobalData.iCarNo == 2) 
		{
			PlayerCarRigidBody02.constraints = RigidbodyConstraints.FreezeAll;

			for (int i = 0; i < OtherAllPlayerRigidBody02.Count; i++) 
			{
				OtherAllPlayerRigidBody02 [i].constraints = RigidbodyConstraints.FreezeAll;
			}
		} 

		else if (GlobalData.iCarNo == 3) 
		{
			PlayerCarRigidBody03.constraints = RigidbodyConstraints.FreezeAll;

			for (int i = 0; i < OtherAllPlayerRigidBody03.Count; i++) 
			{
				OtherAllPlayerRigidBody03 [i].constraints = RigidbodyConstraints.FreezeAll;
			}
		} 

		else if (GlobalData.iCarNo == 4) 
		{
			PlayerCarRigidBody04.constraints = RigidbodyConstraints.FreezeAll;

			for (int i = 0; i < OtherAllPlayerRigidBody04.Count; i++) 
			{
				OtherAllPlayerRigidBody04 [i].constraints = RigidbodyConstraints.FreezeAll;
			}
		} 

		else if (GlobalData.iCarNo == 5) 
		{
			PlayerCarRigidBody05.constraints = RigidbodyConstraints.FreezeAll;

			for (int i = 0; i < OtherAllPlayerRigidBody05.Count; i++) 
			{
				OtherAllPlayerRigidBody05 [i].constraints = RigidbodyConstraints.FreezeAll;
			}
		}
	}

	/// <summary>
	/// Fades the gameplay music out and the menu music in, then reloads the scene. AllScreenStr is
	/// set to GamePlay so the reloaded scene's countdown switches the music back.
	/// </summary>
	public void OnRestart()
	{
		SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0f, 5f);
		SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1f, 5f);

		SoundScripts.Instance.AllScreenStr = "GamePlay";

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		StartCoroutine (OnRestartEnumFunc ());
	}

	/// <summary>
	/// iLevelNo is raised only after a first place, because WinEnumFunc already returned it to the
	/// level just played. Scene 3 is then loaded with LastSceneName set to GamePlayNext.
	/// </summary>
	public void OnNext()
	{
		SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0F, 3f);
		SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1f, 3f);

		GlobalData.LastSceneName = "GamePlayNext";

		if (GlobalData.iposition == 1) 
		{
			GlobalData.iLevelNo++;
		}

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		StartCoroutine (OnLoadSceneEnumFunc (3));
	}

	/// <summary>
	/// Shows the loading screen, waits 1 s, then reloads the current scene by index asynchronously.
	/// </summary>
	IEnumerator OnRestartEnumFunc ()
	{
		FirstScene.Instance.VisibleOnLoadingScreen ();

		yield return new WaitForSeconds (1f);

		Application.LoadLevelAsync (Application.loadedLevel);
	}

	/// <summary>
	/// Loads scene 3 with AllScreenStr set to LevelScreen. OnMenu and OnHome below match each other
	/// and load scene 1 with AllScreenStr set to MainMenu.
	/// </summary>
	public void OnLevels()
	{		
		SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0F, 3f);
		SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1f, 3f);

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);

		GlobalData.LastSceneName = "GamePlay";
		SoundScripts.Instance.AllScreenStr = "LevelScreen";

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		StartCoroutine (OnLoadSceneEnumFunc (3));
	}

	public void OnMenu()
	{
		SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0F, 3f);
		SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1f, 3f);

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);

		GlobalData.LastSceneName = "GamePlay";
		SoundScripts.Instance.AllScreenStr = "MainMenu";

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		StartCoroutine (OnLoadSceneEnumFunc (1));
	}

	public void OnHome()
	{
		SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0F, 3f);
		SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1f, 3f);

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);

		GlobalData.LastSceneName = "GamePlay";
		SoundScripts.Instance.AllScreenStr = "MainMenu";

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		StartCoroutine (OnLoadSceneEnumFunc (1));
	}

	/// <summary>
	/// Reverses OnPause: it refunds LevelCoins, restores the gameplay music volume, sets isStart
	/// true and iGamePause false, and hides the pause canvas. It also sets constraints back to None
	/// on the same rigidbodies.
	/// </summary>
	public void OnContinue()
	{		
		SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.GamePlay, 1f, 1f);

		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + GlobalData.LevelCoins);

		AllAdsScript.Instance.ShowAllAdsFunc (GoogleMobileAds.Api.AdPosition.Top, false, false, false, false, false, false);

		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		GlobalData.isStart = true;
		GlobalData.iGamePause = false;

		CanvasPause.SetActive (false);


		if (GlobalData.iCarNo == 1) 
		{
			PlayerCarRigidBody01.constraints = RigidbodyConstraints.None;

			for (int i = 0; i < OtherAllPlayerRigidBody01.Count; i++) 
			{
				OtherAllPlayerRigidBody01 [i].constraints = RigidbodyConstraints.None;
			}
		} 

		else if (GlobalData.iCarNo == 2) 
		{
			PlayerCarRigidBody02.constraints = RigidbodyConstraints.None;

			for (int i = 0; i < OtherAllPlayerRigidBody02.Count; i++) 
			{
				OtherAllPlayerRigidBody02 [i].constraints = RigidbodyConstraints.None;
			}
		} 

		else if (GlobalData.iCarNo == 3) 
		{
			PlayerCarRigidBody03.constraints = RigidbodyConstraints.None;

			for (int i = 0; i < OtherAllPlayerRigidBody03.Count; i++) 
			{
				OtherAllPlayerRigidBody03 [i].constraints = RigidbodyConstraints.None;
			}
		} 

		else if (GlobalData.iCarNo == 4) 
		{
			PlayerCarRigidBody04.constraints = RigidbodyConstraints.None;

			for (int i = 0; i < OtherAllPlayerRigidBody04.Count; i++) 
			{
				OtherAllPlayerRigidBody04 [i].constraints = RigidbodyConstraints.None;
			}
		} 

		else if (GlobalData.iCarNo == 5) 
		{
			PlayerCarRigidBody05.constraints = RigidbodyConstraints.None;

			for (int i = 0; i < OtherAllPlayerRigidBody05.Count; i++) 
			{
				OtherAllPlayerRigidBody05 [i].constraints = RigidbodyConstraints.None;
			}
		}
	}

	/// <summary>
	/// Shared scene switch: it shows the loading screen first, then after 1 s loads build index No
	/// asynchronously.
	/// </summary>
	IEnumerator OnLoadSceneEnumFunc (int No)
	{ 
		FirstScene.Instance.VisibleOnLoadingScreen ();

		yield return new WaitForSeconds (1f);

		Application.LoadLevelAsync (No);
	}

	/// <summary>
	/// Plays the button sound and opens an external store page through Application.OpenURL.
	/// </summary>
	public void OnMore()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
}
