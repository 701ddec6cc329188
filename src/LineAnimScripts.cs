/*
 * Loops its object along a horizontal path: it jumps to the start x plus Distance, eases to the
 * start x minus Distance over three seconds, and the tween's completion callback starts the cycle
 * again.
 */
using UnityEngine;
using System.Collections;

public class LineAnimScripts : MonoBehaviour {

	private Vector3 FirstPosVal;
	public bool LeftRightFlag;
	void Start () {
		FirstPosVal = transform.position;
		StartCoroutine(MoveXYPosFunc (gameObject, FirstPosVal.x, 0,Distance,0,0.01f));
	}
	private float ItweenTime=3;
	private iTween.EaseType AllEaseType=iTween.EaseType.easeOutSine;
	/// <summary>
	/// With Distance 1000 and a start x of 200, the object jumps to 1200 and eases to -800. A start
	/// x of exactly 0 skips the jump, since Xpos is only tested against zero.
	/// </summary>
	private IEnumerator MoveXYPosFunc(GameObject MoveObj,float Xpos,float Ypos,float DistanceX,float DistanceY,float TimeVal){
		float currposX;
		if (Xpos != 0) {
			currposX = FirstPosVal.x - DistanceX;
			MoveObj.transform.position = new Vector3 (FirstPosVal.x+DistanceX, FirstPosVal.y , FirstPosVal.z);
		} else {
			currposX = FirstPosVal.x;
		}
		float currposY;
		if (Ypos != 0) {
			currposY = FirstPosVal.y - DistanceX;
			MoveObj.transform.position = new Vector3 (FirstPosVal.x , FirstPosVal.y + DistanceY, FirstPosVal.z);
		} else {
			currposY = FirstPosVal.y;
		}
		MoveObj.transform.localScale = Vector3.one;
		yield return new WaitForSeconds (TimeVal);
		iTween.MoveTo(MoveObj.gameObject,
			iTween.Hash("x",currposX,"y",currposY,"time",ItweenTime,"easetype",AllEaseType,"oncomplete","RepetAnimFunc","oncompletetarget",gameObject));
	}
	 
	public float Distance=1000;
	void RepetAnimFunc(){
		StartCoroutine(MoveXYPosFunc (gameObject, FirstPosVal.x, 0,Distance,0,0.01f));
	}
}
