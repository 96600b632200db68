/*
 * Drives the task buttons of a pet-care screen and the shared Back button that leaves any task.
 * Entry methods set GuyMovement and CatMovement to waypoint 5 with MoveCheck true, and hide the
 * main-menu animators (Train, BathB, TopBanner, NightButton, MainMenu). Most also show
 * TaskSlideBar, spawn a character at a task anchor and schedule delayed callbacks by name with
 * Invoke. Between entry and exit, state lives in PlayerPrefs flags and fields of this class. Back
 * reads those flags to pay gold, reset per-task objects and restore the main UI. Invoke looks
 * methods up by their string name, so renaming a target method breaks its call without a compile
 * error.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class GameUI : MonoBehaviour
{
    /// <summary>
    /// Back runs a chain of separate if blocks, each keyed on a PlayerPrefs flag, so one call can
    /// run several of them. The two Main blocks exclude each other: the first needs Scrubbing 0 and
    /// the second needs 1, and Scrubbing only changes inside the second. Entertain and Track set
    /// Main to 1 after those checks, so that change only counts on the next call.
    /// </summary>
    public void Back()
    {
        // Uses Unity object truthiness, so a missing or destroyed AppodealDemo instance skips the
        // interstitial without error.
        if (AppodealDemo.instance)
        {
            AppodealDemo.instance.showInterstitial();
        }
        // Same waypoint the entry methods use, but with MoveCheck false; entry and Back flip only
        // this flag.
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = false;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = false;
        ButtonSound.GetComponent<AudioSource>().Play();
        Guide.GetComponent<Animator>().SetBool("Tutorial", false);
        if (PlayerPrefs.GetInt("Main") == 1 && PlayerPrefs.GetInt("Scrubbing") == 0)
        {
            // Task entry methods set CamMove true, so this branch closes the task-area doors and
            // panels only when a task view was opened.
            if (CamFunctionality.CamMove)
            {
                CamFunctionality.CamMove = false;
                UpgradesPanel.SetActive(false);
                OverallStats.SetActive(false);
                // The door objects are found by built names, so DogArea must be 0 to 9. For
                // example, DogArea 3 finds "DoorR3" and "DoorL3" and clears the bools "FR3" and
                // "FL3". GameObject.Find returns only active objects, so each named object must
                // exist and be active, or GetComponent is called on null.
                if (PlayerPrefs.GetInt("DogArea") <= 9 && PlayerPrefs.GetInt("DogArea") >= 0)
                {
                    // Only logs the AreaCheck value for the current area and does not affect the
                    // flow.
                    Debug.Log(PlayerPrefs.GetInt("AreaCheck" + PlayerPrefs.GetInt("DogArea")));
					GameObject.Find("DoorR" + PlayerPrefs.GetInt("DogArea")).GetComponent<Animator>().SetBool("FR" + PlayerPrefs.GetInt("DogArea"), false);
                    GameObject.Find("DoorL" + PlayerPrefs.GetInt("DogArea")).GetComponent<Animator>().SetBool("FL" + PlayerPrefs.GetInt("DogArea"), false);
                    BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                    // The closed-door sound is shown and both open sounds are hidden, so only the
                    // closing sound object stays active.
                    DoorClosedSound.SetActive(true);
                    DoorOpenSound1.SetActive(false);
                    DoorOpenSound2.SetActive(false);
                    GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
                    GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
                    // Task totals are recalculated only when the doors close from a camera move,
                    // not on every Back.
                    TotalTaskCalculate();
                    CamFunctionality.ReceptionBarCheck = false;
                }
            }
            // The level label is refreshed from the CurrentLvl pref whenever the main menu
            // returns.
            LevelText.text = PlayerPrefs.GetInt("CurrentLvl").ToString();
            GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", false);
            GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
            GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", true);
            GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", true);
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
            BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            // Tutorial step 18 moves to 25 here, and 25 is one of the values the tutorial check at
            // the end of Back accepts.
            if (PlayerPrefs.GetInt("TutorialPref") == 18)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", false);
                PlayerPrefs.SetInt("TutorialPref", 25);
            }
            // waitUpperBar runs one second later, after the banner and menu animators have started
            // their transitions.
            Invoke("waitUpperBar", 1);
        }
        if (PlayerPrefs.GetInt("Main") == 1 && PlayerPrefs.GetInt("Scrubbing") == 1)
        {
            // Scrubbing is cleared before Scrubbing() runs, so that call and any later Back see
            // the non-scrubbing state.
            PlayerPrefs.SetInt("Scrubbing", 0);
            Scrubbing();
            TouchScrubbing.SetActive(false);
            TaskSlideBar.SetActive(false);
            TouchScrubbing.GetComponent<AudioSource>().enabled = false;
            // Needs the hierarchy TaskSlideBar → child 1 → child 0 with an Image. A fill of 0
            // makes the next task start with an empty bar.
            TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 0f;
        }
        if (PlayerPrefs.GetInt("Bath") == 1)
        {
            // CheckBathCoin pays the 40 gold once and is then cleared, so a repeated Back does not
            // pay again. For example, 100 gold becomes 140 and the label shows "140".
            if (CheckBathCoin)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 40);
                CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
                CheckBathCoin = false;
                EnergyAndTaskCheck();
            }

            Coin.GetComponent<Animator>().SetBool("Coin", true);
            CamFunctionality.CamMove = false;
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            // BathPref fires at 1.7 s and LoadFalse at 2 s, so the pref callback always runs
            // before the loading view is released.
            Invoke("BathPref", 1.7f);
            Invoke("LoadFalse", 2);
            smooth = true;
            BarkSound.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Breakfast") == 1)
        {
            // Clears the food pref of the current area, for example "Food2" when DogArea is 2. The
            // 40 gold needs the first child of all three of Eating, Drinking and Khaarish to be
            // active.
            PlayerPrefs.SetInt("Food" + PlayerPrefs.GetInt("DogArea"),0);
            if (Eating.transform.GetChild(0).gameObject.activeInHierarchy && Drinking.transform.GetChild(0).gameObject.activeInHierarchy && Khaarish.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 40);
                CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
            }
            checkDragFood = true;
            checkDragWater = true;
            CamFunctionality.CamMove = false;
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            Coin.GetComponent<Animator>().SetBool("Coin", true);
            Invoke("BreakfastPref", 1.7f);
            Invoke("LoadFalse", 2);
            smooth = true;
            BarkSound.SetActive(false);
            // The three marker children are hidden and the three button bools re-armed, so the
            // next breakfast starts from a clean state.
            Eating.transform.GetChild(0).gameObject.SetActive(false);
            Drinking.transform.GetChild(0).gameObject.SetActive(false);
            Khaarish.transform.GetChild(0).gameObject.SetActive(false);
            khaarishbtn = true;
            waterbtn = true;
            foodbtn = true;
        }
        if (PlayerPrefs.GetInt("smash") == 1)
        {
            // The 50 gold needs the first child of all eight objects to be active; if any one of
            // the eight is inactive, nothing is paid.
            if (obj1.transform.GetChild(0).gameObject.activeInHierarchy && obj2.transform.GetChild(0).gameObject.activeInHierarchy && obj3.transform.GetChild(0).gameObject.activeInHierarchy && obj4.transform.GetChild(0).gameObject.activeInHierarchy && obj5.transform.GetChild(0).gameObject.activeInHierarchy && obj6.transform.GetChild(0).gameObject.activeInHierarchy && obj7.transform.GetChild(0).gameObject.activeInHierarchy && obj8.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 50);
                CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
            }
            BarkSound.SetActive(false);
            CamFunctionality.CamMove = false;
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            Coin.GetComponent<Animator>().SetBool("Coin", true);
            // Resets all eight smashobjNDone prefs to 0, so a new smash session starts with no
            // object done.
            PlayerPrefs.SetInt("smashobj1Done", 0);
            PlayerPrefs.SetInt("smashobj2Done", 0);
            PlayerPrefs.SetInt("smashobj3Done", 0);
            PlayerPrefs.SetInt("smashobj4Done", 0);
            PlayerPrefs.SetInt("smashobj5Done", 0);
            PlayerPrefs.SetInt("smashobj6Done", 0);
            PlayerPrefs.SetInt("smashobj7Done", 0);
            PlayerPrefs.SetInt("smashobj8Done", 0);
            obj1.transform.GetChild(0).gameObject.SetActive(false);
            obj2.transform.GetChild(0).gameObject.SetActive(false);
            obj3.transform.GetChild(0).gameObject.SetActive(false);
            obj4.transform.GetChild(0).gameObject.SetActive(false);
            obj5.transform.GetChild(0).gameObject.SetActive(false);
            obj6.transform.GetChild(0).gameObject.SetActive(false);
            obj7.transform.GetChild(0).gameObject.SetActive(false);
            obj8.transform.GetChild(0).gameObject.SetActive(false);
            // Spawned objects are destroyed after one second, not at once, while the loading and
            // coin animations run.
            Destroy(instantiateObj1, 1);
            Destroy(instantiateObj2, 1);
            Destroy(instantiateObj3, 1);
            Destroy(instantiateObj4, 1);
            Destroy(instantiateObj5, 1);
            Destroy(instantiateObj6, 1);
            Destroy(instantiateObj7, 1);
            Destroy(instantiateObj8, 1);
            checkObj1 = true;
            checkObj2 = true;
            checkObj3 = true;
            checkObj4 = true;
            checkObj5 = true;
            checkObj6 = true;
            checkObj7 = true;
            checkObj8 = true;
            // Hides the first eight indicator children; Smashing shows only child 0 when a session
            // starts.
            indicators.transform.GetChild(0).gameObject.SetActive(false);
            indicators.transform.GetChild(1).gameObject.SetActive(false);
            indicators.transform.GetChild(2).gameObject.SetActive(false);
            indicators.transform.GetChild(3).gameObject.SetActive(false);
            indicators.transform.GetChild(4).gameObject.SetActive(false);
            indicators.transform.GetChild(5).gameObject.SetActive(false);
            indicators.transform.GetChild(6).gameObject.SetActive(false);
            indicators.transform.GetChild(7).gameObject.SetActive(false);
            Invoke("SmashPref", 1.7f);
            Invoke("LoadFalse", 2);
            smooth = true;
            BarkSound.SetActive(false);
        }
        if (PlayerPrefs.GetInt("groom") == 1)
        {
            // The 20 gold needs only the sheobtn and glassesbtn markers. dressbtn is reset below
            // but plays no part in the reward.
            if (sheobtn.transform.GetChild(0).gameObject.activeInHierarchy && glassesbtn.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 20);
                CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
            }
            GlassesBtn = true;
            SheoBtn = true;
            Dressbtn = true;
            sheobtn.transform.GetChild(0).gameObject.SetActive(false);
            glassesbtn.transform.GetChild(0).gameObject.SetActive(false);
            dressbtn.transform.GetChild(0).gameObject.SetActive(false);
            CamFunctionality.CamMove = false;
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            Coin.GetComponent<Animator>().SetBool("Coin", true);
            Invoke("GroomPref", 1.7f);
            Invoke("LoadFalse", 2);
            smooth = true;
            BarkSound.SetActive(false);
        }
        if (PlayerPrefs.GetInt("play") == 1)
        {
            CamFunctionality.CamMove = false;
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            // Hides child 12 of InstantiatedCharacter, so the prefab must have at least 13
            // children. This branch pays no gold.
            InstantiatedCharacter.transform.GetChild(12).gameObject.SetActive(false);
            Invoke("PlayPref", 1.7f);
            Invoke("LoadFalse", 2);
            smooth = true;
            BarkSound.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Entertain") == 1)
        {
            // Entertain is cleared and Main set to 1, and the banner and task buttons are animated
            // back in.
            PlayerPrefs.SetInt("Entertain", 0);
            PlayerPrefs.SetInt("Main", 1);
            BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            Coin.GetComponent<Animator>().SetBool("Coin", true);
            GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", true);
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", true);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", true);
        }
        if (PlayerPrefs.GetInt("Track") == 1)
        {
            // EnergyAndTaskCheck is delayed two seconds, while the Train branch below calls it at
            // once.
            Invoke("EnergyAndTaskCheck", 2);
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            Coin.GetComponent<Animator>().SetBool("Coin", true);
            PlayerPrefs.SetInt("Track", 0);
            PlayerPrefs.SetInt("Main", 1);
            MainCam.SetActive(true);
            // Destroys the character that Tracking spawned and swaps the tracking camera back to
            // MainCam, undoing Tracking step by step.
            Destroy(InstantiatedCharacter);
            TrackingAreaCam.gameObject.SetActive(false);
            BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", true);
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", true);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", true);
        }

        if (PlayerPrefs.GetInt("Train") == 1)
        {
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            Coin.GetComponent<Animator>().SetBool("Coin", true);
            BarkSound.SetActive(false);
            // Train's callbacks run in order: TrainPref at 1.75 s, then LoadFalse and waitDestroy,
            // both at 2 s.
            Invoke("TrainPref", 1.75f);
            Invoke("LoadFalse", 2);
            Invoke("waitDestroy", 2f);
            EnergyAndTaskCheck();
            // CharacterTemp is indexed by DogArea, so it needs an entry for each area. A fade time
            // of 0 switches to idle at once.
            CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("idle", 0);
        }
        // Any TutorialPref of 7 or above passes, 25 and 30 included. Passing hides three tutorial
        // hint children.
        if (PlayerPrefs.GetInt("TutorialPref") >= 7 || PlayerPrefs.GetInt("TutorialPref") == 30 || PlayerPrefs.GetInt("TutorialPref") == 25)
        {
            ExperienceSlider.transform.GetChild(3).gameObject.SetActive(false);
            GameObject.Find("DaynNameObj").transform.GetChild(0).gameObject.SetActive(false);
            CoinsText.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Tracking, Learning, Training and this method all allow the task only while the energy fill
    /// is exactly non-zero; any small remainder such as 0.01 still passes. With zero energy, the
    /// guide shows the same line and DialogAnimFalse closes it after three seconds.
    /// </summary>
    public void Entertainment()
    {
        if (EnergyFill.GetComponent<Image>().fillAmount != 0f)
        {
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
            // Setting Entertain to 1 is what later sends Back into its Entertain branch.
            PlayerPrefs.SetInt("Entertain", 1);
            // Opens the area's back door by built name. For example, DogArea 4 sets bool "B4" on
            // "BackDoor4".
            GameObject.Find("BackDoor" + PlayerPrefs.GetInt("DogArea")).GetComponent<Animator>().SetBool("B" + PlayerPrefs.GetInt("DogArea"), true);
        }
        else
        {
            Guide.SetActive(true);
            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
            GuideSound.GetComponent<AudioSource>().Play();
            Guide.transform.GetChild(0).GetComponent<Text>().text = "Call it A Day Off ";
            Invoke("DialogAnimFalse", 3);
        }
    }
    public void Tracking()
    {
        // Movement is set before the energy check, so MoveCheck becomes true even when the guide
        // message is shown instead.
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = true;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = true;
        if (EnergyFill.GetComponent<Image>().fillAmount != 0f)
        {
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
            GameObject.Find("Tracking").GetComponent<Animator>().SetBool("Track", false);
            GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
            BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            PlayerPrefs.SetInt("Track", 1);
            MainCam.SetActive(false);
            // The prefab index comes from "CharacterTracking" plus DogArea. PlayerPrefs.GetInt
            // returns 0 for a missing key, so with no saved value the first prefab in MyCharacters
            // is used.
            InstantiatedCharacter = Instantiate(MyCharacters[PlayerPrefs.GetInt("CharacterTracking" + PlayerPrefs.GetInt("DogArea"))], ParentInstance.transform.position, ParentInstance.transform.rotation);
            // Spawned at ParentInstance's world pose and then parented to it, so it follows that
            // anchor.
            InstantiatedCharacter.transform.parent = ParentInstance.transform;
            TrackingAreaCam.gameObject.SetActive(true);
        }
        else
        {
            Guide.SetActive(true);
            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
            GuideSound.GetComponent<AudioSource>().Play();
            Guide.transform.GetChild(0).GetComponent<Text>().text = "Call it A Day Off ";
            Invoke("DialogAnimFalse", 3);
        }

    }
    /// <summary>
    /// Plays the click and hides the Train and Bath buttons. It sets no pref and does not hide the
    /// other menu animators, so Back has no branch for it.
    /// </summary>
    public void Learning()
    {
        if (EnergyFill.GetComponent<Image>().fillAmount != 0f)
        {
            ButtonSound.GetComponent<AudioSource>().Play();
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
        }
        else
        {
            Guide.SetActive(true);
            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
            GuideSound.GetComponent<AudioSource>().Play();
            Guide.transform.GetChild(0).GetComponent<Text>().text = "Call it A Day Off ";
            Invoke("DialogAnimFalse", 3);
        }
    }
    /// <summary>
    /// Unlike most entry methods, this spawns no character and does not show TaskSlideBar.
    /// </summary>
    public void Training()
    {
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = true;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = true;
        if (EnergyFill.GetComponent<Image>().fillAmount != 0f)
        {
            ButtonSound.GetComponent<AudioSource>().Play();
            if (Guide.activeInHierarchy)
            {
                Guide.GetComponent<Animator>().SetBool("Tutorial", false);
            }
            BarkSound.SetActive(false);
            LoadingView.GetComponent<Animator>().SetBool("Load", false);
            // LoadFalse runs at 1.5 s, before TrainPref at 1.75 s; the other entry methods release
            // loading after their pref callback.
            Invoke("TrainPref", 1.75f);
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
            GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
            GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
            BottomBar.GetComponent<Animator>().SetBool("BBar", false);
            GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
            GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
            Invoke("LoadFalse", 1.5f);
        }
        else
        {
            Guide.SetActive(true);
            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
            Guide.transform.GetChild(0).GetComponent<Text>().text = "Call it A Day Off ";
            GuideSound.GetComponent<AudioSource>().Play();
            Invoke("DialogAnimFalse", 3);
        }
    }
    /// <summary>
    /// Breakfast has no energy gate and spawns nothing; it only sets up the UI and schedules
    /// BreakfastPref.
    /// </summary>
    public void Breakfast()
    {
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = true;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = true;
        CamFunctionality.CamMove = true;
        ButtonSound.GetComponent<AudioSource>().Play();
        if (Guide.activeInHierarchy)
        {
            Guide.GetComponent<Animator>().SetBool("Tutorial", false);
        }
        BarkSound.SetActive(false);
        TaskSlideBar.SetActive(true);
        LoadingView.GetComponent<Animator>().SetBool("Load", false);
        GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
        GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
        GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
        GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
        Invoke("BreakfastPref", 1.75f);
        Invoke("LoadFalse", 2);
    }
    public void Bathing()
    {
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = true;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = true;
        // Bath set to 1 is the flag that sends Back into its bath branch.
        PlayerPrefs.SetInt("Bath", 1);
        CamFunctionality.CamMove = true;
        ButtonSound.GetComponent<AudioSource>().Play();
        if (Guide.activeInHierarchy)
        {
            Guide.GetComponent<Animator>().SetBool("Tutorial", false);
        }
        BarkSound.SetActive(false);
        TaskSlideBar.SetActive(true);
        LoadingView.GetComponent<Animator>().SetBool("Load", false);
        GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
        GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
        GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
        GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);

        // The anchor's local position and rotation are passed as a world pose with no parent. The
        // spawn lines up with BathObjInstance only where its local and world transforms are equal.
        InstantiatedCharacter = Instantiate(MyCharacters[PlayerPrefs.GetInt("CharacterTracking" + PlayerPrefs.GetInt("DogArea"))], BathObjInstance.transform.localPosition, BathObjInstance.transform.localRotation);
        // Child 10 is turned on, so the prefab must have at least 11 children.
        InstantiatedCharacter.transform.GetChild(10).gameObject.SetActive(true);
        Invoke("BathPref", 1.75f);
        Invoke("LoadFalse", 2);
    }
    public void Smashing()
    {
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = true;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = true;
        ButtonSound.GetComponent<AudioSource>().Play();
        CamFunctionality.CamMove = true;
        if (Guide.activeInHierarchy)
        {
            Guide.GetComponent<Animator>().SetBool("Tutorial", false);
        }
        BarkSound.SetActive(false);
        TaskSlideBar.SetActive(true);
        LoadingView.GetComponent<Animator>().SetBool("Load", false);
        GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
        GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
        GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
        GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
        InstantiatedCharacter = Instantiate(MyCharacters[PlayerPrefs.GetInt("CharacterTracking" + PlayerPrefs.GetInt("DogArea"))], smashObjInstance.transform.localPosition, smashObjInstance.transform.localRotation);
        // Reaches indicators through the static Instance rather than this object. Back hides them
        // on this object, so the two only agree when Instance is this GameUI.
        Instance.indicators.transform.GetChild(0).gameObject.SetActive(true);
        // CatSmash is added at runtime, so the prefab itself does not need it.
        InstantiatedCharacter.AddComponent<CatSmash>();
        Invoke("SmashPref", 1.75f);
        Invoke("LoadFalse", 2);
    }
    public void Grooming()
    {
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = true;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = true;
        ButtonSound.GetComponent<AudioSource>().Play();
        CamFunctionality.CamMove = true;
        if (Guide.activeInHierarchy)
        {
            Guide.GetComponent<Animator>().SetBool("Tutorial", false);
        }
        BarkSound.SetActive(false);
        TaskSlideBar.SetActive(true);
        
        LoadingView.GetComponent<Animator>().SetBool("Load", false);
        GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
        GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
        GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
        GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
        // Grooming spawns GroomingCat into its own field, InstantiatedGroomCat. Back's groom
        // branch resets buttons only, and the child 12 it hides belongs to InstantiatedCharacter,
        // not this cat.
        InstantiatedGroomCat = Instantiate(GroomingCat, groomObjInstance.transform.localPosition, groomObjInstance.transform.localRotation);
        InstantiatedGroomCat.transform.GetChild(12).gameObject.SetActive(true);
        Invoke("GroomPref", 1.75f);
        Invoke("LoadFalse", 2);
    }
    public void Playing()
    {
        GuyMovement.wayPointnumber = 5;
        GuyMovement.MoveCheck = true;
        CatMovement.wayPointnumber = 5;
        CatMovement.MoveCheck = true;
        ButtonSound.GetComponent<AudioSource>().Play();
        CamFunctionality.CamMove = true;
        if (Guide.activeInHierarchy)
        {
            Guide.GetComponent<Animator>().SetBool("Tutorial", false);
        }
        BarkSound.SetActive(false);
        TaskSlideBar.SetActive(true);
        LoadingView.GetComponent<Animator>().SetBool("Load", false);
        GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
        GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
        GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
        GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
        InstantiatedCharacter = Instantiate(MyCharacters[PlayerPrefs.GetInt("CharacterTracking" + PlayerPrefs.GetInt("DogArea"))], playObjInstance.transform.localPosition, playObjInstance.transform.localRotation);
        // GetComponent returns null when the component is missing, so the prefab must carry both
        // ObjectRotator and a BoxCollider for these lines to work.
        InstantiatedCharacter.GetComponent<ObjectRotator>().enabled = false;
        InstantiatedCharacter.GetComponent<BoxCollider>().enabled = false;
       // Random.Range with ints excludes the maximum, so a ball array of length 3 gives index 0, 1
       // or 2. An empty array gives index 0 and fails. The ball spawns at ballPos with no
       // rotation.
       Instantiatedball= Instantiate(ball[UnityEngine.Random.Range(0,ball.Length)], ballPos.transform.position, Quaternion.identity);
        // PlayingCat is attached only after the collider and rotator are disabled.
        InstantiatedCharacter.AddComponent<PlayingCat>();
        Invoke("PlayPref", 1.75f);
        Invoke("LoadFalse", 2);
    }
}
