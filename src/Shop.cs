/*
 * Drives a car selection screen: car objects slide between three anchor transforms with iTween,
 * and stat bars and counters animate toward values read from FirstScene arrays at index
 * GlobalData.iCarNo minus one. Purchase state lives in PlayerPrefs keys Car01 to Car05, where a
 * nonzero value is the price still to pay and zero shows the play button instead of buy; Coins
 * holds the balance. Start picks car 1, sets the buttons and balance, animates the stats and
 * schedules a banner ad based on the previous scene. Next and Previous tween the cars before
 * changing the index, then refresh the name, arrows, stats and play/buy state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Shop : MonoBehaviour {

	/// <summary>
	/// Set in Start; other scripts reach the running screen through it.
	/// </summary>
	public static Shop Instance;

	public Text CS_StoreText,RS_MainStarText,CS_BuyText;
	public List<GameObject> Cars = new List<GameObject>();

	public Transform StartPos,MidPos,EndPos;

	private bool NextBackBtnFlag=true;
	public GameObject BtnNext,BtnPre;

	[SerializeField] Transform _turntable;
	[Header("Display Car Rotation")]
	[SerializeField] float _rotationYSpeed = 20.0f;
	/// <summary>
	/// Euler angles that chooseBike writes to _turntable.
	/// </summary>
	[SerializeField] Vector3 _defaultDisplayAngle = new Vector3(-90f, -90f, 0f);
	public GameObject MainCamera;
	public GameObject CS_PlayObj, CS_BuyBtn,CS_PrevObj,CS_NextObj,BackObj;
	public GameObject CS_CarsInfo,CS_TopBGMain;
	public Text CS_Sportscar,CS_PowerP_Text,CS_GearboxP_Text,CS_WeightP_Text;
	public Text CarTopSpeedText,CarAccelerationText,CarNitroText,CarGripText;
	public Image CarTopSpeedLoadingBar, CarAccelerationLoadingBar,CarNitroLoadingBar,CarGripLoadingBar,CS_CarName;
	private iTween.EaseType AllEaseType = iTween.EaseType.easeOutExpo;
	/// <summary>
	/// Duration and easing of the return tween in MoveXYPosFunc.
	/// </summary>
	private float ItweenTime=0.75f;
	/// <summary>
	/// Staggers the stat animations 0.25 s apart. Each bar moves from its current fill toward the
	/// stat scaled into 0 to 1 (top speed /1000, acceleration /10, nitro /100, grip /10000) at
	/// 0.025 per frame. Each counter starts at 0 and steps by a tenth of the value, so it takes
	/// about ten frames. Example: top speed 250 gives a bar target of 0.25 and counter steps of 25.
	/// iCarNo must lie between 1 and the length of each FirstScene array.
	/// </summary>
	IEnumerator ChangeCarAllValuesFunc()
	{
		float TimeNo = 0.25f;
		StartCoroutine( UIAnimationFunc(null, CarTopSpeedLoadingBar, CarTopSpeedLoadingBar.fillAmount, FirstScene.Instance.CarTopSpeed[GlobalData.iCarNo-1]/1000f, 0.025f));
		StartCoroutine( UIAnimationFunc(CarTopSpeedText, null, 0, FirstScene.Instance.CarTopSpeed[GlobalData.iCarNo-1], FirstScene.Instance.CarTopSpeed[GlobalData.iCarNo-1]/10f));
		yield return new WaitForSeconds(TimeNo);
		StartCoroutine( UIAnimationFunc(null, CarAccelerationLoadingBar, CarAccelerationLoadingBar.fillAmount, FirstScene.Instance.CarAcceleration[GlobalData.iCarNo-1]/10f, 0.025f));
		StartCoroutine( UIAnimationFunc(CarAccelerationText, null, 0, FirstScene.Instance.CarAcceleration[GlobalData.iCarNo-1], FirstScene.Instance.CarAcceleration[GlobalData.iCarNo-1]/10f));
		yield return new WaitForSeconds(TimeNo);
		SoundScripts.Instance.PlaySounds(SoundScripts.Instance.LevelSwipe);
		StartCoroutine( UIAnimationFunc(null, CarNitroLoadingBar, CarNitroLoadingBar.fillAmount, FirstScene.Instance.CarNitro[GlobalData.iCarNo-1]/100f, 0.025f));
		StartCoroutine( UIAnimationFunc(CarNitroText, null, 0, FirstScene.Instance.CarNitro[GlobalData.iCarNo-1], FirstScene.Instance.CarNitro[GlobalData.iCarNo-1]/10f));
		yield return new WaitForSeconds(TimeNo);
		StartCoroutine( UIAnimationFunc(null, CarGripLoadingBar, CarGripLoadingBar.fillAmount, FirstScene.Instance.CarGrip[GlobalData.iCarNo-1]/10000f, 0.025f));
		StartCoroutine( UIAnimationFunc(CarGripText, null, 0, FirstScene.Instance.CarGrip[GlobalData.iCarNo-1], FirstScene.Instance.CarGrip[GlobalData.iCarNo-1]/10f));
		// A double pause before the category name and the power, gearbox and weight counters.
		yield return new WaitForSeconds(TimeNo*2);
		CS_Sportscar.text = FirstScene.Instance.CarNameCategory[GlobalData.iCarNo-1];
		StartCoroutine( UIAnimationFunc(CS_PowerP_Text, null, 0, FirstScene.Instance.CarPower[GlobalData.iCarNo-1], FirstScene.Instance.CarPower[GlobalData.iCarNo-1]/10f));
		yield return new WaitForSeconds(TimeNo);
		StartCoroutine( UIAnimationFunc(CS_GearboxP_Text, null, 0, FirstScene.Instance.CarGearbox[GlobalData.iCarNo-1], FirstScene.Instance.CarGearbox[GlobalData.iCarNo-1]/10f));
		yield return new WaitForSeconds(TimeNo);
		StartCoroutine( UIAnimationFunc(CS_WeightP_Text, null, 0, FirstScene.Instance.CarWeight[GlobalData.iCarNo-1], FirstScene.Instance.CarWeight[GlobalData.iCarNo-1]/10f));
		yield return new WaitForSeconds(TimeNo);
		// The price counter runs last, after every stat has started.
		SetBuyCoinsFunc ();
	}

	/// <summary>
	/// After TimeVal seconds, clears GlobalData.LastSceneName and shows a bottom banner. GamePlay
	/// and LevelSelection pass true as the fourth flag, while an empty name passes false. Any other
	/// name does nothing and leaves LastSceneName unchanged.
	/// </summary>
	IEnumerator CallAdsFunc(string LastSceneName,float TimeVal)
	{
		yield return new WaitForSeconds(TimeVal);
		if(LastSceneName=="GamePlay")
		{
			GlobalData.LastSceneName=string.Empty;
			AllAdsScript.Instance.ShowAllAdsFunc (AdPosition.Bottom, false, false, true,  false, false, false);
		}
		else if(LastSceneName=="LevelSelection")
		{
			GlobalData.LastSceneName=string.Empty;
			AllAdsScript.Instance.ShowAllAdsFunc (AdPosition.Bottom, false, false, true,  false, false, false);
		}
		else if(LastSceneName==string.Empty)
		{
			GlobalData.LastSceneName=string.Empty;
			AllAdsScript.Instance.ShowAllAdsFunc (AdPosition.Bottom, false, false, false,  false, false, false);
		}

	}

	/// <summary>
	/// Counts CS_BuyText up from 0 to the current car's stored price in steps of price/10 (integer
	/// division: 1500 steps by 150). If the price is 0 or iCarNo is outside 1 to 5, the text is
	/// left as it was.
	/// </summary>
	public void SetBuyCoinsFunc()
	{
		if(GlobalData.iCarNo==   1 && PlayerPrefs.GetInt("Car01" ) != 0)
		{
			StartCoroutine( UIAnimationFunc(CS_BuyText, null, 0, PlayerPrefs.GetInt("Car01" ), PlayerPrefs.GetInt("Car01" )/10));
		}
		else if(GlobalData.iCarNo==  2 && PlayerPrefs.GetInt("Car02" ) != 0)
		{
			StartCoroutine( UIAnimationFunc(CS_BuyText, null, 0, PlayerPrefs.GetInt("Car02" ), PlayerPrefs.GetInt("Car02" )/10));
		}
		else if(GlobalData.iCarNo==  3 && PlayerPrefs.GetInt("Car03" ) != 0)
		{
			StartCoroutine( UIAnimationFunc(CS_BuyText, null, 0, PlayerPrefs.GetInt("Car03" ), PlayerPrefs.GetInt("Car03" )/10));
		}
		else if(GlobalData.iCarNo==  4 && PlayerPrefs.GetInt("Car04" ) != 0)
		{
			StartCoroutine( UIAnimationFunc(CS_BuyText, null, 0, PlayerPrefs.GetInt("Car04" ), PlayerPrefs.GetInt("Car04" )/10));
		}
		else if(GlobalData.iCarNo==  5 && PlayerPrefs.GetInt("Car05" ) != 0)
		{
			StartCoroutine( UIAnimationFunc(CS_BuyText, null, 0, PlayerPrefs.GetInt("Car05" ), PlayerPrefs.GetInt("Car05" )/10));
		}



	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when Coins was never saved.
	/// </summary>
	public void SetMainCoinsFunc()
	{
		CS_StoreText.text=PlayerPrefs.GetInt("Coins").ToString();
	}

	/// <summary>
	/// Opens the store page only when the connection check passes; otherwise the no-connection
	/// prompt is shown.
	/// </summary>
	public void OnMore()
	{
		if(AllAdsScript.Instance.IsInternetConnection())
		{
			SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Publisher");
		}
		else
		{
			AllAdsScript.Instance.NoInterConnectionShowFunc ();
		}
	}

	void Start () 
	{
		Instance = this;
		// The saved star count is shown against a fixed total of 45.
		RS_MainStarText.text=PlayerPrefs.GetInt("AllStars").ToString()+"/45";
		// Must be set before anything below indexes Cars or the FirstScene arrays.
		GlobalData.iCarNo = 1;
		ChangePlaynBuyBtnFunc ();
		SetMainCoinsFunc ();
		// Only the first car is tweened to MidPos; the others keep their scene positions.
		iTween.MoveTo (Cars [GlobalData.iCarNo-1].gameObject, iTween.Hash ("x", MidPos.position.x, "y", MidPos.position.y, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
		iTween.RotateTo (Cars[GlobalData.iCarNo-1].gameObject, iTween.Hash ("x", MidPos.eulerAngles.x, "y", MidPos.eulerAngles.y,"z",MidPos.eulerAngles.z, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
		StartCoroutine (ChangeCarAllValuesFunc ());
		// The ad waits 1.5 s so it appears after the intro tweens; any unknown LastSceneName
		// schedules no ad.
		if(GlobalData.LastSceneName=="GamePlay")
		{
			StartCoroutine (CallAdsFunc ("GamePlay",1.5f));
		}
		else if(GlobalData.LastSceneName=="LevelSelection")
		{
			StartCoroutine (CallAdsFunc ("LevelSelection",1.5f));
		}
		else if(GlobalData.LastSceneName==string.Empty)
		{
			StartCoroutine (CallAdsFunc (string.Empty,1.5f));
		}

		// A one-shot music switch: the flag is cleared, the menu track restarts, and it crossfades
		// at 2 volume units per second (about half a second from 0 to 1) while the gameplay track
		// fades to 0.
		if(SoundScripts.Instance.AllScreenStr=="CarSelection")
		{
			SoundScripts.Instance.AllScreenStr=string.Empty;
			SoundScripts.Instance.PlayBGSounds (SoundScripts.Instance.MainMenu);
			SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1f, 2);
			SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0f, 2);
		}
		GlobalData.iCarNo = 1;
		// With iCarNo at 1, this shows the first name sprite and disables the previous arrow.
		UpdateCarNameAndButtonsFunc ();
		FirstScene.Instance.VisibleOffLoadingScreen ();
		// Fades both arrows fully in over 0.3 s.
		iTween.FadeTo (CS_PrevObj.gameObject, iTween.Hash("a", 1f, "time", 0.3f,"easetype",iTween.EaseType.easeOutExpo));
		iTween.FadeTo (CS_NextObj.gameObject, iTween.Hash("a", 1f, "time", 0.3f,"easetype",iTween.EaseType.easeOutExpo));
	}


	/// <summary>
	/// Buys cars 2 to 5 only. Example: Coins 2000 and Car03 1500 leave Coins at 500 and Car03 at 0,
	/// then the balance refreshes and the buy button gives way to play. Car 1, an index outside 2
	/// to 5, a price of 0 or too few coins all open NotEnoughCoinsScreen.
	/// </summary>
	public void BuyCarFunc()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		if(GlobalData.iCarNo == 2 && PlayerPrefs.GetInt("Car02" ) != 0 && PlayerPrefs.GetInt ("Coins") >= PlayerPrefs.GetInt ("Car02"))
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - PlayerPrefs.GetInt ("Car02"));
			PlayerPrefs.SetInt ("Car02", 0);
			SetMainCoinsFunc ();
			ChangePlaynBuyBtnFunc ();
		}
		else if(GlobalData.iCarNo == 3 && PlayerPrefs.GetInt("Car03" ) != 0  && PlayerPrefs.GetInt ("Coins") >= PlayerPrefs.GetInt ("Car03"))
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - PlayerPrefs.GetInt ("Car03"));
			PlayerPrefs.SetInt ("Car03", 0);
			SetMainCoinsFunc ();
			ChangePlaynBuyBtnFunc ();
		}
		else if(GlobalData.iCarNo == 4 && PlayerPrefs.GetInt("Car04" ) != 0  && PlayerPrefs.GetInt ("Coins") >= PlayerPrefs.GetInt ("Car04"))
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - PlayerPrefs.GetInt ("Car04"));
			PlayerPrefs.SetInt ("Car04", 0);
			SetMainCoinsFunc ();
			ChangePlaynBuyBtnFunc ();
		}
		else if(GlobalData.iCarNo == 5 && PlayerPrefs.GetInt("Car05" ) != 0  && PlayerPrefs.GetInt ("Coins") >= PlayerPrefs.GetInt ("Car05"))
		{
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - PlayerPrefs.GetInt ("Car05"));
			PlayerPrefs.SetInt ("Car05", 0);
			SetMainCoinsFunc ();
			ChangePlaynBuyBtnFunc ();
		}
		else
		{
			FirstScene.Instance.NotEnoughCoinsScreen.SetActive (true);
		}
	}

	/// <summary>
	/// Clears BannerAdsFlag and shows a top banner before opening the store screen.
	/// </summary>
	public void StoreFunc()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		FirstScene.Instance.BannerAdsFlag=string.Empty;
		AllAdsScript.Instance.ShowAllAdsFunc (AdPosition.Top, false, false, true,  false, false, false);
		FirstScene.Instance.VisibleOnStoreScreenFunc();
	}

	/// <summary>
	/// index is the 1-based car number before the change. "Left" sends Cars[index-1] to StartPos
	/// and brings Cars[index-2] to MidPos; any other value sends Cars[index-1] to EndPos and brings
	/// Cars[index] to MidPos. Example: Next on car 3 moves Cars[2] out and Cars[3] in. This needs
	/// index of at least 2 for "Left" and below Cars.Count otherwise, which the arrow states from
	/// UpdateCarNameAndButtonsFunc keep.
	/// </summary>
	public void ChangeCarsFunc(string Val,int index)
	{

		#region Right to Left
		if(Val=="Left")
		{
			iTween.MoveTo (Cars [index-1].gameObject, iTween.Hash ("x", StartPos.position.x, "y", StartPos.position.y, "z", StartPos.position.z, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
			iTween.MoveTo (Cars[index-2].gameObject, iTween.Hash ("x", MidPos.position.x, "y", MidPos.position.y, "z", MidPos.position.z , "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
			iTween.RotateTo (Cars[index-1].gameObject, iTween.Hash ("x", StartPos.eulerAngles.x, "y", StartPos.eulerAngles.y, "z", StartPos.eulerAngles.z, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
			iTween.RotateTo (Cars[index-2].gameObject, iTween.Hash ("x", MidPos.eulerAngles.x, "y", MidPos.eulerAngles.y, "z", MidPos.eulerAngles.z, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
		}
		#endregion
		#region Left to Right
		else
		{
			iTween.MoveTo (Cars [index-1].gameObject, iTween.Hash ("x", EndPos.position.x, "y", EndPos.position.y, "z", EndPos.position.z, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
			iTween.MoveTo (Cars[index].gameObject, iTween.Hash ("x", MidPos.position.x, "y", MidPos.position.y, "z", MidPos.position.z , "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
			iTween.RotateTo (Cars[index-1].gameObject, iTween.Hash ("x", EndPos.eulerAngles.x, "y", EndPos.eulerAngles.y, "z", EndPos.eulerAngles.z, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
			iTween.RotateTo (Cars[index].gameObject, iTween.Hash ("x", MidPos.eulerAngles.x, "y", MidPos.eulerAngles.y, "z", MidPos.eulerAngles.z, "time", 1f,"easetype",iTween.EaseType.easeOutQuart));
		}
		#endregion

	}

	/// <summary>
	/// Records this screen as the last scene before the load, so the next scene can read it.
	/// </summary>
	public void OnClick_BackBtn()
	{
		GlobalData.LastSceneName="CarSelection";
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		StartCoroutine (BackScreenFunc ());

	}

	/// <summary>
	/// Shows the loading screen, waits one second, then loads build index 1 asynchronously.
	/// </summary>
	IEnumerator BackScreenFunc()
	{
		FirstScene.Instance.VisibleOnLoadingScreen ();
		yield return new WaitForSeconds (1);
		Application.LoadLevelAsync (1);

	}


	/// <summary>
	/// Lowers alpha by deltaTime*Speed each frame, starting a new copy of itself until alpha is at
	/// or below AlphaVal. The last step can overshoot below the target.
	/// </summary>
	IEnumerator FadeIn(Image ImgObj,float AlphaVal,float Speed)
	{
		if(ImgObj.color.a>AlphaVal)
		{
			ImgObj.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a - (Time.deltaTime * Speed));
			yield return new WaitForEndOfFrame();
			StartCoroutine(FadeIn(ImgObj,AlphaVal,Speed));
		}
	}

	/// <summary>
	/// The mirror of FadeIn: raises alpha each frame until it reaches or passes AlphaVal.
	/// </summary>
	IEnumerator FadeOut(Image ImgObj,float AlphaVal,float Speed)
	{
		if(ImgObj.color.a<AlphaVal)
		{
			ImgObj.color = new Color(ImgObj.color.r, ImgObj.color.g, ImgObj.color.b, ImgObj.color.a + (Time.deltaTime * Speed));
			yield return new WaitForEndOfFrame();
			StartCoroutine(FadeOut(ImgObj,AlphaVal,Speed));
		}
	}

	/// <summary>
	/// Records the start position, then jumps by DistanceX and/or DistanceY; Xpos and Ypos only act
	/// as nonzero switches. It resets the scale to one, waits TimeVal, then tweens back to the
	/// recorded x and y.
	/// </summary>
	IEnumerator MoveXYPosFunc(GameObject MoveObj,float Xpos,float Ypos,float DistanceX, float DistanceY,
		float TimeVal)
	{
		float currposX = MoveObj.transform.position.x;
		float currposY = MoveObj.transform.position.y;
		if(Xpos!=0)
		{
			MoveObj.transform.position = new Vector3(MoveObj.transform.position.x + DistanceX, MoveObj.transform.position.y, MoveObj.transform.position.z);
		}
		if(Ypos!=0)
		{
			MoveObj.transform.position = new Vector3(MoveObj.transform.position.x, MoveObj.transform.position.y + DistanceY, MoveObj.transform.position.z);
		}
		MoveObj.transform.localScale = Vector3.one;
		yield return new WaitForSeconds(TimeVal);
		iTween.MoveTo (MoveObj.gameObject, iTween.Hash ("x",currposX, "y",currposY, "time",ItweenTime,"easetype",AllEaseType));
	}


	#region Update Car Name And Buttons Func

	/// <summary>
	/// Picks the name sprite at iCarNo-1, and leaves it unchanged if the index is outside the list.
	/// The previous arrow is disabled at car 1 and below, and the next arrow at Cars.Count and
	/// above.
	/// </summary>
	void UpdateCarNameAndButtonsFunc()
	{
		for(int i=0;i<FirstScene.Instance.CS_CarNameList.Count;i++)
		{
			if((GlobalData.iCarNo-1) == i)
			{
				CS_CarName.sprite = FirstScene.Instance.CS_CarNameList [i];
			}
		}

		if(GlobalData.iCarNo<=1)
		{
			BtnPre.GetComponent<Button>().interactable=false;
			BtnNext.GetComponent<Button>().interactable=true;
		}
		else if(GlobalData.iCarNo>=Cars.Count)
		{
			BtnPre.GetComponent<Button>().interactable=true;
			BtnNext.GetComponent<Button>().interactable=false;
		}
		else
		{
			BtnPre.GetComponent<Button>().interactable=true;
			BtnNext.GetComponent<Button>().interactable=true;
		}
	}

	#endregion


	/// <summary>
	/// Ignores its argument and resets the turntable to _defaultDisplayAngle.
	/// </summary>
	void chooseBike(int currentBike)
	{
		_turntable.rotation = Quaternion.Euler(_defaultDisplayAngle);
	}
	public void ChangePlaynBuyBtnFunc()
	{
		
		// && binds tighter than ||, so each line checks one car. The buy button shows when the
		// current car's price is nonzero; iCarNo outside 1 to 5 shows play.
		if(GlobalData.iCarNo == 1 && PlayerPrefs.GetInt("Car01" ) != 0 ||
			GlobalData.iCarNo == 2 && PlayerPrefs.GetInt("Car02" ) != 0 ||
			GlobalData.iCarNo == 3 && PlayerPrefs.GetInt("Car03" ) != 0 ||
			GlobalData.iCarNo == 4 && PlayerPrefs.GetInt("Car04" ) != 0 ||
			GlobalData.iCarNo == 5 && PlayerPrefs.GetInt("Car05" ) != 0)
		{
			CS_PlayObj.SetActive(false);
			CS_BuyBtn.SetActive(true);
		}
		else
		{
			CS_PlayObj.SetActive(true);
			CS_BuyBtn.SetActive(false);
		}
	}
	public void Next()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		// Receives iCarNo before the increment, as ChangeCarsFunc expects the old number.
		ChangeCarsFunc ("Right", GlobalData.iCarNo);
		GlobalData.iCarNo++;
		UpdateCarNameAndButtonsFunc ();
		StartCoroutine (ChangeCarAllValuesFunc ());
		ChangePlaynBuyBtnFunc ();
	}

	public void Previous()
	{
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		// Same order as Next: tween first with the old number, then decrement.
		ChangeCarsFunc ("Left", GlobalData.iCarNo);
		GlobalData.iCarNo--;
		UpdateCarNameAndButtonsFunc ();
		StartCoroutine (ChangeCarAllValuesFunc ());
		ChangePlaynBuyBtnFunc ();
	}

	/// <summary>
	/// Plays both the click and the car-select sounds, then loads build index 3 after the loading
	/// screen and a one-second wait.
	/// </summary>
	public void ONSelect_Car()
	{
		GlobalData.LastSceneName="CarSelection";
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.CarSelect);
		StartCoroutine (OnONSelect_CarEnumFunc ());
	}



	IEnumerator OnONSelect_CarEnumFunc()
	{
		FirstScene.Instance.VisibleOnLoadingScreen ();
		yield return new WaitForSeconds (1);
		Application.LoadLevelAsync(3);
	}


	/// <summary>
	/// Moves CurrCoins one Speed step toward IncressCoins per frame, clamped so it lands exactly on
	/// the target. It writes the value to the text if given, otherwise to the image fill, and
	/// passes the new value to a fresh coroutine. Example: 0 to 250 at Speed 25 runs 25, 50 and so
	/// on to 250 over ten frames, then the next call plays the Coins sound.
	/// </summary>
	public IEnumerator UIAnimationFunc(Text ChangeText,Image ChangeImg,float CurrCoins,float IncressCoins,float Speed)
	{
		// A zero step would never reach the target, so it becomes 1; a stat of 0 ends at once with
		// the sound.
		if (Speed <= 0f) {Speed = 1f;}
		if (CurrCoins < IncressCoins)
		{
			CurrCoins += Speed;
			if (CurrCoins > IncressCoins) {CurrCoins = IncressCoins;}
			if(ChangeText!=null)
			{
				ChangeText.text = CurrCoins.ToString ();
			}
			else if(ChangeImg!=null)
			{
				ChangeImg.fillAmount=CurrCoins;
			}
			yield return new WaitForEndOfFrame ();
			StartCoroutine (UIAnimationFunc (ChangeText, ChangeImg, CurrCoins, IncressCoins, Speed));
		}
		else if (CurrCoins > IncressCoins)
		{
			CurrCoins -= Speed;
			if (CurrCoins < IncressCoins){CurrCoins = IncressCoins;}
			if(ChangeText!=null)
			{
				ChangeText.text = CurrCoins.ToString ();
			}
			else if(ChangeImg!=null)
			{
				ChangeImg.fillAmount=CurrCoins;
			}
			yield return new WaitForEndOfFrame ();
			StartCoroutine (UIAnimationFunc (ChangeText, ChangeImg, CurrCoins, IncressCoins, Speed));
		}
		else
		{
			SoundScripts.Instance.PlaySounds(SoundScripts.Instance.Coins);
		}
	}



}
