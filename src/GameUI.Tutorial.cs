/*
 * Runs a guided tutorial whose current step is an integer saved in PlayerPrefs under
 * "TutorialPref", plus helpers for dog task progress, gold and a few UI toggles. ActiveDialouge
 * reads the saved step, shows the matching guide text through the Guide animator and writes the
 * next step number, so each call moves the tutorial on by one message. Steps 7 to 17 only act
 * while CamFunctionality.CamMove is true. Per-dog values are kept under keys built by appending
 * the "DogArea" integer, such as "EnergyBar2" when DogArea is 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class GameUI : MonoBehaviour
{
    #region Tutorial

    /// <summary>
    /// Incharge for all the Tutorial Sequence for the player.
    /// </summary>
    public void ActiveDialouge()
    {
        // Only the first matching branch runs. No branch handles steps 0, 1, 2, 6 or anything
        // above 17, so for those values a call only plays the guide sound.
        if (PlayerPrefs.GetInt("TutorialPref") == 3)
        {
            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
            // Child 0 of Guide must hold a Text component. If it does not, GetComponent yields
            // null and setting text throws.
            Guide.transform.GetChild(0).GetComponent<Text>().text = "You can view the whole are by swiping around the ground and can got to multiple Areas for visit";
            // Saving 4 makes the next call take the following branch. Because PlayerPrefs
            // persists, the tutorial resumes at this step in a later session.
            PlayerPrefs.SetInt("TutorialPref", 4);
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 4)
        {
            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
            // These highlight children are switched on here and switched off again in step 5, so
            // the two branches must stay paired.
            ExperienceSlider.transform.GetChild(3).gameObject.SetActive(true);
            // GameObject.Find only finds active objects, so an inactive or renamed "DaynNameObj"
            // makes this line throw.
            GameObject.Find("DaynNameObj").transform.GetChild(0).gameObject.SetActive(true);
            CoinsText.transform.GetChild(1).gameObject.SetActive(true);
            Guide.transform.GetChild(0).GetComponent<Text>().text = "At the top you can see Experience Level , Days you have worked and Total coins earned by you while completing the tasks of Dogs.";
            PlayerPrefs.SetInt("TutorialPref", 5);
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 5)
        {
            ExperienceSlider.transform.GetChild(3).gameObject.SetActive(false);
            GameObject.Find("DaynNameObj").transform.GetChild(0).gameObject.SetActive(false);
            CoinsText.transform.GetChild(1).gameObject.SetActive(false);
            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
            Guide.transform.GetChild(0).GetComponent<Text>().text = "Click On the Dog Area to see what you can do";
            PlayerPrefs.SetInt("TutorialPref", 6);
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 7)
        {
            // While CamMove is false the step is not changed, so the same branch is tried again on
            // the next call.
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Welcome To The Dog Enclosure";
                PlayerPrefs.SetInt("TutorialPref", 8);
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 8)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                // Energy, task and name highlights shown here are hidden again in step 9.
                EnergySlider.transform.GetChild(2).gameObject.SetActive(true);
                TaskSlider.transform.GetChild(2).gameObject.SetActive(true);
                GameObject.Find("DaynNameObj").transform.GetChild(0).gameObject.SetActive(true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "At the top you can See the Total Task  ,Name and Energy of Dog";
                PlayerPrefs.SetInt("TutorialPref", 9);
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 9)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                EnergySlider.transform.GetChild(2).gameObject.SetActive(false);
                TaskSlider.transform.GetChild(2).gameObject.SetActive(false);
                GameObject.Find("DaynNameObj").transform.GetChild(0).gameObject.SetActive(false);
                StatsButton.transform.GetChild(0).gameObject.SetActive(true);
                // This branch writes no new step, so repeated calls show the same prompt until
                // TutorialPref changes.
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Click on the info Button to show Details of this Dog";
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 10)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                // The step stays at 10 here as well, so this message repeats on each call.
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Here you can see tasks which are left to be done . Like this Hunger needs to be fulfilled";
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 11)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "You can explore multiple Tasks for the dog form that highlighted button";
                // Both button animator bools are set to true and are not reset by this method.
                GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", true);
                GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", true);
                PlayerPrefs.SetInt("TutorialPref", 12);
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 12)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Here you can take dog to Train , Bath and Find stuffs according to the given tasks to complete";
                PlayerPrefs.SetInt("TutorialPref", 13);
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 13)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Have Fun with lovely dogs ";
                // Step 30 matches no branch, so later calls only play the sound.
                PlayerPrefs.SetInt("TutorialPref", 30);
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 14)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Here You can see the Statistics of yours , how long have you been playing this game , Total coins colleted till current time period , Total Experience Gained , Current Level you are on  and How Many days have you played in this game.";
                PlayerPrefs.SetInt("TutorialPref", 15);

            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 15)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "By clicking this you will go to Upgrade menu";
                PlayerPrefs.SetInt("TutorialPref", 16);
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 16)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Here you can upgrade your dog enclosure and more stuff with available Gold";
                PlayerPrefs.SetInt("TutorialPref", 17);
            }
        }
        else if (PlayerPrefs.GetInt("TutorialPref") == 17)
        {
            if (CamFunctionality.CamMove == true)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Enjoy your time with in the Dog Day Care";
                PlayerPrefs.SetInt("TutorialPref", 18);
            }
        }
        // Plays on every call, even when no branch matched or CamMove blocked the step.
        GuideSound.GetComponent<AudioSource>().Play();
    }

    #endregion

    /// <summary>
    /// Is used for Checkup of all the task , whether it is completed or not.
    /// </summary>
    private void EnergyAndTaskCheck()
    {
        // The method does not clear Bath, BathSlideCompleted, Train or TaskCompleted. Each call
        // made while they stay set applies another deduction. Example: energy 1.0 and BathTask 0
        // become 0.75 and 0.25, and after four calls they are 0 and 1.0.
        if (PlayerPrefs.GetInt("Bath") == 1 && PlayerPrefs.GetInt("BathSlideCompleted") == 1)
        {
            // Image.fillAmount is clamped to the range 0 to 1, so energy stops at 0. The saved
            // BathTask value keeps rising, for example to 1.25 after a fifth call, while the
            // slider still shows full.
            EnergyFill.GetComponent<Image>().fillAmount -= 0.25f;
            // The clamped fill is saved back under the key for the current dog area. This keeps
            // the stored energy in step with the bar.
            PlayerPrefs.SetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"), EnergyFill.GetComponent<Image>().fillAmount);
            // GetFloat returns 0 for a missing key, so the first completion for an area stores
            // 0.25.
            PlayerPrefs.SetFloat("BathTask" + PlayerPrefs.GetInt("DogArea"), PlayerPrefs.GetFloat("BathTask" + PlayerPrefs.GetInt("DogArea")) + 0.25f);
            BathingSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("BathTask" + PlayerPrefs.GetInt("DogArea"));
        }
        if (PlayerPrefs.GetInt("Train") == 1 && DogTrainingControl.TaskCompleted == true)
        {
            // A training completion adds 100 Gold, and the coin label is refreshed from the saved
            // value. TotalGold is not changed here.
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 100);
            CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
            EnergyFill.GetComponent<Image>().fillAmount -= 0.25f;
            PlayerPrefs.SetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"), EnergyFill.GetComponent<Image>().fillAmount);
            PlayerPrefs.SetFloat("TrainTask" + PlayerPrefs.GetInt("DogArea"), PlayerPrefs.GetFloat("TrainTask" + PlayerPrefs.GetInt("DogArea")) + 0.25f);
            TrainSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("TrainTask" + PlayerPrefs.GetInt("DogArea"));
        }
    }

    /// <summary>
    /// Adds Up to the Gold by a certain amount
    /// </summary>
    private void GoldAdd()
    {
        // Gold and TotalGold both grow by 250. For example, Gold 100 and TotalGold 400 become 350
        // and 650.
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 250);
        PlayerPrefs.SetInt("TotalGold", 250 + PlayerPrefs.GetInt("TotalGold"));
    }

    /// <summary>
    /// describes about DOG
    /// </summary>
    private void DogDescribeTeller()
    {
        // Runs only at step 1 and moves the tutorial to step 2, so the dialogue appears once per
        // step.
        if (PlayerPrefs.GetInt("TutorialPref") == 1)
        {
            TutorialPanel.GetComponent<Animator>().SetBool("Dialouge", true);
            // The leading newlines push the sentence below the name line. Child 2 then shows the
            // dog's name on its own.
            TutorialPanel.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "\n\n\n" + PlayerPrefs.GetString("CharactersName" + PlayerPrefs.GetInt("DogArea")) + " is very much into playing. Feed him some diet in their Enclosure.";
            TutorialPanel.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            TutorialPanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetString("CharactersName" + PlayerPrefs.GetInt("DogArea"));
            PlayerPrefs.SetInt("TutorialPref", 2);
        }
    }

    /// <summary>
    /// UI is Role to play when user got into the scrubbing area
    /// </summary>
    private void UpperBarForScrub()
    {
        // Sets the same state on each call, so it can be called repeatedly. A Scrubbing value of 1
        // hides the back button and slides in the task bar with child 6 visible. Any other value
        // reverses all three.
        if (PlayerPrefs.GetInt("Scrubbing") == 1)
        {
            GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", false);
            TaskSlideBar.transform.GetChild(6).gameObject.SetActive(true);
            TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
        }
        else
        {
            GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
            TaskSlideBar.transform.GetChild(6).gameObject.SetActive(false);
            TaskSlideBar.GetComponent<Animator>().SetBool("Slider", false);
        }
    }

    /// <summary>
    /// Adjusting Loading View
    /// </summary>
    private void LoadFalse()
    {
        // Only the "Loading" state of layer 0 sets Load to false. "Loading1" and every other state
        // set it to true.
        if (LoadingView.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loading1"))
        {
            LoadingView.GetComponent<Animator>().SetBool("Load", true);
        }
        else if (LoadingView.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Loading"))
        {
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
        }
        else
        {
            LoadingView.GetComponent<Animator>().SetBool("Load", true);
        }
    }

    /// <summary>
    /// Reloads all the Scene
    /// funtion
    /// </summary>
    private void ReloadScene()
    {
        // The scene is loaded by name and must be in the build settings. Single-mode loading
        // replaces the current scene, and with it this component.
        SceneManager.LoadScene("GamePlay");
    }
}
