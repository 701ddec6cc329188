/*
 * Button handlers that play a click when sound is on, store a track number from 1 to 3 in
 * GlobalData.iTrack, and load a scene chosen by the car number.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour {
	
	public AudioSource Sound;
	public void Sky1()
	{
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
		GlobalData. iTrack = 1;
		Go ();
	}
	
	public void Sky2()
	{
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
		GlobalData. iTrack = 2;
		Go ();
	}
	
	public void Sky3()
	{
		if (GlobalData.isSound)
		{
			Sound.Play();
		}
		GlobalData. iTrack = 3;
		Go ();
	}
	
	/// <summary>
	/// Car numbers 1 to 5 load scene indices 3 to 7; any other number loads nothing.
	/// </summary>
	public void Go()
	{
        if (GlobalData.iCarNo == 1)
        {
            Application.LoadLevel(3);
        }
        if (GlobalData.iCarNo == 2)
        {
            Application.LoadLevel(4);
        }
        if (GlobalData.iCarNo == 3)
        {
            Application.LoadLevel(5);
        }
        if (GlobalData.iCarNo == 4)
        {
            Application.LoadLevel(6);
        }
        if (GlobalData.iCarNo == 5)
        {
			Application.LoadLevel(7);
		}
	}
}
