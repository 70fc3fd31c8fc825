/*
 * Shared UI and flow handler for the home, loading and level scenes. Start sets the singleton,
 * keeps the screen awake and syncs the sound and music buttons; in HomeScene it also shows level
 * lock states and a bottom banner ad. Most buttons call buttonClicked with a string name, which
 * changes Time.timeScale, GameManager flags, popups in popupBG, and scenes. Before a level loads,
 * its route data is chosen from GameManager.levelNo, and scene "level"+levelNo loads 2 s later.
 * gameOver and levelCompleted save progress and stars through GameManager and show an interstitial
 * ad 1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;

public class GeneralFunctions : MonoBehaviour {

	public static GeneralFunctions instance;

	/// <summary>
	/// Index 2 is game over, 3 level complete, 4 pause, 5 exit confirmation and 6 loading. Only
	/// index 6 is null-checked, and only in nextBtn.
	/// </summary>
	public GameObject[] popupBG;
	/// <summary>
	/// Parallel per-level arrays on the home screen, indexed from 0 up to at most 8 by
	/// setLockUnlockButtons.
	/// </summary>
	public GameObject[] lockLevel, unlockLevel, starLevel;

	/// <summary>
	/// Cycled by cameraBtn; index 0 is the view enabled whenever the train starts or leaves a
	/// station.
	/// </summary>
	public Camera[] variousTrainCamera;
	/// <summary>
	/// Only index 0 is written, with the journey title.
	/// </summary>
	public Text[] detailsTxt;	
	/// <summary>
	/// Index 0 is sound on, 1 sound off, 2 music on and 3 music off. Each is set on the button and
	/// on its first child.
	/// </summary>
	[Header("Sound&Music OnOff")]
	public Sprite[] changeSoundButtons;
	/// <summary>
	/// Indexed by starEarn. levelCompleted always runs scoreCalculation first, so only indices 1 to
	/// 3 are read.
	/// </summary>
	[Header("Sound&Music OnOff")]
	public Sprite[] levelCompleteStar;
	[Header("Sound&Music OnOff")]
	public Sprite[] loadingSprite;	
	/// <summary>
	/// Index 0 is shown while the next press would turn the fog light on, and index 1 while it
	/// would turn it off.
	/// </summary>
	[Header("Sound&Music OnOff")]
	public Sprite[] lightOnOff;

	public AudioSource hornSound;
	public AudioSource travelSound;
	public AudioSource breakSound;		
	public AudioSource trainBlastSound;	

	public AudioClip buttonClip;

	public GameObject soundButton, musicButton;
	public Light fogLight;

	public Image levelStarImg, loadingImg, lightImg;

	[HideInInspector]
	public bool isFirstRight, isSecondRight, isFirstLeft, isSecondLeft, isThirdRight, isFourthRight;
	/// <summary>
	/// cameraCounter is the active train camera index; loadIndex is the next loading frame.
	/// </summary>
	private int cameraCounter, loadIndex;
	/// <summary>
	/// isBackBtnPressed blocks repeated back-key handling until gameExit clears it. isLightOn true
	/// means the next lightBtn press enables the fog light.
	/// </summary>
	private bool isBackBtnPressed, isLightOn;
	
	void Start(){

		instance = this;
		isBackBtnPressed = false;
		isLightOn = true;
		if (lightImg) {
			lightImg.sprite = lightOnOff [0];
		}

		isFirstRight = false;
		isSecondRight = false;
		isFirstLeft = false;
		isSecondLeft = false;

		// Stops the device from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		onOffMusicSound ();

		if (Application.loadedLevelName.Equals ("HomeScene")) {
			setLockUnlockButtons ();	
			AdManager.ShowBannerAd (BannerAdPosition.Bottom, BannerAdSize.SmartBanner);
		}
	}

	/// <summary>
	/// In a level scene, Escape opens the pause popup. Elsewhere outside the loading scene, Menu,
	/// Escape or Home opens the exit popup once. In a level scene Home fails the first test, which
	/// needs Escape, so it reaches the exit popup.
	/// </summary>
	private void Update(){
		if (!Application.loadedLevelName.Equals ("LoadingScene") && !Application.loadedLevelName.Equals ("HomeScene") &&
			!Application.loadedLevelName.Equals ("TrainScene") && !isBackBtnPressed && Input.GetKey (KeyCode.Escape)) {

			buttonClicked ("pauseBtn");

		} else if (!Application.loadedLevelName.Equals ("LoadingScene") && !isBackBtnPressed) {
			if (Input.GetKey (KeyCode.Menu) || Input.GetKey (KeyCode.Escape) || Input.GetKey (KeyCode.Home)) {
				isBackBtnPressed = true;

				popupBG [5].SetActive (true);
			}
		}
	}

	/// <summary>
	/// true quits the application; false closes the exit popup. Both clear isBackBtnPressed so the
	/// back key works again.
	/// </summary>
	public void gameExit(bool isFlag){

		if (isFlag) {
			Application.Quit (); 
		}else if (!isFlag) {
			popupBG [5].SetActive (false);
		}
		isBackBtnPressed = false;
	}

	# region Home Scene Function

	/// <summary>
	/// Locks every level and hides its stars, then unlocks the first getLevelUnlocked() levels,
	/// capped at 9. For example, 3 unlocks indices 0 to 2. unlockLevel entries outside the loop
	/// keep their scene state.
	/// </summary>
	private void setLockUnlockButtons(){
		foreach (GameObject element in lockLevel) {
			element.SetActive (true);
		}

		foreach (GameObject element in starLevel) {
			element.SetActive (false);
		}

		for (int i = 0; i < GameManager.getLevelUnlocked () && i < 9; i++) {
			lockLevel [i].SetActive (false);
			unlockLevel [i].SetActive (true);
			starLevel [i].SetActive (true);
		}

		detailsOfLevels ();
	}

	#endregion

	#region Gameplay Scene Function

	/// <summary>
	/// Names must match these strings exactly; an unknown name does nothing.
	/// </summary>
	public void buttonClicked(string name){
		switch(name){
			// --------------- HOME SCENE FUNCTION -------------
		case "homeBtn":
			// Time.timeScale is global and pause sets it to 0, so it must be restored before
			// changing scene.
			Time.timeScale = 1;
			Application.LoadLevel ("HomeScene");
			if (!AdManager.IsShowingBannerAd ()) {
				AdManager.ShowBannerAd (BannerAdPosition.Bottom, BannerAdSize.SmartBanner);
			}
			break;

			// ---------------- GAMEPLAY SCENE FUNCTION ------------
		case "hornBtn":
			
			if (GameManager.isSoundOnOff () && hornSound) {
				hornSound.Play ();
			}
			break;

		case "playBtn":
			// Schedules the level load in 2 s while the loading frames animate on popup 6.
			loadingSceneLoaded ();
			StartCoroutine ("waitForLoadingScene");

			popupBG [6].SetActive (true);
			break;

		case "retryBtn":
			loadingSceneLoaded ();
			break;

		case "pauseBtn":
			// A time scale of 0 freezes WaitForSeconds and Invoke, and isGameOver stops the
			// GamePlayManager loops that check it.
			Time.timeScale = 0;
			GameManager.isGameOver = true;

			popupBG [4].SetActive (true);
			break;

		case "resumeBtn":
			Time.timeScale = 1;
			GameManager.isGameOver = false;

			popupBG [4].SetActive (false);
			break; 

		case "lightBtn":
			if (isLightOn) {
				lightImg.sprite = lightOnOff [1];
				fogLight.enabled = true;
				isLightOn = false;
			}else if (!isLightOn) {
				lightImg.sprite = lightOnOff [0];
				fogLight.enabled = false;
				isLightOn = true;
			}
			break;

		case "RBtn":
			// Right turns count only in order: the second counts only after isFirstRightTurn is
			// set, and so on. With isSecondRight armed but no first turn taken, a press does
			// nothing. Each press completes at most one turn.
			if (isFirstRight) {
				GameManager.isFirstRightTurn = true;
				isFirstRight = false;

			} else if (isSecondRight && GameManager.isFirstRightTurn) {
				GameManager.isSecondRightTurn = true;
				isSecondRight = false;
			
			} else if (isThirdRight && GameManager.isSecondRightTurn) {
				GameManager.isThirdRightTurn = true;
				isThirdRight = false;

			} else if (isFourthRight && GameManager.isThirdRightTurn) {
				GameManager.isFourthRightTurn = true;
				isFourthRight = false;
			}
			break;

		case "LBtn":
			if (isFirstLeft) {

				GameManager.isFirstLeftTurn = true;
				isFirstLeft = false;

			} else if (GameManager.isFirstLeftTurn && isSecondLeft) {
				GameManager.isSecondLeftTurn = true;
				isSecondLeft = false;
			}
			break;

		case "cameraBtn":

			// Disables every train camera, then enables the next one, wrapping around. With 3
			// cameras, counter 2 becomes 3 and then 0.
			foreach (Camera element in variousTrainCamera) {			
				element.enabled = false;
			}

			cameraCounter++;
			if (cameraCounter >= variousTrainCamera.Length) {
				cameraCounter = 0;
			}
			variousTrainCamera [cameraCounter].enabled = true;
			break;

		case "BreakClicked":
			if (GameManager.isSoundOnOff () && breakSound) {
				breakSound.Play ();
			}

			// Runs while the button is held; BreakRelease stops it by the same name.
			StartCoroutine ("waitForEmergencyBreak");
			break;

		case "BreakRelease":
			StopCoroutine ("waitForEmergencyBreak");			
			break;

		case "exitBtn":
			isBackBtnPressed = true;

			popupBG [5].SetActive (true);
			break;

		case "nextBtn":
			// levelNo is advanced before nextLeveldetails so the route data and the scene name
			// refer to the new level.
			GameManager.isGameOver = false;
			GameManager.levelNo++;
			GameManager.isTrainStop = false;

			nextLeveldetails ();

			StartCoroutine ("waitForLoadingScene");
			StartCoroutine ("waitForLevelLoading");

			if (popupBG [6] != null) {
				popupBG [6].SetActive (true);
			}
			break;

		case "rateUsBtn":
			// Opens the store page built from the app's own identifier.
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier); 
			break;

		case "shareBtn":
			MobileNativeShare.ShareURL("https://play.google.com/store/apps/details?id="+Application.identifier, "");
			break;
		}
	}


	/// <summary>
	/// Each second while held, cuts speed by 20 if it is above 20, otherwise by 10 if above 10, and
	/// moves the slider down 1. It stops at 10 or less. For example, 55 goes to 35, then 15, then
	/// 5.
	/// </summary>
	IEnumerator waitForEmergencyBreak(){
		if (GameManager.speed > 20) {
			GameManager.speed -= 20;
			GamePlayManager.instance.speedUpSlider.value -= 1;
			yield return new WaitForSeconds (1);

			StartCoroutine ("waitForEmergencyBreak");
		} else if (GameManager.speed > 10) { 
			GameManager.speed -= 10;
			GamePlayManager.instance.speedUpSlider.value -= 1;
			yield return new WaitForSeconds (1);

			StartCoroutine ("waitForEmergencyBreak");
		}
	}

	/// <summary>
	/// Resets time scale, speed and the game-over and stop flags, so the next level starts clean,
	/// then switches to the loading track and schedules the level load.
	/// </summary>
	private void loadingSceneLoaded(){
		if (MusicPlayer.instance) {
			MusicPlayer.instance.loadingSceneMusic ();
		}
	
		Time.timeScale = 1;
		GameManager.speed = 0;
		GameManager.isGameOver = false;
		GameManager.isTrainStop = false;			

		StartCoroutine ("waitForLevelLoading");
	}

	/// <summary>
	/// Cycles loadingImg one frame every 0.25 s, wrapping at the array end, until the scene change
	/// destroys this object.
	/// </summary>
	IEnumerator waitForLoadingScene(){
		yield return new WaitForSeconds (0.25f);
		loadingImg.sprite = loadingSprite [loadIndex];
		loadIndex++;
		if (loadIndex >= loadingSprite.Length) {
			loadIndex = 0;
		}
		StartCoroutine ("waitForLoadingScene");
	}

	/// <summary>
	/// Hides the banner, then after 2 s loads the scene named "level"+levelNo, so levelNo 0 loads
	/// "level0".
	/// </summary>
	IEnumerator waitForLevelLoading(){
		if (AdManager.IsShowingBannerAd ()) {
			AdManager.HideBannerAd ();
		}

		yield return new WaitForSeconds (2);
		Application.LoadLevel ("level" + GameManager.levelNo);
	}

	#endregion

	#region level details
	public void levelSelect(int no){
		GameManager.levelNo = no;
		detailsOfLevels ();
	}

	/// <summary>
	/// The title is levelNo + 1, so 4 shows "JOURNEY-5". Values outside 0 to 9 leave the title
	/// unchanged.
	/// </summary>
	private void detailsOfLevels(){
		if (GameManager.levelNo == 0) {
			detailsTxt [0].text = "JOURNEY-1";
		}else if (GameManager.levelNo == 1) {
			detailsTxt [0].text = "JOURNEY-2";
		}else if (GameManager.levelNo == 2) {
			detailsTxt [0].text = "JOURNEY-3";
		}else if (GameManager.levelNo == 3) {
			detailsTxt [0].text = "JOURNEY-4";
		}else if (GameManager.levelNo == 4) {
			detailsTxt [0].text = "JOURNEY-5";
		}else if (GameManager.levelNo == 5) {
			detailsTxt [0].text = "JOURNEY-6";
		}else if (GameManager.levelNo == 6) {
			detailsTxt [0].text = "JOURNEY-7";
		}else if (GameManager.levelNo == 7) {
			detailsTxt [0].text = "JOURNEY-8";
		}else if (GameManager.levelNo == 8) {
			detailsTxt [0].text = "JOURNEY-9";
		}else if (GameManager.levelNo == 9) {
			detailsTxt [0].text = "JOURNEY-10";
		}
		nextLeveldetails ();
	}

	public void startLevelPopup(){
		// Selects the level number that getLevelUnlocked returns.
		levelSelect (GameManager.getLevelUnlocked ());
	}

	/// <summary>
	/// Sets the route names, displayed time and station count for levelNo 0 to 9. Any other value
	/// keeps the previous level's data.
	/// </summary>
	private void nextLeveldetails(){
		if (GameManager.levelNo == 0) {
			GameManager.fromStationName = "Baroda";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "03:00";
			GameManager.totalStation = 2;

		} else if (GameManager.levelNo == 1) {
			GameManager.fromStationName = "Ahmedabad";
			GameManager.toStationName = "Baroda";
			GameManager.totalTimeDisplay = "05:00";
			GameManager.totalStation = 3;

		} else if (GameManager.levelNo == 2) {
			GameManager.fromStationName = "Bharuch";
			GameManager.toStationName = "Sabarmati";
			GameManager.totalTimeDisplay = "05:00";
			GameManager.totalStation = 3;

		} else if (GameManager.levelNo == 3) {
			GameManager.fromStationName = "Baroda";
			GameManager.toStationName = "Bilimora";
			GameManager.totalTimeDisplay = "05:00";
			GameManager.totalStation = 3;

		} else if (GameManager.levelNo == 4) {
			GameManager.fromStationName = "Surat";
			GameManager.toStationName = "Boisar";
			GameManager.totalTimeDisplay = "05:00";
			GameManager.totalStation = 3;

		} else if (GameManager.levelNo == 5) {
			GameManager.fromStationName = "Vapi";
			GameManager.toStationName = "Mumbai";
			GameManager.totalTimeDisplay = "05:00";
			GameManager.totalStation = 4;

		} else if (GameManager.levelNo == 6) {
			GameManager.fromStationName = "Mumbai";
			GameManager.toStationName = "Vapi";
			GameManager.totalTimeDisplay = "05:00";
			GameManager.totalStation = 4;

		} else if (GameManager.levelNo == 7) {
			GameManager.fromStationName = "Sabarmati";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "06:00";
			GameManager.totalStation = 4;

		} else if (GameManager.levelNo == 8) {
			GameManager.fromStationName = "Virar";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "06:00";
			GameManager.totalStation = 4;

		} else if (GameManager.levelNo == 9) {
			GameManager.fromStationName = "Thane";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "08:00";
			GameManager.totalStation = 5;
		}
	}
	# endregion

	#region some Game Functions
	public void gameOver(){
		// Only the first turn flags are cleared here; GamePlayManager.Start clears the rest at the
		// next level.
		GameManager.isFirstRightTurn = false;
		GameManager.isFirstLeftTurn = false;
		GameManager.isGameOver = true;

		popupBG [2].SetActive (true);
		StartCoroutine ("ShowAds");
	}

	public void levelCompleted(){
		// Unlocks the next level only when the finished level is the latest one unlocked, up to a
		// cap of 9, the last level.
		if (GameManager.levelNo >= GameManager.getLevelUnlocked () && GameManager.getLevelUnlocked () < 9) {
			GameManager.setLevelUnlocked (GameManager.getLevelUnlocked () + 1);
		}

		// Must run before the star sprite is read, because it sets starEarn.
		scoreCalculation ();

		levelStarImg.sprite = levelCompleteStar [GamePlayManager.instance.starEarn];
		GameManager.isGameOver = true;

		popupBG [3].SetActive (true);
		StartCoroutine ("ShowAds");
	}

	/// <summary>
	/// Accuracy 90 earns 3 stars, 70 earns 2 and 50 earns 1. The saved count for the level is only
	/// ever raised, never lowered.
	/// </summary>
	private void scoreCalculation(){
		if (GameManager.accuracy >= 80) {
			GamePlayManager.instance.starEarn = 3;
		}else if (GameManager.accuracy >= 60) {
			GamePlayManager.instance.starEarn = 2;
		}else if (GameManager.accuracy < 60) {
			GamePlayManager.instance.starEarn = 1;
		}

		if (GameManager.getStarCalculate (GameManager.levelNo) < GamePlayManager.instance.starEarn) {
			GameManager.setStarCalculate (GameManager.levelNo, GamePlayManager.instance.starEarn);
		}
	}
	#endregion

	#region Sound and Music OnOff

	/// <summary>
	/// In level scenes the click plays at otherSoundEffect, which needs GamePlayManager.instance to
	/// exist.
	/// </summary>
	public void buttonSoundOnOff(){
		if (GameManager.isSoundOnOff () && buttonClip) {
			if (Application.loadedLevelName.Equals ("HomeScene")) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position); 
			} else {
				AudioSource.PlayClipAtPoint (buttonClip, GamePlayManager.instance.otherSoundEffect.transform.position); 
			}
		}	
	}

	private void onOffMusicSound(){
		// Runs only in scenes where both buttons are assigned.
		if (soundButton && musicButton) {
			if (GameManager.isSoundOnOff ()) {
				soundButton.GetComponent<Image> ().sprite = changeSoundButtons [0];
				soundButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [0];
			} else if (!GameManager.isSoundOnOff ()) {
				soundButton.GetComponent<Image> ().sprite = changeSoundButtons [1];
				soundButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [1];
			}

			if (GameManager.isMusicOnOff ()) {
				musicButton.GetComponent<Image> ().sprite = changeSoundButtons [2];
				musicButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [2];
			} else if (!GameManager.isMusicOnOff ()) {
				musicButton.GetComponent<Image> ().sprite = changeSoundButtons [3];
				musicButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [3];
			}

			if (MusicPlayer.instance) {
				MusicPlayer.instance.musicPlayerOnOff ();
			}
		}
	}

	public void soundOnOff(){
		if (GameManager.isSoundOnOff ()) {
			// Writing 1 is paired with the "off" sprite and 0 with the "on" sprite, so the stored
			// value flips the current state.
			GameManager.setSoundOnOff (1);
			soundButton.GetComponent<Image> ().sprite = changeSoundButtons [1];
			soundButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [1];
		} else if (!GameManager.isSoundOnOff ()) {
			GameManager.setSoundOnOff (0);
			soundButton.GetComponent<Image> ().sprite = changeSoundButtons [0];
			soundButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [0];
		}

		// Plays the click only if sound is on after the toggle.
		buttonSoundOnOff ();
	}

	public void musicOnOff(){
		if (GameManager.isMusicOnOff ()) {
			// Same flip as soundOnOff, then MusicPlayer re-reads the setting.
			GameManager.setMusicOnOff (1);
			musicButton.GetComponent<Image> ().sprite = changeSoundButtons [3];
			musicButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [3];
		} else if (!GameManager.isMusicOnOff ()) {
			GameManager.setMusicOnOff (0);
			musicButton.GetComponent<Image> ().sprite = changeSoundButtons [2];
			musicButton.transform.GetChild (0).GetComponent<Image> ().sprite = changeSoundButtons [2];
		}

		if (MusicPlayer.instance) {
			MusicPlayer.instance.musicPlayerOnOff ();
		}
	}
	#endregion

	// ---------------------------------------- Show Intersertial Ad -----------------
	IEnumerator ShowAds()
	{
		// The 1 s delay lets the popup appear first. The interstitial from AdManager is preferred,
		// and FBAd._instace is used only when that one is not ready.
		yield return new WaitForSeconds (1);

		if (AdManager.IsInterstitialAdReady ()) {
			AdManager.ShowInterstitialAd ();
		}else if (FBAd._instace != null) {
			FBAd._instace.showInterstitial ();
		}

	}
}
