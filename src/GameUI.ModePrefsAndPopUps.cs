/*
 * Switches the pet screen between the main view and five activity modes, and drives the short task
 * reminders shown on the main view. Each mode method is a toggle keyed on the persisted
 * PlayerPrefs value "Main". When it is 1, the method enters the mode: it writes the mode's key as
 * 1 and "Main" as 0, then brings up the recording controls. Otherwise it writes both back, tears
 * down the mode's objects, replays the main-view button animations and hides recording. Every
 * leaving branch schedules PopUpBoolWait, which re-arms ButtonPopUp.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class GameUI : MonoBehaviour {
    /// <summary>
    /// Last value passed to LockBtnControl, including values outside 1–9 that open no dialog. It
    /// starts at 1 and, being static, is shared by every GameUI instance.
    /// </summary>
    public static int LockCheck = 1;

	/// <summary>
	/// Breakfast toggle. PlayerPrefs.GetInt returns 0 for a missing key, so if "Main" was never
	/// written the first call takes the leaving branch and sets "Main" to 1. Calls then alternate
	/// between entering and leaving, and the stored keys persist across sessions.
	/// </summary>
	void BreakfastPref(){
		if (PlayerPrefs.GetInt ("Main") == 1) {
			PlayerPrefs.SetInt ("Breakfast", 1);
			PlayerPrefs.SetInt ("Main", 0);
			// The coin animation is switched off in every mode except play, where PlayPref turns
			// it on.
			Coin.GetComponent<Animator> ().SetBool ("Coin", false);
			RecordingController.SetActive (true);
			RecordingPanel.SetActive (true);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", true);
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", true);
		} else {
			PlayerPrefs.SetInt ("Breakfast", 0);
			PlayerPrefs.SetInt ("Main", 1);
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", false);
			// Leaving breakfast hides BottomBar child 1, while smash and groom hide children 4 and
			// 5, so reordering BottomBar's children changes which control each mode hides.
			BottomBar.transform.GetChild (1).gameObject.SetActive (false);
			// GameObject.Find only returns active objects, so TopBanner, Train, BathB,
			// NightButton, MainMenu and Back must all be active here or the chained GetComponent
			// call throws.
			GameObject.Find ("TopBanner").GetComponent<Animator> ().SetBool ("Bar", false);
			GameObject.Find ("Train").GetComponent<Animator> ().SetBool ("Train", true);
			GameObject.Find ("BathB").GetComponent<Animator> ().SetBool ("Bath", true);
			GameObject.Find ("NightButton").GetComponent<Animator> ().SetBool ("Night", true);
			GameObject.Find ("MainMenu").GetComponent<Animator> ().SetBool ("Main", true);
			GameObject.Find ("Back").GetComponent<Animator> ().SetBool ("Back", false);

			RecordingController.SetActive (false);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", false);
			RecordingPanel.SetActive (false);
			// Until PopUpBoolWait runs 5 s later, DialoguesPopUpBool stays true and ButtonPopUp
			// shows no reminder.
			Invoke ("PopUpBoolWait", 5f);

		}
	}
	/// <summary>
	/// Same toggle as BreakfastPref on the "smash" key; leaving also destroys InstantiatedCharacter
	/// and hides BathingPanel.
	/// </summary>
	void SmashPref(){
		if (PlayerPrefs.GetInt ("Main") == 1) {
			PlayerPrefs.SetInt ("smash", 1);
			PlayerPrefs.SetInt ("Main", 0);
			Coin.GetComponent<Animator> ().SetBool ("Coin", false);
			RecordingController.SetActive (true);
			RecordingPanel.SetActive (true);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", true);
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", true);
		}
		else{
			PlayerPrefs.SetInt ("smash", 0);
			PlayerPrefs.SetInt ("Main", 1);
			Destroy (InstantiatedCharacter);
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", false);
			BottomBar.transform.GetChild (4).gameObject.SetActive (false);
			GameObject.Find ("TopBanner").GetComponent<Animator> ().SetBool ("Bar", false);
			GameObject.Find ("Train").GetComponent<Animator> ().SetBool ("Train", true);
			GameObject.Find ("BathB").GetComponent<Animator> ().SetBool ("Bath", true);
			GameObject.Find ("NightButton").GetComponent<Animator> ().SetBool ("Night", true);
			GameObject.Find ("MainMenu").GetComponent<Animator> ().SetBool ("Main", true);
			GameObject.Find ("Back").GetComponent<Animator> ().SetBool ("Back", false);
			RecordingController.SetActive (false);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", false);
			RecordingPanel.SetActive (false);
			BathingPanel.SetActive (false);
			Invoke ("PopUpBoolWait", 5f);
		}
	}
	/// <summary>
	/// Same toggle on the "groom" key; leaving destroys InstantiatedGroomCat instead of
	/// InstantiatedCharacter.
	/// </summary>
	void GroomPref(){
		if (PlayerPrefs.GetInt ("Main") == 1) {
			PlayerPrefs.SetInt ("groom", 1);
			PlayerPrefs.SetInt ("Main", 0);
			Coin.GetComponent<Animator> ().SetBool ("Coin", false);
			RecordingController.SetActive (true);
			RecordingPanel.SetActive (true);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", true);
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", true);
		}
		else{
			PlayerPrefs.SetInt ("groom", 0);
			PlayerPrefs.SetInt ("Main", 1);
			Destroy (InstantiatedGroomCat);
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", false);
			BottomBar.transform.GetChild (5).gameObject.SetActive (false);
			GameObject.Find ("TopBanner").GetComponent<Animator> ().SetBool ("Bar", false);
			GameObject.Find ("Train").GetComponent<Animator> ().SetBool ("Train", true);
			GameObject.Find ("BathB").GetComponent<Animator> ().SetBool ("Bath", true);
			GameObject.Find ("NightButton").GetComponent<Animator> ().SetBool ("Night", true);
			GameObject.Find ("MainMenu").GetComponent<Animator> ().SetBool ("Main", true);
			GameObject.Find ("Back").GetComponent<Animator> ().SetBool ("Back", false);
			RecordingController.SetActive (false);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", false);
			RecordingPanel.SetActive (false);
			Invoke ("PopUpBoolWait", 5f);
		}
	}
	/// <summary>
	/// Play toggle. Entering shows the ball colour bar and hides the bottom bar by disabling its
	/// Image as well as animating it out. Leaving re-enables that Image and hides the colour bar
	/// again.
	/// </summary>
	void PlayPref(){
		if (PlayerPrefs.GetInt ("Main") == 1) {
			PlayerPrefs.SetInt ("play", 1);
			PlayerPrefs.SetInt ("Main", 0);
			Coin.GetComponent<Animator> ().SetBool ("Coin", true);
			RecordingController.SetActive (true);
			RecordingPanel.SetActive (true);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", true);
			BallColorBar.GetComponent<Animator> ().SetBool ("Colorbar", true);
			BottomBar.GetComponent<Image> ().enabled = false;
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", false);
		} else {
			PlayerPrefs.SetInt ("play", 0);
			PlayerPrefs.SetInt ("Main", 1);
			// The ball and hand are only deactivated, whereas the character is destroyed.
			Instantiatedball.SetActive (false);
			Hand.SetActive (false);
			Destroy(InstantiatedCharacter);
			BallBounceSound.SetActive (false);
			GameObject.Find ("TopBanner").GetComponent<Animator> ().SetBool ("Bar", false);
			GameObject.Find ("Train").GetComponent<Animator> ().SetBool ("Train", true);
			GameObject.Find ("BathB").GetComponent<Animator> ().SetBool ("Bath", true);
			GameObject.Find ("NightButton").GetComponent<Animator> ().SetBool ("Night", true);
			GameObject.Find ("MainMenu").GetComponent<Animator> ().SetBool ("Main", true);
			GameObject.Find ("Back").GetComponent<Animator> ().SetBool ("Back", false);
			BottomBar.GetComponent<Image> ().enabled = true;

			BottomBar.GetComponent<Animator> ().SetBool ("BBar", false);
			BallColorBar.GetComponent<Animator> ().SetBool ("Colorbar", false);
			RecordingController.SetActive (false);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", false);
			RecordingPanel.SetActive (false);
			Invoke ("PopUpBoolWait", 5f);
		}
	}
	/// <summary>
	/// Training toggle that swaps cameras. Entering deactivates MainCam and activates
	/// TrainingAreaCam plus the training and hurdle objects, and leaving reverses this. Unlike the
	/// other modes, entering does not animate BottomBar.
	/// </summary>
	void TrainPref(){
		if (PlayerPrefs.GetInt ("Main") == 1) {
			
			PlayerPrefs.SetInt ("Train", 1);
			PlayerPrefs.SetInt ("Main", 0);
			MainCam.SetActive (false);
			TrainingAreaCam.gameObject.SetActive (true);
			TrainingOBJ.SetActive (true);
			TrainingHurdleOBJ.SetActive (true);
			Coin.GetComponent<Animator> ().SetBool ("Coin", false);
			RecordingController.SetActive (true); 
			RecordingPanel.SetActive (true);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", true);
		} else {
			PlayerPrefs.SetInt ("Train", 0);
			PlayerPrefs.SetInt ("Main", 1);
			TrainingAreaCam.gameObject.SetActive (false);
			MainCam.SetActive (true);
			// DogTrain is looked up by name, so it must still be active when training is left;
			// CountingDialogueClose reaches this branch through its delayed TrainPref call.
			GameObject.Find ("DogTrain").SetActive (false);
			TrainingOBJ.SetActive (false);
			TrainingHurdleOBJ.SetActive (false);
			BottomBar.GetComponent<Animator> ().SetBool ("BBar", false);
			GameObject.Find ("TopBanner").GetComponent<Animator> ().SetBool ("Bar", false);
			GameObject.Find ("Train").GetComponent<Animator> ().SetBool ("Train", true);
			GameObject.Find ("BathB").GetComponent<Animator> ().SetBool ("Bath", true);
			GameObject.Find ("NightButton").GetComponent<Animator> ().SetBool ("Night", true);
			GameObject.Find ("MainMenu").GetComponent<Animator> ().SetBool ("Main", true);
			GameObject.Find ("Back").GetComponent<Animator> ().SetBool ("Back", false);
			RecordingController.SetActive (false);
			RecordingPanel.GetComponent<Animator> ().SetBool ("record", false);
			RecordingPanel.SetActive (false);
			Invoke ("PopUpBoolWait", 5f);
		}
	}
	/// <summary>
	/// Maps a colour button index to BallColorMaterial[colorbtn]. Only 0–5 are handled, so index 5
	/// needs at least six entries, and any other value leaves the ball's material unchanged.
	/// Example: Ballcolors(3) assigns BallColorMaterial[3].
	/// </summary>
	public void Ballcolors(int colorbtn){
		switch (colorbtn) {
		case 0:
			Instantiatedball.GetComponent<Renderer> ().material = BallColorMaterial [0];
			break;
		case 1:
			Instantiatedball.GetComponent<Renderer> ().material = BallColorMaterial [1];
			break;
		case 2:
			Instantiatedball.GetComponent<Renderer> ().material = BallColorMaterial [2];
			break;
		case 3:
			Instantiatedball.GetComponent<Renderer> ().material = BallColorMaterial [3];
			break;
		case 4:
			Instantiatedball.GetComponent<Renderer> ().material = BallColorMaterial [4];
			break;
		case 5:
			Instantiatedball.GetComponent<Renderer> ().material = BallColorMaterial [5];
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// At exactly 10 hurdles this ends training with a timed chain. "Load" is cleared now,
	/// EnergyAndTaskCheck runs at 1.5 s, and TrainPref runs at 1.75 s, taking its leaving branch
	/// because "Main" is 0 during training. LoadFalse and waitDestroy run at 2 s. Any other count
	/// only plays the TotalScoreBG close animation and does not leave training.
	/// </summary>
	public void CountingDialogueClose(){
		ButtonSound.GetComponent<AudioSource> ().Play ();
		if (DogTrainingControl.CountingHurdles == 10) {
			LoadingView.GetComponent<Animator> ().SetBool ("Load", false);
			Invoke ("TrainPref", 1.75f);
			Invoke ("LoadFalse", 2f);
			Invoke ("waitDestroy", 2f);
			Invoke ("EnergyAndTaskCheck",1.5f);
		
		} else {
			GameObject.Find ("TotalScoreBG").GetComponent<Animator> ().SetBool ("Counting", false);
		}
	}
	/// <summary>
	/// Uses whatever index DirtObjnum holds when this runs; the array slot itself is not cleared.
	/// </summary>
	void DestroyDirt(){
		Destroy (DirtParticlesTemp[DirtObjnum]);
	}
	/// <summary>
	/// Closes the NewDayAndLock dialog, which LockBtnControl also uses, so this dismisses the
	/// unlock prompt as well. The 1 s wait lets the "Morning" close animation play before
	/// NewDayUIDisable deactivates the dialog and its panel.
	/// </summary>
	public void CloseNewDay(){
		ButtonSound.GetComponent<AudioSource> ().Play ();
		NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", false);
		Invoke ("NewDayUIDisable", 1f);

	}
	void NewDayUIDisable(){
		NewDayAndLock.SetActive (false);
		NewDayAndLockPanel.SetActive (false);
	}
	/// <summary>
	/// Unlike CloseNewDay, this deactivates the reward dialog in the same call that clears
	/// "Collected", leaving no time for a closing animation.
	/// </summary>
	public void VideoRewardClose(){
		ButtonSound.GetComponent<AudioSource> ().Play ();
		RewardCollectDialogue.GetComponent<Animator> ().SetBool ("Collected", false);
		RewardCollectDialogue.SetActive (false);
		RewardCollectPanel.SetActive (false);
	}
	/// <summary>
	/// Opens the unlock prompt, storing i in LockCheck first. Cases 1–9 show the same dialog with
	/// rewarded-video and unlock buttons and differ only in the gold text: 1→500, 2→1000, 3→1500,
	/// 4→1800, 5→2200, 6→2500, 7→2800, 8→3000, 9→3500. Any other i still updates LockCheck and
	/// plays the click but opens nothing.
	/// </summary>
	public void LockBtnControl(int i){
		LockCheck = i;
		ButtonSound.GetComponent<AudioSource> ().Play ();
		switch (i) {
		case 1:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 500 Gold ";

			break;
		case 2:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 1000 Gold ";

			break;
		case 3:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 1500 Gold ";

			break;
		case 4:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 1800 Gold ";


			break;
		case 5:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 2200 Gold ";


			break;
		case 6:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 2500 Gold ";


			break;
		case 7:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 2800 Gold ";


			break;
		case 8:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 3000 Gold ";


			break;
		case 9:
			NewDayAndLockPanel.SetActive (true);
			NewDayAndLock.SetActive (true);
			RewardedVideoBtn.SetActive (true);
			UnlockButton.SetActive (true);
			NewDayAndLock.GetComponent<Animator> ().SetBool ("Morning", true);
			NewDayAndLock.transform.GetChild (0).GetComponent<Text> ().text = "You Can unlock this area with 3500 Gold ";
			break;
		default:
			break;
			
	
		}

		
	}
	/// <summary>
	/// Only clears the "RotateOnScrub" flag; the dialog object stays active.
	/// </summary>
	public void ScrubRotateClose(){
		ScrubRotateDialogue.GetComponent<Animator> ().SetBool ("RotateOnScrub", false);
	}
    /// <summary>
    /// Makes one reminder attempt while the camera moves. DialoguesPopUpBool is set before any
    /// other check, so the attempt is used up even when the water or food condition fails or the
    /// chosen task is already done. Random.Range on ints excludes its upper bound, so with three
    /// reminders DialogueNum is 0, 1 or 2, and any value above 1 shows nothing.
    /// </summary>
    void ButtonPopUp() {
        if (CamFunctionality.CamMove && !DialoguesPopUpBool)
        {
            DialoguesPopUpBool = true;
            // Keys are suffixed with the stored "DogArea" number; for example, area 2 reads
            // "Waater2" and "Food2", and both must be exactly 1.
            if (PlayerPrefs.GetInt("Waater" + PlayerPrefs.GetInt("DogArea")) == 1 && PlayerPrefs.GetInt("Food" + PlayerPrefs.GetInt("DogArea")) == 1)
            {
                DialogueNum = Random.Range(0, DialougesTask.Length);
                switch (DialogueNum)
                {
                    case (0):
                        // A "TrainTask<area>" value of exactly 1 marks the task as done, so the pop-up
                        // is suppressed.
                        if (PlayerPrefs.GetFloat("TrainTask" + PlayerPrefs.GetInt("DogArea")) != 1f && DialogueNum == 0)
                        {
                            DialougesTask[DialogueNum].SetActive(true);
                            // The train reminder animates the "Train" button's Animator, whereas
                            // the bath reminder animates the dialog's own Animator, which is why
                            // DialoguePopUpAnimFalse clears them differently.
                            GameObject.Find("Train").GetComponent<Animator>().SetBool("PopsT", true);
                            Invoke("DialoguePopUpAnimFalse", 3f);
                        }
                        else {
                            DialougesTask[DialogueNum].SetActive(false);
                        }
                        break;
                    case (1):
                        if (PlayerPrefs.GetFloat("BathTask" + PlayerPrefs.GetInt("DogArea")) != 1f && DialogueNum == 1)
                        {
                            DialougesTask[DialogueNum].SetActive(true);
                            DialougesTask[DialogueNum].GetComponent<Animator>().SetBool("PopsB", true);
                            Invoke("DialoguePopUpAnimFalse", 3f);
                        }
                        else
                        {
                            DialougesTask[DialogueNum].SetActive(false);
                        }
                        break;
                }
            }  
        }
        else
        {
            // Whenever the gate fails, including while a reminder is still pending, indices 0 and
            // 1 are deactivated, so DialougesTask needs at least two entries.
            DialougesTask[0].SetActive(false);
            DialougesTask[1].SetActive(false);
        }
    }
    void PopUpBoolWait() {
        DialoguesPopUpBool = false;
    }
    /// <summary>
    /// The train check clears the flag on the "Train" button that set it; the bath check uses
    /// DialogueNum, so DialogueNum must still match the dialog that was shown 3 s earlier.
    /// </summary>
    void DialoguePopUpAnimFalse() {
        if (DialougesTask[0].activeInHierarchy)
        {
            GameObject.Find("Train").GetComponent<Animator>().SetBool("PopsT", false);
            // The 1.5 s wait lets the exit animation play before DialoguePopUpFalse hides the
            // dialog.
            Invoke("DialoguePopUpFalse", 1.5f);
        }
            
        if (DialougesTask[1].activeInHierarchy)
        {
            DialougesTask[DialogueNum].GetComponent<Animator>().SetBool("PopsB", false);
            Invoke("DialoguePopUpFalse", 1.5f);
        }

    }
    /// <summary>
    /// Runs about 4.5 s after the reminder appeared (3 s plus 1.5 s).
    /// </summary>
    void DialoguePopUpFalse() {
        DialougesTask[DialogueNum].SetActive(false);
    }

}
