/*
 * Handles trigger contacts by matching this object's name and the name of the object that touches
 * it. When the Train enters, the zone's name decides the action: set the speed limit, complete or
 * fail the game, drive the AI train, flip route switches or start tutorial hints; any other name
 * becomes the next station's name. The Train must come to a stop inside TrainEndPoint, and leaving
 * it without stopping ends the game. Contacts from polySurface6 on certain named parts report an
 * accident.
 */
using UnityEngine;

public class TrainDetectingScript : MonoBehaviour {
    /// <summary>
    /// This flag belongs to each instance and makes the stop coroutine start only once per stay. It
    /// is cleared together with the shared GameManager.isTrainStop when the train leaves.
    /// </summary>
    bool isStopFlag = false;
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.name.Equals("Train")) {
            if (gameObject.name.Equals("180")) {
                GameManager.speedLimit = 180;
            } else if (gameObject.name.Equals("150")) {
                GameManager.speedLimit = 150;
            } else if (gameObject.name.Equals("120")) {
                GameManager.speedLimit = 120;
            } else if (gameObject.name.Equals("100")) {
                GameManager.speedLimit = 100;
            } else if (gameObject.name.Equals("80")) {
                GameManager.speedLimit = 80;
            } else if (gameObject.name.Equals("50")) {
                GameManager.speedLimit = 50;
            } else if (gameObject.name.Equals("Complet")) {
                GameManager.isGameCompleted = true;
            } else if (gameObject.name.Equals("AITrainStart")) {
                GamePlayManager.instance.aiTrainTravels(1);
            } else if (gameObject.name.Equals("AITrainStop")) {
                GamePlayManager.instance.aiTrainTravels(2);
            } else if (gameObject.name.Equals("GameOver")) {
                GeneralFunctions.instance.gameOver();
            } else if (gameObject.name.Equals("FirstRight")) {
                // Each pass flips the switch, so crossing the same marker twice restores its
                // earlier value.
                GeneralFunctions.instance.isFirstRight = !GeneralFunctions.instance.isFirstRight;
            } else if (gameObject.name.Equals("SecondRight")) {
                GeneralFunctions.instance.isSecondRight = !GeneralFunctions.instance.isSecondRight;
            } else if (gameObject.name.Equals("ThirdRight")) {
                GeneralFunctions.instance.isThirdRight = !GeneralFunctions.instance.isThirdRight;
            } else if (gameObject.name.Equals("FourthRight")) {
                GeneralFunctions.instance.isFourthRight = !GeneralFunctions.instance.isFourthRight;
            } else if (gameObject.name.Equals("FirstLeft")) {
                GeneralFunctions.instance.isFirstLeft = !GeneralFunctions.instance.isFirstLeft;
            } else if (gameObject.name.Equals("SecondLeft")) {
                GeneralFunctions.instance.isSecondLeft = !GeneralFunctions.instance.isSecondLeft;
            } else if (gameObject.name.Equals("BoatStart")) {
                // This flips the boat's start flag in the same way, through the AITrainScript on
                // the boat object.
                GamePlayManager.instance.boatObject.GetComponent<AITrainScript>().isAITrainStart = !GamePlayManager.instance.boatObject.GetComponent<AITrainScript>().isAITrainStart;
            } else if (gameObject.name.Equals("RightHandOn")) {
                GamePlayManager.instance.StartCoroutine("waitForRightHandTutorial");
            } else if (gameObject.name.Equals("RightHandOff")) {
                // Stopping the coroutine by the same string name ends the hint loop. The hint
                // object is then hidden directly, because stopping the coroutine does not change
                // whether the object is shown.
                GamePlayManager.instance.StopCoroutine("waitForRightHandTutorial");
                GamePlayManager.instance.rightHandObject.SetActive(false);
            } else if (gameObject.name.Equals("LeftHandOn")) {
                GamePlayManager.instance.StartCoroutine("waitForLeftHandTutorial");
            } else if (gameObject.name.Equals("LeftHandOff")) {
                GamePlayManager.instance.StopCoroutine("waitForLeftHandTutorial");
                GamePlayManager.instance.leftHandObject.SetActive(false);
            } else {
                // Every zone the Train enters whose name is not matched above is taken as a
                // station name.
                GameManager.newStationName = gameObject.name;
            }
        }

        // This check is separate from the Train branch; only the AI train entering SignalOn passes
        // code 3.
        if (other.gameObject.name.Equals("AITrain")) {
            if(gameObject.name.Equals("SignalOn")) {
                GamePlayManager.instance.aiTrainTravels(3);
            }
        }

        // An accident is reported only when the entering object is named polySurface6 and this
        // object has one of these five names.
        if(gameObject.name.Equals("polySurface6") || gameObject.name.Equals("Coach") || gameObject.name.Equals("Obstruct")
            || gameObject.name.Equals("AITrainCoach") || gameObject.name.Equals("AITrainEngine")) {
            if (other.gameObject.name.Equals("polySurface6")) {
                GamePlayManager.instance.trainAccedent();
            }
        }
    }

    void OnTriggerStay(Collider other) {
        if (other.gameObject.name.Equals("Train")) {
            if(gameObject.name.Equals("TrainEndPoint")) {
                // This fires when speed is zero or below inside the end zone; the flag stops later
                // frames of the same stay from starting the coroutine again.
                if(GameManager.speed <= 0 && !isStopFlag) {
                    GameManager.isTrainStop = true;
                    isStopFlag = true;
                    GamePlayManager.instance.StartCoroutine("newStationStopSign");
                }
            }
        }
    }

    void OnTriggerExit(Collider other) {
        if(other.gameObject.name.Equals("Train")) {
            if(gameObject.name.Equals("TrainEndPoint")) {
                // Leaving without a recorded stop fails the game with Station Missed. After a
                // stop, both flags are cleared so the next end zone starts fresh.
                if(!GameManager.isTrainStop) {
                    GameManager.isGameOver = true;
                    GameManager.failReason = "Station Missed";
                    GeneralFunctions.instance.gameOver();
                } else if(GameManager.isTrainStop) {
                    isStopFlag = false;
                    GameManager.isTrainStop = false;
                }
            }
        }
    }
}
