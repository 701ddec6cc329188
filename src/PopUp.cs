/*
 * Spins the object 50 degrees per second about its local up axis; two coroutines flip isZoom every
 * second, each starting the other in turn.
 */
using UnityEngine;
using System.Collections;

public class PopUp : MonoBehaviour {

	public bool isZoom = true;
	void Start () {
	
	}
	

	void Update () {
		transform.Rotate (Vector3.up * Time.deltaTime * 50);

	}

	IEnumerator StarPopUp()
	{
		isZoom = true;
		yield return new WaitForSeconds (1f);
		StartCoroutine (StarPopOut ());


	}

	IEnumerator StarPopOut()
	{
		isZoom = false;
		yield return new WaitForSeconds (1f);
		StartCoroutine (StarPopUp ());
	}
		
}
