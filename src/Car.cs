/*
 * Tracks one car's race progress and drives its row in the play scene's ranking UI. OnTriggerEnter
 * counts waypoint colliders in order, along with lap crossings. GetDistance turns those counts
 * into one progress score, and GetCarPosition ranks the car against RaceManager's car list. Each
 * LateUpdate recomputes that rank and stores it in GlobalData.iposition for the car whose name
 * matches the saved player name. It then formats elapsed time and writes name, time, colours and
 * sprites into the UI lists at index rank minus one, switching to the results lists once
 * GlobalData.iGameOver is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class Car : MonoBehaviour {
    public PlaySceneController PlaySceneControllerIn;
    public int CarLogoVal;
    public int CarRankNo;
    /// <summary>
    /// Each passed waypoint adds this much to GetDistance, far more than any lap or in-between
    /// distance term is meant to add.
    /// </summary>
    private static int WAYPOINT_VALUE = 100;
    private static int LAP_VALUE = 10000;

    public int currentWaypoint;
    public Transform lastWaypoint;
    public int cpt_waypoint = 0;


    public int Min, Sec, MiliSec;
    float startTime;
    string textTime;
    private int CarNo;
    public string AllPlayersNames = string.Empty;
    public List<GameObject> WaypointsEmpty = new List<GameObject>();
    public int LapNo = 1;
    public bool GamePlayFlag = true;
    void Start() {
        startTime = Time.time;
    }

    public void LateUpdate() {
        if (!GlobalData.iGamePause && GamePlayFlag && GlobalData.isStart) {

            // CarNo is the zero-based UI row; when this block is skipped it keeps its last value,
            // so the UI code below still writes to the last computed row.
            CarNo = GetCarPosition(RaceManager.Instance.allCars) - 1;
            if (AllPlayersNames == PlayerPrefs.GetString("PlayerName")) {
                GlobalData.iposition = (CarNo + 1);
            }
            float t = Time.time - startTime;
            Min = ((int)t / 60);
            Sec = ((int)t % 60);
            // Example: t = 75.437 gives Min 1, Sec 15, MiliSec 43, formatted as "01:15:43".
            MiliSec = (int)(t * 100f) % 100;
            textTime = string.Format("{0:00}:{1:00}:{2:00}", Min, Sec, MiliSec);
        }
        if (PlaySceneControllerIn.GP_TMPRankNameList[CarNo].text != AllPlayersNames) {
            PlaySceneControllerIn.GP_TMPRankNameList[CarNo].text = AllPlayersNames;
        }
        // textTime is only refreshed while the first block runs, so the results show the time from
        // the last such frame.
        if (GlobalData.iGameOver) {

            if (AllPlayersNames == PlayerPrefs.GetString("PlayerName")) {
                PlaySceneControllerIn.txtTakenTime.text = textTime;
                if (PlaySceneControllerIn.CS_RankBG[CarNo].sprite != PlaySceneControllerIn.CS_RankBGOrange) {
                    PlaySceneControllerIn.CS_RankBG[CarNo].sprite = PlaySceneControllerIn.CS_RankBGOrange;
                }
            } else {
                if (PlaySceneControllerIn.CS_RankBG[CarNo].sprite != PlaySceneControllerIn.CS_RankBGWhite) {
                    PlaySceneControllerIn.CS_RankBG[CarNo].sprite = PlaySceneControllerIn.CS_RankBGWhite;
                }
            }

            if (PlaySceneControllerIn.CS_Times[CarNo].text != textTime) {
                PlaySceneControllerIn.CS_Times[CarNo].text = textTime;
            }
            if (PlaySceneControllerIn.CS_Names[CarNo].text != AllPlayersNames) {
                PlaySceneControllerIn.CS_Names[CarNo].text = AllPlayersNames;
            }
            // CarLogoVal indexes CS_IconSprites and must lie within that list.
            if (PlaySceneControllerIn.CS_Icons[CarNo].sprite != PlaySceneControllerIn.CS_IconSprites[CarLogoVal]) {
                PlaySceneControllerIn.CS_Icons[CarNo].sprite = PlaySceneControllerIn.CS_IconSprites[CarLogoVal];
            }
        } else {
            if (AllPlayersNames == PlayerPrefs.GetString("PlayerName")) {
                if (PlaySceneControllerIn.GP_P_RankNoText.text != (CarNo + 1).ToString()) {
                    PlaySceneControllerIn.GP_P_RankNoText.text = (CarNo + 1).ToString();
                }
                if (PlaySceneControllerIn.GP_TMPRankTextList[CarNo].color != PlaySceneControllerIn.SelectColor) {
                    PlaySceneControllerIn.GP_TMPRankTextList[CarNo].color = PlaySceneControllerIn.SelectColor;
                }
                if (PlaySceneControllerIn.GP_TMPRankNameList[CarNo].color != PlaySceneControllerIn.SelectColor) {
                    PlaySceneControllerIn.GP_TMPRankNameList[CarNo].color = PlaySceneControllerIn.SelectColor;
                }
                if (PlaySceneControllerIn.GP_RankBGList[CarNo].color != Color.white) {
                    PlaySceneControllerIn.GP_RankBGList[CarNo].color = Color.white;
                }
                if (PlaySceneControllerIn.GP_RankBGList[CarNo].sprite != PlaySceneControllerIn.PlayerSprite) {
                    PlaySceneControllerIn.GP_RankBGList[CarNo].sprite = PlaySceneControllerIn.PlayerSprite;
                }
            } else {
                if (PlaySceneControllerIn.GP_TMPRankTextList[CarNo].color != PlaySceneControllerIn.DeselectColor) {
                    PlaySceneControllerIn.GP_TMPRankTextList[CarNo].color = PlaySceneControllerIn.DeselectColor;
                }
                if (PlaySceneControllerIn.GP_TMPRankNameList[CarNo].color != PlaySceneControllerIn.DeselectColor) {
                    PlaySceneControllerIn.GP_TMPRankNameList[CarNo].color = PlaySceneControllerIn.DeselectColor;
                }
                if (PlaySceneControllerIn.GP_RankBGList[CarNo].color != PlaySceneControllerIn.DeselectColor) {
                    PlaySceneControllerIn.GP_RankBGList[CarNo].color = PlaySceneControllerIn.DeselectColor;
                }
                if (PlaySceneControllerIn.GP_RankBGList[CarNo].sprite != PlaySceneControllerIn.OtherSprite) {
                    PlaySceneControllerIn.GP_RankBGList[CarNo].sprite = PlaySceneControllerIn.OtherSprite;
                }
            }
        }
    }
    /// <summary>
    /// Only the two counters are reset; WaypointsEmpty, lastWaypoint and LapNo keep their values.
    /// </summary>
    public void Initialize() {
        currentWaypoint = 0;
        cpt_waypoint = 0;
    }
    public void OnTriggerEnter(Collider other) {
        if (!GlobalData.iGamePause && GlobalData.isStart && GamePlayFlag) {
            if (other.gameObject.tag == "WaypointCollider") {
                // WaypointsEmpty holds the colliders already counted this lap, so re-entering one
                // changes nothing.
                if (!WaypointsEmpty.Contains(other.gameObject)) {
                    currentWaypoint++;
                    // A pass is recorded only while both counters agree. Example: with both at 3,
                    // a new collider makes currentWaypoint 4, which matches cpt_waypoint 3 plus
                    // one, so cpt_waypoint becomes 4. Once they differ, cpt_waypoint stops
                    // advancing.
                    if (cpt_waypoint == (currentWaypoint - 1)) {
                        WaypointsEmpty.Add(other.gameObject);
                        lastWaypoint = other.transform;
                        cpt_waypoint++;
                        if (other.gameObject.name == "EndWaypointCollider") {
                            LapNo++;
                            // Clearing the list lets the same colliders count again on the next
                            // lap.
                            WaypointsEmpty.Clear();
                        }
                    }
                }
            }
        }
    }
    public float GetDistance() {
        // lastWaypoint must be set before this runs. Example: 12 units past the last waypoint on
        // lap 1 with 5 waypoints counted gives 12 + 1 + 500 = 513.
        return (transform.position - lastWaypoint.position).magnitude + LapNo + currentWaypoint * WAYPOINT_VALUE;
    }

    /// <summary>
    /// Position is 1 plus the number of cars with a strictly higher score. The car's own entry
    /// never counts, and tied cars share a position. Example: scores 620, 513 and 400 with this car
    /// at 513 give position 2.
    /// </summary>
    public int GetCarPosition(List<Car> allCars) {
        float checkDistance = GetDistance();
        int index = 1;
        foreach (Car car in allCars) {
            if (car.GetDistance() > checkDistance) {
                index++;
            }
        }
        return index;
    }
}
