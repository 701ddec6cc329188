/*
 * Runs the main menu. On start it restores the coin count, player name and mute state, shows ads
 * after a delay that depends on the scene just left, slides the buttons in and starts menu music.
 * Button handlers toggle sound and music and save the choice, switch the steering mode in
 * RCC_Settings while marking the active mode's button, open store pages when online, and load
 * other scenes behind the shared loading screen. Start sets Instance to this controller.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MainSceneController : MonoBehaviour {
	public static MainSceneController Instance = null; 
	public Text CS_StoreText;
	public GameObject  MainCanvas,SettingCanvas;
	public Sprite imgSoundOn, imgSoundOff;
	public GameObject btnSound;
	public Sprite imgBGSoundOn, imgBGSoundOff;
	public GameObject imgBGSound;
	public GameObject MM_BG,MM_PlayBtn,MM_ControlBtn,MM_MoreBtn,MM_LikeBtn,CS_StoreBtn,MM_ChangeNameBtn;
	/// <summary>
	/// Static, so it keeps its value across scene loads; the background zoom and skid sound play
	/// only on the first menu start of a session.
	/// </summary>
	public static int FirstTimeFlag ;
	public Image BtnSound, BtnBGMusic,BtnTouch,BtnTilt,BtnSteering;
	public Sprite btn_control1,btn_control1_p, btn_control2,btn_control2_p, btn_control3,btn_control3_p;
	public Button BtnTouchEvent, BtnTiltEvent,BtnSteeringEvent;


	public Text MM_ChangeNameText;
	/// <summary>
	/// Waits TimeVal, then shows the top ad. Returns from GamePlay or CarSelection pass true as the
	/// fourth flag and clear GlobalData.LastSceneName, so a later menu load takes the no-delay
	/// path. Any other name shows nothing.
	/// </summary>
	IEnumerator CallAdsFunc(string LastSceneName,float TimeVal){
        yield return new WaitForSeconds(TimeVal);
		if (LastSceneName == "") {
			AllAdsScript.Instance.ShowAllAdsFunc (AdPosition.Top, false, false, false, false, false, false);
		} else if (LastSceneName == "GamePlay") {
			GlobalData.LastSceneName="";
			AllAdsScript.Instance.ShowAllAdsFunc (AdPosition.Top, false, false, true, false, false, false);
		} else if (LastSceneName == "CarSelection") {
			GlobalData.LastSceneName="";
			AllAdsScript.Instance.ShowAllAdsFunc (AdPosition.Top, false, false, true, false, false, false);
		}
	}

	public void SetMainCoinsFunc(){
		// PlayerPrefs.GetInt gives 0 when "Coins" was never saved.
		CS_StoreText.text = PlayerPrefs.GetInt("Coins").ToString();
	}
	void Start () {
		Instance = this;
		
		SetMainCoinsFunc ();

		// A fresh arrival shows ads at once; returning from game play or car selection waits 1.5
		// s. Any other LastSceneName gets no ad call.
		if (GlobalData.LastSceneName == "") {
			StartCoroutine(CallAdsFunc ("", 0));
		} else if (GlobalData.LastSceneName == "GamePlay") {
			StartCoroutine(CallAdsFunc ("GamePlay", 1.5f));
		} else if (GlobalData.LastSceneName == "CarSelection") {
			StartCoroutine(CallAdsFunc ("CarSelection", 1.5f));
		}
		MM_ChangeNameText.text = PlayerPrefs.GetString("PlayerName");

		if (GlobalData.isSound) {
			BtnSound.sprite = imgSoundOn;
		} else {
			BtnSound.sprite = imgSoundOff;
		}
		if (GlobalData.isSound) {
			BtnBGMusic.sprite = imgBGSoundOn;
		} else {
			BtnBGMusic.sprite = imgBGSoundOff;
		}
		
		MainCanvas.SetActive (true);
		SettingCanvas.SetActive (false);
		// Pushes the stored flags into SoundScripts so the mute state matches the icons after each
		// scene load.
		if (GlobalData.isSound) {
			BtnSound.sprite = imgSoundOn;
			SoundScripts.Instance.UnMuteSounds ();
		} else if (!GlobalData.isSound) {
			BtnSound.sprite = imgSoundOff;
			SoundScripts.Instance.MuteSounds ();
		}

		if (GlobalData.iBGSound) {
			BtnBGMusic.sprite = imgBGSoundOn;
			SoundScripts.Instance.UnMuteBGSounds ();
		} else if (!GlobalData.iBGSound) {
			BtnBGMusic.sprite = imgBGSoundOff;
			SoundScripts.Instance.MuteBGSounds ();
		}
		GlobalData.isAcc=false;
		if (FirstTimeFlag == 0) {
			FirstTimeFlag = 1;
			iTween.ScaleTo (MM_BG.gameObject,
				iTween.Hash ("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.easeOutExpo));
			SoundScripts.Instance.PlaySounds (SoundScripts.Instance.CarSkidding);
		} else {
			MM_BG.transform.localScale = Vector3.one;
		}
		FirstScene.Instance.VisibleOffLoadingScreen ();
		// Play is shifted 300 units right and the other buttons 300 left, then each eases back to
		// where it stood, with delays from 0.15 s to 0.65 s so they arrive one after another.
		StartCoroutine (MoveXYPosFunc (MM_PlayBtn.gameObject, MM_PlayBtn.transform.position.x, 0, 300, 0, 0.35f));
		StartCoroutine (MoveXYPosFunc (CS_StoreBtn.gameObject, CS_StoreBtn.transform.position.x, 0, -300, 0, 0.15f));
		StartCoroutine (MoveXYPosFunc (MM_ChangeNameBtn.gameObject, MM_ChangeNameBtn.transform.position.x, 0, -300, 0, 0.35f));
		StartCoroutine (MoveXYPosFunc (MM_ControlBtn.gameObject, MM_ControlBtn.transform.position.x, 0, -300, 0, 0.45f));
		
		StartCoroutine (MoveXYPosFunc (MM_MoreBtn.gameObject, MM_MoreBtn.transform.position.x, 0, -300, 0, 0.55f));
		StartCoroutine (MoveXYPosFunc (MM_LikeBtn.gameObject, MM_LikeBtn.transform.position.x, 0, -300, 0, 0.65f));
		

		
		// When AllScreenStr is "MainMenu", the marker is cleared and menu music fades up while
		// game-play music fades to zero over two seconds. Otherwise menu music starts only if
		// silent, so a running track is not restarted.
		if (SoundScripts.Instance.AllScreenStr == "MainMenu") {
			SoundScripts.Instance.AllScreenStr = "";
			SoundScripts.Instance.PlayBGSounds (SoundScripts.Instance.MainMenu);
			SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1, 2);
			SoundScripts.Instance.AudioDecressFunc (SoundScripts.Instance.GamePlay, 0, 2);
		} else if (!SoundScripts.Instance.MainMenu.isPlaying) {
			SoundScripts.Instance.PlayBGSounds (SoundScripts.Instance.MainMenu);
			SoundScripts.Instance.AudioIncressFunc (SoundScripts.Instance.MainMenu, 1, 2);
		}
	}

	public void StoreFunc(){
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		FirstScene.Instance.BannerAdsFlag = "Top";
		FirstScene.Instance.VisibleOnStoreScreenFunc ();
	}


	/// <summary>
	/// Lowers alpha by Time.deltaTime * Speed each frame until it is at or below AlphaVal, starting
	/// a fresh coroutine per step instead of looping. At Speed 2 and 60 fps alpha drops about 0.033
	/// per frame, so going from 1 to 0.5 takes about 15 frames.
	/// </summary>
	IEnumerator FadeIn(Image ImgObj,float AlphaVal, float Speed)
	{
		if(ImgObj.color.a > AlphaVal) 
		{
			ImgObj.color = new Color(ImgObj.color.r,ImgObj.color.g,ImgObj.color.b, ImgObj.color.a - (Time.deltaTime * Speed));
			yield return new WaitForEndOfFrame();
			StartCoroutine(FadeIn(ImgObj,AlphaVal,Speed));
		}
	}
	
	/// <summary>
	/// Raises alpha by the same per-frame step until it reaches AlphaVal.
	/// </summary>
	IEnumerator FadeOut(Image ImgObj,float AlphaVal, float Speed)
	{
		if(ImgObj.color.a < AlphaVal) 
		{
			ImgObj.color = new Color(ImgObj.color.r,ImgObj.color.g,ImgObj.color.b, ImgObj.color.a + (Time.deltaTime * Speed));
			yield return new WaitForEndOfFrame();
			StartCoroutine(FadeOut(ImgObj,AlphaVal,Speed));
		}	
	}
	private float ItweenTime=0.75f;
	private iTween.EaseType AllEaseType=iTween.EaseType.easeOutExpo;
	/// <summary>
	/// Keeps the object's current position as the target, shifts the object by DistanceX (and
	/// DistanceY), and after TimeVal seconds eases it back over 0.75 s. Xpos and Ypos are only
	/// tested against zero, so an object at exactly x = 0 is not shifted.
	/// </summary>
	private IEnumerator MoveXYPosFunc(GameObject MoveObj,float Xpos,float Ypos,float DistanceX,float DistanceY,float TimeVal){
		float currposX;
		if (Xpos != 0) {
			currposX = MoveObj.transform.position.x;
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x + DistanceX, MoveObj.transform.position.y, MoveObj.transform.position.z);
		} else {
			currposX = MoveObj.transform.position.x;
		}
		float currposY;
		if (Ypos != 0) {
			currposY = MoveObj.transform.position.y;
			MoveObj.transform.position = new Vector3 (MoveObj.transform.position.x , MoveObj.transform.position.y + DistanceY, MoveObj.transform.position.z);
		} else {
			currposY = MoveObj.transform.position.y;
		}

		MoveObj.transform.localScale = Vector3.one;
		yield return new WaitForSeconds (TimeVal);
		iTween.MoveTo(MoveObj.gameObject,
		              iTween.Hash("x",currposX,"y",currposY,"time",ItweenTime,"easetype",AllEaseType));
	}
	/// <summary>
	/// Muting plays no click; unmuting plays the click afterwards, so it can be heard. The choice
	/// is saved as "On" or "Off" under "isSound".
	/// </summary>
	public void OnSound_click(){

		if (GlobalData.isSound) {
			GlobalData.isSound = false;
			BtnSound.sprite = imgSoundOff;
			SoundScripts.Instance.MuteSounds ();
			PlayerPrefs.SetString ("isSound", "Off");
		} else {
			GlobalData.isSound = true;
			BtnSound.sprite = imgSoundOn;
			SoundScripts.Instance.UnMuteSounds ();
			PlayerPrefs.SetString ("isSound", "On");
			if (GlobalData.isSound) {
				SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
			}
		}
	}
	public void OnBGSound_click(){
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		if (GlobalData.iBGSound) {
			GlobalData.iBGSound = false;
			BtnBGMusic.sprite = imgBGSoundOff;
			SoundScripts.Instance.MuteBGSounds ();
			PlayerPrefs.SetString ("iBGSound", "Off");
		} else {
			GlobalData.iBGSound = true;
			BtnBGMusic.sprite = imgBGSoundOn;
			SoundScripts.Instance.UnMuteBGSounds ();
			PlayerPrefs.SetString ("iBGSound", "On");
		}
	}
	
	public void OnPlay(){
		GlobalData.LastSceneName="";
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		
		SoundScripts.Instance.PlaySounds(SoundScripts.Instance.PlayClick);
		
		StartCoroutine (OnPlayEnumFunc ());
	}
	/// <summary>
	/// Shows the loading screen and waits one second before loading build index 2, so the overlay
	/// is up before the load starts.
	/// </summary>
	IEnumerator OnPlayEnumFunc(){
		FirstScene.Instance.VisibleOnLoadingScreen ();
		yield return new WaitForSeconds(1);
		Application.LoadLevel (2);
	}
	
	
	
	public void OnControll(){

		SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);
		SettingCanvas.SetActive (true);
		
		if (GlobalData.isSound) {
			BtnSound.sprite = imgSoundOn;
			SoundScripts.Instance.UnMuteSounds ();
		} else {
			BtnSound.sprite = imgSoundOff;
			SoundScripts.Instance.MuteSounds ();
		}
		if (GlobalData.iBGSound) {
			BtnBGMusic.sprite = imgBGSoundOn;
			SoundScripts.Instance.UnMuteBGSounds ();
		} else {
			BtnBGMusic.sprite = imgBGSoundOff;
			SoundScripts.Instance.MuteBGSounds ();
		}
		// The active steering mode's button gets its pressed sprite and is disabled so it cannot
		// be picked again. If both RCC flags are true, no case matches and all three buttons stay
		// enabled with normal sprites.
		if (RCC_Settings.Instance.useAccelerometerForSteering == false && RCC_Settings.Instance.useSteeringWheelForSteering == false) {
			BtnTouch.sprite=btn_control1_p;
			BtnTouchEvent.enabled = false;
		} else {
			BtnTouch.sprite=btn_control1;
			BtnTouchEvent.enabled = true;
		}
		if (RCC_Settings.Instance.useAccelerometerForSteering == true && RCC_Settings.Instance.useSteeringWheelForSteering == false) {
			BtnTilt.sprite=btn_control2_p;
			BtnTiltEvent.enabled = false;
		} else {
			BtnTilt.sprite=btn_control2;
			BtnTiltEvent.enabled = true;
		}
		if (RCC_Settings.Instance.useAccelerometerForSteering == false && RCC_Settings.Instance.useSteeringWheelForSteering == true) {
			BtnSteering.sprite=btn_control3_p;
			BtnSteeringEvent.enabled = false;
		} else {
			BtnSteering.sprite=btn_control3;
			BtnSteeringEvent.enabled = true;
		}

	}
	public void OnCloseSettingBtn(){
		SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);
		SettingCanvas.SetActive (false);
	}
	
	public void OnMore(){
		// Opens the store page only when AllAdsScript reports a connection; otherwise it shows the
		// no-connection notice and plays no click.
		if (AllAdsScript.Instance.IsInternetConnection () == true) {
			SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Publisher");
		} else {
			AllAdsScript.Instance.NoInterConnectionShowFunc();
		}
	}
	public void OnLike(){
		if (AllAdsScript.Instance.IsInternetConnection () == true) {
			SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racinggame");
		} else {
			AllAdsScript.Instance.NoInterConnectionShowFunc();
		}
	}
	public void MM_ChangeNameBtnFunc(){
		SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
		
		SoundScripts.Instance.PlaySounds(SoundScripts.Instance.PlayClick);
		
		StartCoroutine (MM_ChangeNameBtnIEnum ());
	}
	IEnumerator MM_ChangeNameBtnIEnum(){
		FirstScene.Instance.VisibleOnLoadingScreen ();
		yield return new WaitForSeconds(1);
		// Same pattern as OnPlayEnumFunc, but loads build index 5.
		Application.LoadLevel (5);
	}
	/// <summary>
	/// Index 0 clears both steering flags, 1 sets only the accelerometer flag and 2 sets only the
	/// steering-wheel flag; the buttons follow the same rule as OnControll. Any other index only
	/// plays the click.
	/// </summary>
	public void ChangeController(int index){
		SoundScripts.Instance.PlaySounds(SoundScripts.Instance.AllButtons);
		switch(index)
		{
		case 0:
			RCC_Settings.Instance.useAccelerometerForSteering=false;
			RCC_Settings.Instance.useSteeringWheelForSteering=false;
			BtnTouchEvent.enabled=false;
			BtnTiltEvent.enabled = true;
			BtnSteeringEvent.enabled = true;
			BtnTouch.sprite=btn_control1_p;
			BtnTilt.sprite=btn_control2;
			BtnSteering.sprite=btn_control3;
			break;
		case 1:
			RCC_Settings.Instance.useAccelerometerForSteering=true;
			RCC_Settings.Instance.useSteeringWheelForSteering=false;
			BtnTouchEvent.enabled=true;
			BtnTiltEvent.enabled = false;
			BtnSteeringEvent.enabled = true;
			BtnTouch.sprite=btn_control1;
			BtnTilt.sprite=btn_control2_p;
			BtnSteering.sprite=btn_control3;
			break;
		case 2:
			RCC_Settings.Instance.useAccelerometerForSteering=false;
			RCC_Settings.Instance.useSteeringWheelForSteering=true;
			BtnTouchEvent.enabled=true;
			BtnTiltEvent.enabled = true;
			BtnSteeringEvent.enabled = false;
			BtnTouch.sprite=btn_control1;
			BtnTilt.sprite=btn_control2;
			BtnSteering.sprite=btn_control3_p;
			break;
		}
		
	}
}
