/*
 * Tracks the player car's race progress and puts it back on course. LateUpdate refreshes the
 * nitrous bar and lap label, then casts rays against the track-side colliders and teleports the
 * car to its last checkpoint pose when it faces or drives into them. OnTriggerEnter handles
 * booster pickups and waypoint triggers. Waypoints move that pose and count laps until the lap
 * total saved under "SelectLap" in PlayerPrefs ends the race, and OnTriggerExit re-arms waypoint
 * handling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LewisHamilton : MonoBehaviour {

	public Car CarIn;
	public Rigidbody PlayerRigi;
	public GameObject StartObj;
	public Text txtLewisTime;
	public Text WrongWayObj;
	public PlaySceneController CPlaySceneC;
	public Image BoosterBar;
	public RCC_CarControllerV3 RCC_CarControllerV3In;
	float NosVal;
	public Text txtLapNo;
	public string LRColliderFlag = "";
	/// <summary>
	/// Lets only one waypoint trigger count per entry; cleared on entering a waypoint and set again
	/// by OnTriggerExit.
	/// </summary>
	public bool CollisionWaypointFlag = true;

	public Vector3 LastRotation;
	public Vector3 LastPosition;
	public TextMesh F_LAPNo;
	public TextMesh S_LAPNo;

	private Vector3 UpdatedPosval;

	void Start(){
		CollisionWaypointFlag = true;
		LRColliderFlag = "";
		LastRotation = transform.eulerAngles;
		LastPosition = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z);
		UpdatedPosval = transform.position;

		GlobalData.iLapNo = 1;
		RCC_CarControllerV3In.NoS = 40;
	}
	public void CallWrongWayFunc(){
		WrongWayObj.enabled = true;
		if (!SoundScripts.Instance.wrong_way.isPlaying) {
			SoundScripts.Instance.PlaySounds (SoundScripts.Instance.wrong_way);
		}
	}
	private bool WrongWayFlag = true;
	/// <summary>
	/// Pauses the LateUpdate ray checks for one second after a reset. StartCoroutine runs this up
	/// to its first yield at once, so the very next frame is already skipped.
	/// </summary>
	public IEnumerator ResetWrongWayEnum(){
		WrongWayFlag = false;
		yield return new WaitForSeconds (1);	
		WrongWayFlag = true;
	}
	public void ResetWrongWayFunc(){
		StartCoroutine (ResetWrongWayEnum());
		transform.position = LastPosition;
		transform.eulerAngles = LastRotation;
		PlayerRigi.velocity = Vector3.zero;
	}
	private LayerMask obstacleLayers = -1;
	private Vector3 forward;
	private Vector3 pivotPos;
	private RaycastHit hit;
	private int wideRayLength = 20;
	void LateUpdate(){
		if (CarIn.GamePlayFlag && !GlobalData.iGameOver && !GlobalData.iGamePause && GlobalData.isStart) {
			NosVal = RCC_CarControllerV3In.NoS / 100;
			BoosterBar.fillAmount = NosVal;
			txtLapNo.text = GlobalData.iLapNo + " / " + PlayerPrefs.GetInt ("SelectLap").ToString ();
			if (WrongWayFlag) {
				forward = transform.TransformDirection (Vector3.forward);
				pivotPos = transform.position;
				// A straight-ahead ray of wideRayLength / 4 = 5 units. While it hits Col_Left or
				// Col_Right the counter climbs once per frame up to WaitTime (50), and the next
				// such hit resets the car. A hit on any other collider leaves the count as it is;
				// only a clear ray sets it back to 0.
				if (Physics.Raycast (pivotPos, Quaternion.AngleAxis (0, transform.up) * forward, out hit, (wideRayLength / 4), obstacleLayers)) {
					if (hit.transform.gameObject.name == "Col_Left" || hit.transform.gameObject.name == "Col_Right") {
						if (WrongWayInt < WaitTime) {
							WrongWayInt++;
						} else {
							WrongWayInt = 0;
							ResetWrongWayFunc ();
						}
					}
				} else {
					WrongWayInt = 0;
				}
				// Two 20-unit rays point backward, turned 45 degrees each way; a hit on the named
				// side collider resets the car at once, with no counter. The second ray is cast
				// only when the first hits nothing.
				if (Physics.Raycast (pivotPos, Quaternion.AngleAxis (45, transform.up) * -forward, out hit, wideRayLength, obstacleLayers)) {
					if (hit.transform.gameObject.name == "Col_Right") {
						ResetWrongWayFunc ();
					}
				} else if (Physics.Raycast (pivotPos, Quaternion.AngleAxis (-45, transform.up) * -forward, out hit, wideRayLength, obstacleLayers)) {
					if (hit.transform.gameObject.name == "Col_Left") {
						ResetWrongWayFunc ();
					}
				}
			}
		}
	}
	private int WrongWayInt;
	private int WaitTime = 50;
	public float ColliderHitVal;
	private float NosValIn = 1;
	void OnTriggerEnter(Collider other){
		if (CarIn.GamePlayFlag && !GlobalData.iGameOver && !GlobalData.iGamePause && GlobalData.isStart && !GlobalData.isFinish) {
			if (other.gameObject.name == "Col_Right" || other.gameObject.name == "Col_Left") {
				ColliderHitVal = 2;
			}
			if (other.gameObject.tag == "BOOSTER") {
				SoundScripts.Instance.PlaySounds(SoundScripts.Instance.BoosterCollect);
				// Adds 30 capped at 100, so 80 becomes 100; the pickup is hidden until
				// ResetAllBoostObjsFunc runs at a lap end.
				if (RCC_CarControllerV3In.NoS < 100) {
					RCC_CarControllerV3In.NoS = System.Math.Min (RCC_CarControllerV3In.NoS + 30, 100);
				} else {
					RCC_CarControllerV3In.NoS = 100;
				}
				other.gameObject.SetActive (false);
			}
			if (CollisionWaypointFlag && other.gameObject.tag == "WaypointCollider") {
				CollisionWaypointFlag = false;
				if (other.gameObject.name == "StartWaypointCollider") {
					S_LAPNo.text = "0" + GlobalData.iLapNo.ToString ();
					F_LAPNo.text = "0" + GlobalData.iLapNo.ToString ();
					LastRotation = other.transform.eulerAngles;
					// The pose takes the waypoint's x, z and rotation but the car's own height
					// plus one.
					LastPosition = new Vector3 (other.transform.position.x, transform.position.y+1, other.transform.position.z);
				}
				else {
					LastRotation = other.transform.eulerAngles;
					LastPosition = new Vector3 (other.transform.position.x, transform.position.y + 1, other.transform.position.z);
					if (other.gameObject.name == "EndWaypointCollider") {
						// With SelectLap 3, the end waypoint on lap 2 advances to lap 3; on lap 3
						// it stops play, marks the race finished and starts the win sequence.
						if (GlobalData.iLapNo >= PlayerPrefs.GetInt ("SelectLap")) {
							CarIn.GamePlayFlag = false;
							GlobalData.isFinish = true;
							StartCoroutine (CPlaySceneC.WinEnumFunc ());
							GlobalData.iGameOver = true;
							PlaySceneController.Instance.StopCarSoundsFunc ();
						} else {
							GlobalData.iLapNo++;
						}
						print (GlobalData.iLapNo);
						PlaySceneController.Instance.ResetAllBoostObjsFunc ();
						S_LAPNo.text = "0" + GlobalData.iLapNo.ToString ();
						F_LAPNo.text = "0" + GlobalData.iLapNo.ToString ();
					}
					// Clamps the lap number to the chosen total after every waypoint other than
					// the start one.
					if (GlobalData.iLapNo >= PlayerPrefs.GetInt ("SelectLap")) {
						GlobalData.iLapNo = PlayerPrefs.GetInt ("SelectLap");
					}
				}
			}
		}
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "WaypointCollider") {
			CollisionWaypointFlag = true;
		}
	}
}
