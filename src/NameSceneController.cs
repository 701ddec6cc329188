/*
 * Shows the saved player name on start; when a nonempty name is saved, stores it in prefs, shows
 * the loading screen and loads scene 1 a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NameSceneController : MonoBehaviour {

	public Text NameText;

	void Start () {
		NameText.text = PlayerPrefs.GetString ("PlayerName");
		FirstScene.Instance.VisibleOffLoadingScreen ();
	}

	public void OnSaveName(){
		if (NameText.text != "") {
			SoundScripts.Instance.PlaySounds (SoundScripts.Instance.AllButtons);
			PlayerPrefs.SetString ("PlayerName", NameText.text);
			StartCoroutine (OnSaveNameIEnum ());
		}
	}
	IEnumerator OnSaveNameIEnum(){
		FirstScene.Instance.VisibleOnLoadingScreen ();
		yield return new WaitForSeconds(1);
		Application.LoadLevel (1);
	}
}
