/*
 * At Start, loads build index 4 asynchronously and, each frame until done, shows progress as a
 * truncated whole percent (0.456 shows 45) and as the bar fill.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class SplashLoader : MonoBehaviour {

	public Text percText;
	protected AsyncOperation asyncLoad = null;
	protected bool sessionHasBegun = false;

	public Image Bar;

	void Start () 
	{
		ClickAsync ();
	}

	public void ClickAsync()
	{
		StartCoroutine (LoadLevelWithBar ());
	}

	IEnumerator LoadLevelWithBar()
	{
		asyncLoad = Application.LoadLevelAsync (4);
		while (!asyncLoad.isDone) 
		{
			percText.text =((int) (asyncLoad.progress * 100)).ToString();
			Bar.fillAmount = asyncLoad.progress;
			yield return null;
		}
	}
}
