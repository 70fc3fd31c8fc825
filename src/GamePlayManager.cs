/*
 * Runs one level's journey. Start resets the turn and completion flags, then shows a red signal on
 * the first station camera; after 2 s the signal turns green and the countdown, the over-speed
 * check and train camera 0 start. The speed slider sets a target speed, and a self-rescheduling
 * Invoke moves GameManager.speed toward it one unit at a time. Station stops pause the countdown
 * and speed check, then resume them or finish the level. Coroutines are started and stopped by
 * string name, so renaming one breaks those calls; state shared with GeneralFunctions goes through
 * GameManager statics and both static instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// Set in Start. GeneralFunctions reads speedUpSlider, starEarn and otherSoundEffect through
	/// it, so that access needs this Start to have run first.
	/// </summary>
	public static GamePlayManager instance;
	/// <summary>
	/// Index 0 is shown at level start. Each station stop enables the next index, and all of them
	/// are disabled when the train moves again.
	/// </summary>
	public Camera[] cameraObject;
	/// <summary>
	/// Index 0 is shown while the train must wait and index 2 when it may go; index 1 is not read
	/// here.
	/// </summary>
	public Sprite[] signalSprite;
	/// <summary>
	/// Used in order by aiTrainTravels; aiIndex moves to the next train only on action 2.
	/// </summary>
	public GameObject[] totalAITrain;

	public Slider speedUpSlider;
	public Text speedLabel, timerLbl, totalTimeLbl, accuracyLbl;
	public AudioSource otherSoundEffect;

	/// <summary>
	/// Countdown length in seconds. secTimer counts down from it, and totalTimeLbl shows the
	/// elapsed time, timer - secTimer.
	/// </summary>
	public int timer;
	/// <summary>
	/// Written by GeneralFunctions.scoreCalculation as 1 to 3 and used there as an index into
	/// levelCompleteStar.
	/// </summary>
	[HideInInspector]
	public int starEarn;

	public GameObject trainObject, waitingObject, messageDisplayObject;
	public GameObject blastObject, cylenderObject;
	public GameObject boatObject;
	public GameObject leftHandObject, rightHandObject;
	public Image signalImg;
	
	/// <summary>
	/// maxSpeed is the slider's target speed, accuCount the number of over-speed penalties,
	/// cameraIndex the last station camera enabled, and aiIndex the current AI train.
	/// </summary>
	private int maxSpeed, accuCount, cameraIndex, aiIndex;
	/// <summary>
	/// Seconds left on the countdown. Station stops keep it, so the journey resumes with the same
	/// remaining time.
	/// </summary>
	[HideInInspector]
	public int secTimer;
	private string secondTimer;
	/// <summary>
	/// Slider value at the previous call, used only to detect whether the slider moved.
	/// </summary>
	private float currentSliderValue;

	/// <summary>
	/// The GameManager flags are static and keep their values across scene loads, so each level
	/// must clear them here.
	/// </summary>
	void Start () {

		instance = this;
		GameManager.isFirstRightTurn = false;
		GameManager.isFirstLeftTurn = false;
		GameManager.isSecondRightTurn = false;
		GameManager.isSecondLeftTurn = false;
		GameManager.isThirdRightTurn = false;
		GameManager.isFourthRightTurn = false;
		GameManager.isGameCompleted = false;
		aiIndex = 0;
		GameManager.accuracy = 100;
		
		lightHandling ();
	}

	/// <summary>
	/// Maps the slider in 0.5 steps to a target speed: 10 per step above 7, 15 per step from 1 to
	/// 7, then 10 and 0. For example, 6.2 gives 165 and 7.2 gives 195. A value of exactly 0.5
	/// matches no branch, so maxSpeed keeps its previous value.
	/// </summary>
	public void trainSpeedslider(){
		
		if (speedUpSlider.value > 9.5f) {
			maxSpeed = 250;
		}else if (speedUpSlider.value > 9f) {
			maxSpeed = 240;
		}else if (speedUpSlider.value > 8.5f) {
			maxSpeed = 230;
		}else if (speedUpSlider.value > 8f) {
			maxSpeed = 220;
		}else if (speedUpSlider.value > 7.5f) {
			maxSpeed = 210;
		}else if (speedUpSlider.value > 7f) {
			maxSpeed = 195;
		}else if (speedUpSlider.value > 6.5f) {
			maxSpeed = 180;
		}else if (speedUpSlider.value > 6f) {
			maxSpeed = 165;
		}else if (speedUpSlider.value > 5.5f) {
			maxSpeed = 150;
		}else if (speedUpSlider.value > 5f) {
			maxSpeed = 135;
		}else if (speedUpSlider.value > 4.5f) {
			maxSpeed = 120;
		}else if (speedUpSlider.value > 4f) {
			maxSpeed = 105;
		}else if (speedUpSlider.value > 3.5f) {
			maxSpeed = 90;
		}else if (speedUpSlider.value > 3f) {
			maxSpeed = 75;
		}else if (speedUpSlider.value > 2.5f) {
			maxSpeed = 60;
		}else if (speedUpSlider.value > 2f) {
			maxSpeed = 45;
		}else if (speedUpSlider.value > 1.5f) {
			maxSpeed = 30;
		}else if (speedUpSlider.value > 1f) {
			maxSpeed = 15;
		}else if (speedUpSlider.value > 0.5f) {
			maxSpeed = 10;
		}else if (speedUpSlider.value < 0.5f) {
			maxSpeed = 0;
		}

		increaseOrDecreaseTrainSpeed ();
	}

	/// <summary>
	/// When the slider moved, cancels every pending step, including the 0.25 s self-reschedule, and
	/// schedules one fresh step after 0.15 s. Repeated slider events therefore never run parallel
	/// step chains. An unchanged value schedules nothing.
	/// </summary>
	public void increaseOrDecreaseTrainSpeed(){
		if (currentSliderValue > speedUpSlider.value) {
			CancelInvoke ("waitForSpeedLabelIncrease");
			Invoke ("waitForSpeedLabelIncrease",0.15f);
		}else if (currentSliderValue < speedUpSlider.value) {
			CancelInvoke ("waitForSpeedLabelIncrease");
			Invoke ("waitForSpeedLabelIncrease",0.15f);
		}
		currentSliderValue = speedUpSlider.value;		
	}

	/// <summary>
	/// Each call moves speed one unit toward maxSpeed and reschedules itself after 0.25 s. The
	/// chain stops on reaching the target or when isGameOver is set. For example, going from 100 to
	/// 135 takes 35 steps, about 8.75 s.
	/// </summary>
	private void waitForSpeedLabelIncrease(){
		if (GameManager.speed < maxSpeed && !GameManager.isGameOver) {
			// Pre-increment, so the label shows the updated value.
			speedLabel.text = "" + ++GameManager.speed;

			if (GameManager.speed > GameManager.speedLimit) {
				// Red-orange marks speed above speedLimit, which is also what waitForOverSpeed
				// penalises.
				speedLabel.color = new Color (1, 36.0f / 255.0f, 0);
			} else {
				speedLabel.color = new Color (1, 1, 1);
			}

			Invoke ("waitForSpeedLabelIncrease", 0.25f);
		} else if (GameManager.speed > maxSpeed && !GameManager.isGameOver) {
			speedLabel.text = "" + --GameManager.speed;

			if (GameManager.speed > GameManager.speedLimit) {
				speedLabel.color = new Color (1, 36.0f / 255.0f, 0);
			} else {
				speedLabel.color = new Color (1, 1, 1);
			}

			Invoke ("waitForSpeedLabelIncrease", 0.25f);
		}
	}

	/// <summary>
	/// Called only at the first green light. Station stops restart waitForStartTimer directly, so
	/// the countdown is not refilled.
	/// </summary>
	private void startTimer(){
		secTimer = timer;
		StartCoroutine ("waitForStartTimer");
	}

	/// <summary>
	/// Waits 1 s, decrements, pads single digits (7 becomes "07"), and turns red at 15 s or less.
	/// It then relaunches itself by name, which lets StopCoroutine with that name halt the chain.
	/// At zero it calls gameOver instead.
	/// </summary>
	IEnumerator waitForStartTimer(){

		yield return new WaitForSeconds (1);

		secTimer--;
		if (secTimer < 10) {
			secondTimer = "0" + secTimer;
		} else {
			secondTimer = "" + secTimer;
		}

		timerLbl.text = "" + secondTimer;
		totalTimeLbl.text = "" + (timer - secTimer); 

		if (secTimer <= 15) {
			timerLbl.color = new Color (1, 36.0f / 255.0f, 0);
		}else {
			timerLbl.color = new Color (1, 1, 1);
		}

		if (secTimer <= 0) {
			GeneralFunctions.instance.gameOver ();
		}else if (!GameManager.isGameOver) {
			StartCoroutine ("waitForStartTimer");
		}
	}

	/// <summary>
	/// Every 5 s, if speed is over the limit, shows a message and lowers accuracy by 10 per hit: 1
	/// hit gives 90, 3 hits give 70, and 10 hits give 0. Later hits still show the message but
	/// leave accuracy at 0. Including the 2 s message time, one check runs about every 7 s.
	/// </summary>
	public IEnumerator waitForOverSpeed(){
		
		yield return new WaitForSeconds (5);

		if (!GameManager.isGameOver) {
			if (GameManager.speed > GameManager.speedLimit) {
				GameManager.msgDisplay = "Over Speeding";
				messageDisplayObject.SetActive (true);

				accuCount++;
				if (accuCount <= 10) {
					GameManager.accuracy = 100 - (accuCount * 10);
					accuracyLbl.text = "" + GameManager.accuracy;
				}
			}

			yield return new WaitForSeconds (2);
			messageDisplayObject.SetActive (false);
		
			// The end of the game ends this loop; a pause only freezes it, and a station stop ends it until
			// the journey resumes.
			StartCoroutine ("waitForOverSpeed");
		}
	
	}

	// ------------------------------- MY SCRIPT --------------------------------

	private void lightHandling(){
		// Start sequence: first station camera, waiting overlay and red signal, followed by the 2
		// s green-light coroutine.
		cameraObject [0].enabled = true;
		waitingObject.SetActive (true);
		signalImg.enabled = true;
		signalImg.sprite = signalSprite [0];

		StartCoroutine ("waitForGreenLight");
	}

	IEnumerator waitForGreenLight(){
		yield return new WaitForSeconds (2);

		// hornSound is null-checked here but not at station restarts.
		if (GameManager.isSoundOnOff () && GeneralFunctions.instance.hornSound) {
			GeneralFunctions.instance.hornSound.Play ();
		}

		print ("Start Game...");
		// Clearing isGameOver lets the speed steps and countdown run, since both stop while it is
		// set.
		GameManager.isGameOver = false;
		GameManager.msgDisplay = "You May Proceed";
		messageDisplayObject.SetActive (true);

		signalImg.sprite = signalSprite [2];
		startTimer ();
		waitingObject.SetActive (false);
		stationCamerasOff ();

		// Station cameras were just disabled, so this makes the first train camera the active
		// view.
		GeneralFunctions.instance.variousTrainCamera [0].enabled = true;
		StartCoroutine ("waitForOverSpeed");

		StartCoroutine ("waitForSignalLightOFF");
	}

	private void stationCamerasOff(){
		
		foreach (Camera element in cameraObject) {
			element.enabled = false;
		}
	}

	/// <summary>
	/// Hides the "You May Proceed" message and the signal 3 s after green.
	/// </summary>
	IEnumerator waitForSignalLightOFF(){
		yield return new WaitForSeconds (3);
		messageDisplayObject.SetActive (false);
		signalImg.enabled = false;
	}

	/// <summary>
	/// Station stop: freezes the countdown and the speed check and shows the next station camera, so cameraObject needs
	/// one entry per stop after the first. After 10 s either the level ends or the journey resumes
	/// with the same countdown.
	/// </summary>
	public IEnumerator newStationStopSign(){

		// Stopping by name works because both loops always relaunch themselves by name.
		StopCoroutine ("waitForStartTimer");
		StopCoroutine ("waitForOverSpeed");

		signalImg.enabled = true;
		signalImg.sprite = signalSprite [0];

		cameraIndex++;
		cameraObject [cameraIndex].enabled = true;
		waitingObject.SetActive (true);

		yield return new WaitForSeconds (10);

		// Read only after the 10 s wait, so the flag must already be set by then for the level to
		// end at this stop.
		if (GameManager.isGameCompleted) {
			GeneralFunctions.instance.levelCompleted ();
		} else {
			GameManager.msgDisplay = "You May Proceed";
			messageDisplayObject.SetActive (true);

			signalImg.sprite = signalSprite [2];

			// Resumes without startTimer so secTimer keeps its remaining value.
			StartCoroutine ("waitForStartTimer");
			if (GameManager.isSoundOnOff ()) {
				GeneralFunctions.instance.hornSound.Play ();
			}

			waitingObject.SetActive (false);
			stationCamerasOff ();
			GeneralFunctions.instance.variousTrainCamera [0].enabled = true;
			StartCoroutine ("waitForOverSpeed");

			StartCoroutine ("waitForSignalLightOFF");
		}
	}

	/// <summary>
	/// Action 1 starts the current AI train, 2 stops it and moves to the next, and 3 calls
	/// signalOnForUserTrain on it. Other values do nothing. After the last train's action 2,
	/// aiIndex equals the array length.
	/// </summary>
	public void aiTrainTravels(int action){	

		switch (action) {
		case 1:
			totalAITrain [aiIndex].GetComponent<AITrainScript> ().isAITrainStart = true;
			break;

		case 2:
			totalAITrain [aiIndex].GetComponent<AITrainScript> ().isAITrainStart = false;
			aiIndex++;
			break;

		case 3:
			totalAITrain [aiIndex].GetComponent<AITrainScript> ().signalOnForUserTrain ();
			break;
		}
	}

	/// <summary>
	/// Setting isGameOver first halts the countdown, speed steps and over-speed check. The blast
	/// copy is placed at cylenderObject and destroyed after 1 s, just before the game-over popup.
	/// </summary>
	public void trainAccedent(){
		GameManager.isGameOver = true;
		GameObject blaster = Instantiate (blastObject);
		blaster.transform.position = cylenderObject.transform.position;

		if (GameManager.isSoundOnOff ()) {
			GeneralFunctions.instance.trainBlastSound.Play ();
		}

		// String-based StartCoroutine accepts one argument, used here to hand over the spawned
		// blast object.
		StartCoroutine ("waitForTrainAccedent", blaster);
	}

	IEnumerator waitForTrainAccedent(GameObject obj){
		yield return new WaitForSeconds (1);
		Destroy (obj);

		GeneralFunctions.instance.gameOver ();
	}
			

	/// <summary>
	/// Blinks the hint, 0.75 s on and 0.5 s off, without end. Each cycle restarts itself by name,
	/// so only StopCoroutine with this name or disabling the object ends it.
	/// </summary>
	public IEnumerator waitForLeftHandTutorial(){
		leftHandObject.SetActive (true);

		yield return new WaitForSeconds (0.75f);
		leftHandObject.SetActive (false);

		yield return new WaitForSeconds (0.5f);
		StartCoroutine ("waitForLeftHandTutorial");
	}

	/// <summary>
	/// Same blinking loop as the left-hand hint, for rightHandObject.
	/// </summary>
	public IEnumerator waitForRightHandTutorial(){
		rightHandObject.SetActive (true);

		yield return new WaitForSeconds (0.75f);
		rightHandObject.SetActive (false);

		yield return new WaitForSeconds (0.5f);
		StartCoroutine ("waitForRightHandTutorial");
	}

}
