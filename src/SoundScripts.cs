/*
 * Works as a persistent audio hub: Awake keeps it across scene loads and publishes it as Instance.
 * GlobalData.isSound gates effect play and stop, while GlobalData.iBGSound decides the mute state
 * of the music tracks. Volume fades run as coroutines that step by deltaTime times Speed each
 * frame, restarting themselves until they reach or pass the target.
 */
using UnityEngine;
using System.Collections;

public class SoundScripts : MonoBehaviour {

	public static SoundScripts Instance;
	public AudioSource AllButtons,CarChange,CarSelect,GamePlay,Go,LevelSwipe,MainMenu,Swoosh,CarSkidding,
	PlayClick,StartBlink,StartGo,wrong_way,Coins,BoosterCollect;
	/// <summary>
	/// Shop.Start reads and clears this to trigger its one-time music switch.
	/// </summary>
	public string AllScreenStr = string.Empty;


	void Awake()
	{
		DontDestroyOnLoad(this);
		Instance = this;
	}

	public void PlaySounds(AudioSource SoundIn)
	{
		if(GlobalData.isSound)
		{
			// Stopping first makes a rapid repeat restart the clip from the beginning.
			SoundIn.Stop ();
			SoundIn.Play ();
		}
	}

	public void StopSounds(AudioSource SoundIn)
	{
		if(GlobalData.isSound)
		{
			SoundIn.Stop ();
		}
	}

	public void PlayBGSounds(AudioSource SoundIn)
	{
		// Music always starts playing; the mute flag is applied right after.
		SoundIn.Play ();
		if(GlobalData.iBGSound)
		{
			UnMuteBGSounds ();
		}
		else
		{
			MuteBGSounds ();
		}
	}

	/// <summary>
	/// Mutes these eight effect sources only; the two music sources and the remaining effect
	/// sources keep their state.
	/// </summary>
	public void MuteSounds()
	{
		AllButtons.mute = true;
		CarChange.mute = true;
		CarSelect.mute = true;
		Go.mute = true;
		LevelSwipe.mute = true;
		wrong_way.mute = true;
		Coins.mute = true;
		BoosterCollect.mute = true;
	}
	public void UnMuteSounds()
	{
		AllButtons.mute = false;
		CarChange.mute = false;
		CarSelect.mute = false;
		Go.mute = false;
		LevelSwipe.mute = false;
		wrong_way.mute = false;
		Coins.mute = false;
		BoosterCollect.mute = false;
	}
	public void MuteBGSounds()
	{
		MainMenu.mute = true;
		GamePlay.mute = true;
	}
	public void UnMuteBGSounds()
	{
		MainMenu.mute = false;
		GamePlay.mute = false;
	}


	public void AudioDecressFunc(AudioSource AudioObj,float Value,float Speed)
	{
		StartCoroutine (AudioDecress (AudioObj,Value, Speed));
	}
	/// <summary>
	/// Each step is deltaTime*Speed, so at 60 fps with Speed 2 it is about 0.033, and the final
	/// step may overshoot the target.
	/// </summary>
	IEnumerator AudioDecress(AudioSource AudioObj,float Value,float Speed)
	{
		if(AudioObj.volume>Value)
		{
			AudioObj.volume-=Time.deltaTime * Speed;
			yield return new WaitForEndOfFrame();
			StartCoroutine(AudioDecress(AudioObj,Value, Speed));
		}
	}

	public void AudioIncressFunc(AudioSource AudioObj,float Value,float Speed)
	{
		StartCoroutine (AudioIncress (AudioObj,Value, Speed));
	}
	IEnumerator AudioIncress(AudioSource AudioObj,float Value,float Speed)
	{
		if(AudioObj.volume<Value)
		{
			AudioObj.volume+=Time.deltaTime * Speed;
			yield return new WaitForEndOfFrame();
			StartCoroutine(AudioIncress(AudioObj,Value, Speed));
		}
	}


}
