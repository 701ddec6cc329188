/*
 * Drives an AI opponent that adjusts to the player's progress. Each frame its RCC AI controller's
 * maximumSpeed rises while the player's car has passed more waypoints and falls while it has
 * passed fewer, kept between per-level limits read at Start. The component also advances the
 * shared GlobalData.iAyrtonSennaTime timer. On each end waypoint collider it either counts a lap
 * or, once the selected lap count is reached, stops the AI and clears CarIn.GamePlayFlag, which
 * halts both Update and further trigger handling.
 */
using System.Collections.Generic;
using UnityEngine;

public class AyrtonSenna : MonoBehaviour {
    public Car PlayerCar;
    public Car CarIn;

    private int min;
    private int sec;

    public RCC_AICarController RCC_AICarControllerIn;
    private float MinSpeed;
    private float MaxSpeed;
    private int iLapNoIn = 1;
    private bool runTimer = true;
    public List<GameObject> AllColliders = new List<GameObject>();

    void Start() {
        // GlobalData.iLevelNo is one-based, so level 1 reads element 0 of each speed array.
        MaxSpeed = FirstScene.Instance.OtherCarMaxSpeed[GlobalData.iLevelNo - 1];
        MinSpeed = FirstScene.Instance.OtherCarMinSpeed[GlobalData.iLevelNo - 1];
        RCC_AICarControllerIn.maximumSpeed = MaxSpeed;
    }

    void Update() {
        if (CarIn.GamePlayFlag && !GlobalData.iGamePause && GlobalData.isStart) {
            if (!PlaySceneController.Instance.BreakZoneFlag) {
                if (PlayerCar.cpt_waypoint > CarIn.cpt_waypoint && RCC_AICarControllerIn.maximumSpeed < MaxSpeed) {
                    // The speed moves by 200 units per second, about 3.3 per frame at 60 fps, so
                    // one step can pass a limit; the clamp branches below correct that on a later
                    // frame.
                    RCC_AICarControllerIn.maximumSpeed += 200 * Time.deltaTime;
                } else if (PlayerCar.cpt_waypoint < CarIn.cpt_waypoint && RCC_AICarControllerIn.maximumSpeed > MinSpeed) {
                    RCC_AICarControllerIn.maximumSpeed -= 200 * Time.deltaTime;
                } else if (RCC_AICarControllerIn.maximumSpeed > MaxSpeed) {
                    RCC_AICarControllerIn.maximumSpeed = MaxSpeed;
                } else if (RCC_AICarControllerIn.maximumSpeed < MinSpeed) {
                    RCC_AICarControllerIn.maximumSpeed = MinSpeed;
                }
            }


            // Example: 125.7 seconds gives min 2 and sec 5.
            min = (int)GlobalData.iAyrtonSennaTime / 60;
            sec = (int)GlobalData.iAyrtonSennaTime % 60;
            if (runTimer) {
                GlobalData.iAyrtonSennaTime += 1.0f * Time.deltaTime;
            }
        }
    }

    void ShowAllColliders() {
        for (int i = 1; i < AllColliders.Count; i++) {
            AllColliders[i].SetActive(true);
        }
    }
    void OnTriggerEnter(Collider other) {

        if (CarIn.GamePlayFlag && !GlobalData.iGamePause && GlobalData.isStart) {
            if (other.gameObject.tag == "WaypointCollider") {
                if (other.gameObject.name == "EndWaypointCollider") {
                    // iLapNoIn starts at 1, so with "SelectLap" set to 3 the third end-collider
                    // hit finishes this car's race.
                    if (iLapNoIn >= PlayerPrefs.GetInt("SelectLap")) {
                        RCC_AICarControllerIn.enabled = false;
                        CarIn.GamePlayFlag = false;
                    } else {
                        iLapNoIn += 1;
                        CarIn.LapNo = CarIn.LapNo + 1;
                    }
                }
            }
        }
    }
}
