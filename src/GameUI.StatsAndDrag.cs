/*
 * Runs the stats panel, tutorial stepping and per-call dragging of tool icons for several care
 * minigames. Tutorial progress is one integer in PlayerPrefs under "TutorialPref" that the button
 * handlers read and advance, and the pet index under "DogArea" selects both saved task keys and
 * the CharacterTemp entry. Drag is called repeatedly with an element name; each PlayerPrefs mode
 * flag equal to 1 opens a branch that moves the named object to the pointer and raises a ray flag
 * read elsewhere. Progress bars grow by 0.005 per call, and a full bar passes control to the next
 * tool by flipping bool fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class GameUI : MonoBehaviour
{
    /// <summary>
    /// Opens the stats panel by playing the click, lowering the Train, BathB, Back, bottom bar and
    /// top banner animators, then showing the canvas. The canvas is activated before
    /// TotalTaskCalculate and its own Animator call because an Animator only runs on an active
    /// GameObject. Bar fills come from per-pet keys: with DogArea 2 it reads "BathTask2" and
    /// "TrainTask2", and a key never saved reads as 0, giving an empty bar.
    /// </summary>
    public void Stats()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", false);
        GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", false);
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", false);
        BottomBar.GetComponent<Animator>().SetBool("BBar", false);
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
        StatsCanvas.SetActive(true);
        TotalTaskCalculate();
        StatsCanvas.GetComponent<Animator>().SetBool("Stats", true);
        CharacterName(PlayerPrefs.GetInt("DogArea"));
        StatsButton.transform.GetChild(0).gameObject.SetActive(false);
        BathingSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("BathTask" + PlayerPrefs.GetInt("DogArea"));
        TrainSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("TrainTask" + PlayerPrefs.GetInt("DogArea"));

        // Tutorial step 9 waits for the stats panel. Opening it moves to 10, hides the guide and
        // shows the next dialogue after one second through Invoke, which finds the method by its
        // string name, so that string must match the method name exactly.
        if (PlayerPrefs.GetInt("TutorialPref") == 9)
        {
            PlayerPrefs.SetInt("TutorialPref", 10);
            Guide.GetComponent<Animator>().SetBool("Tutorial", false);
            Invoke("ActiveDialouge", 1f);
        }
    }

    /// <summary>
    /// Reverses Stats by raising the same five HUD animators and clearing "Stats". The canvas is
    /// not deactivated here; only its animator parameter changes.
    /// </summary>
    public void StatsClose()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", true);
        GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", true);
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
        BottomBar.GetComponent<Animator>().SetBool("BBar", true);
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", true);
        StatsCanvas.GetComponent<Animator>().SetBool("Stats", false);
        // Only a player who opened the panel at tutorial step 9 (now 10) is moved to 11 on
        // closing; any other step is left as it is.
        if (PlayerPrefs.GetInt("TutorialPref") == 10)
        {
            PlayerPrefs.SetInt("TutorialPref", 11);
        }
    }

    /// <summary>
    /// Closes the tutorial dialogue and steps the tutorial. The checks are separate ifs, not
    /// else-ifs, so one call can cascade: from 0 it sets 1, the next check sees 1 and sets 2, the
    /// next sees 2, sets 3 and raises the Coin, NightButton, MainMenu, Train and BathB animators.
    /// The last check needs more than 3, so it is skipped. Starting from 1 the call also ends at 3.
    /// Only at step 4 or higher is the character rebuilt from PreviousCharacterTrack.
    /// </summary>
    public void CrossButton()
    {
        TutorialPanel.GetComponent<Animator>().SetBool("Dialouge", false);
        ButtonSound.GetComponent<AudioSource>().Play();
        if (PlayerPrefs.GetInt("TutorialPref") == 0)
        {
            PlayerPrefs.SetInt("TutorialPref", 1);
            // Both walkers are sent to waypoint 5 through static fields, and the skip button
            // appears, only on the first dismissal from step 0.
            GuyMovement.wayPointnumber = 5;
            CatMovement.wayPointnumber = 5;
            SkipButtonTutorial.SetActive(true);
        }
        if (PlayerPrefs.GetInt("TutorialPref") == 1)
        {
            PlayerPrefs.SetInt("TutorialPref", 2);
        }
        if (PlayerPrefs.GetInt("TutorialPref") == 2)
        {
            PlayerPrefs.SetInt("TutorialPref", 3);
            Coin.GetComponent<Animator>().SetBool("Coin", true);
            GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", true);
            GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", true);
            GameObject.Find("Train").GetComponent<Animator>().SetBool("Train", true);
            GameObject.Find("BathB").GetComponent<Animator>().SetBool("Bath", true);
        }
        if (PlayerPrefs.GetInt("TutorialPref") > 3)
        {
            CharacterInstantiateManager(PreviousCharacterTrack);
        }
    }

    /// <summary>
    /// Jumps the tutorial past its current section: steps below 6 go to 7, steps 7 to 12 go to 13,
    /// and steps 14 to 17 go to 25. Steps 6, 13 and 18 or higher match no range and stay unchanged,
    /// but the click sound and guide hiding below still run. For example, at step 9 the player
    /// lands on 13.
    /// </summary>
    public void SkipTutorial()
    {
        if (PlayerPrefs.GetInt("TutorialPref") < 6)
        {
            PlayerPrefs.SetInt("TutorialPref", 7);
        }
        else if (PlayerPrefs.GetInt("TutorialPref") < 13 && PlayerPrefs.GetInt("TutorialPref") > 6)
        {
            PlayerPrefs.SetInt("TutorialPref", 13);
        }
        else if (PlayerPrefs.GetInt("TutorialPref") < 18 && PlayerPrefs.GetInt("TutorialPref") > 13)
        {
            PlayerPrefs.SetInt("TutorialPref", 25);
        }
        ButtonSound.GetComponent<AudioSource>().Play();
        Guide.GetComponent<Animator>().SetBool("Tutorial", false);

    }

    /// <summary>
    /// Moves the named draggable to the pointer and runs the progress logic of every active
    /// minigame, one step per call. Each branch reads the pointer the same way: Input.mousePosition
    /// first, replaced by touch 0 when exactly one touch exists. With two or more fingers down, the
    /// object stays at the mouse position. Several mode flags can be 1 at once, and then all their
    /// branches run in the same call.
    /// </summary>
    public void Drag(string name)
    {
        // Smash objects unlock in order. Object n (2 to 8) can move only while its "smashobjnDone"
        // key is 0 and checkObj for object n-1 is false. Object 1 needs only its own key.
        if (PlayerPrefs.GetInt("smash") == 1)
        {
            if (PlayerPrefs.GetInt("smashobj1Done") == 0 && name == "smashobj1")
            {
                obj1.transform.position = Input.mousePosition;
                if (Input.touchCount == 1)
                {
                    obj1.transform.position = Input.GetTouch(0).position;
                }
                raysmashObj1 = true;
            }

            if (PlayerPrefs.GetInt("smashobj2Done") == 0 && !checkObj1)
            {
                if (name == "smashobj2")
                {
                    obj2.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        obj2.transform.position = Input.GetTouch(0).position;
                    }
                    raysmashObj2 = true;
                }
            }

            if (PlayerPrefs.GetInt("smashobj3Done") == 0 && !checkObj2)
            {
                if (name == "smashobj3")
                {
                    obj3.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        obj3.transform.position = Input.GetTouch(0).position;
                    }
                    raysmashObj3 = true;
                }
            }

            if (PlayerPrefs.GetInt("smashobj4Done") == 0 && !checkObj3)
            {
                if (name == "smashobj4")
                {
                    obj4.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        obj4.transform.position = Input.GetTouch(0).position;
                    }
                    raysmashObj4 = true;
                }
            }

            if (PlayerPrefs.GetInt("smashobj5Done") == 0 && !checkObj4)
            {
                if (name == "smashobj5")
                {
                    obj5.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        obj5.transform.position = Input.GetTouch(0).position;
                    }
                    raysmashObj5 = true;
                }
            }

            if (PlayerPrefs.GetInt("smashobj6Done") == 0 && !checkObj5)
            {
                if (name == "smashobj6")
                {
                    obj6.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        obj6.transform.position = Input.GetTouch(0).position;
                    }
                    raysmashObj6 = true;
                }
            }

            if (PlayerPrefs.GetInt("smashobj7Done") == 0 && !checkObj6)
            {
                if (name == "smashobj7")
                {
                    obj7.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        obj7.transform.position = Input.GetTouch(0).position;
                    }
                    raysmashObj7 = true;
                }
            }


            if (PlayerPrefs.GetInt("smashobj8Done") == 0 && !checkObj7)
            {
                if (name == "smashobj8")
                {
                    obj8.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        obj8.transform.position = Input.GetTouch(0).position;
                    }
                    raysmashObj8 = true;
                }
            }
        }

        // Each grooming item moves only while its own enable field (SheoBtn, GlassesBtn, Dressbtn)
        // is true. While it is dragged, child 1 of the item is shown, the item's own Image is
        // hidden and it is drawn at double scale.
        if (PlayerPrefs.GetInt("groom") == 1)
        {
            if (name == "Shoes")
            {
                if (SheoBtn)
                {
                    sheobtn.transform.GetChild(1).gameObject.SetActive(true);
                    sheobtn.GetComponent<Image>().enabled = false;
                    sheobtn.transform.position = Input.mousePosition;
                    sheobtn.transform.localScale = new Vector3(2, 2, 2);
                    if (Input.touchCount == 1)
                    {
                        sheobtn.transform.position = Input.GetTouch(0).position;
                    }
                    rayshoes = true;
                }
            }

            if (name == "Glasses")
            {
                if (GlassesBtn)
                {
                    glassesbtn.transform.GetChild(1).gameObject.SetActive(true);
                    glassesbtn.GetComponent<Image>().enabled = false;
                    glassesbtn.transform.position = Input.mousePosition;
                    glassesbtn.transform.localScale = new Vector3(2, 2, 2);
                    if (Input.touchCount == 1)
                    {
                        glassesbtn.transform.position = Input.GetTouch(0).position;
                    }
                    rayglasses = true;
                }
            }
            if (name == "Dress")
            {
                if (Dressbtn)
                {
                    dressbtn.transform.GetChild(1).gameObject.SetActive(true);
                    dressbtn.GetComponent<Image>().enabled = false;
                    dressbtn.transform.position = Input.mousePosition;
                    dressbtn.transform.localScale = new Vector3(2, 2, 2);
                    if (Input.touchCount == 1)
                    {
                        dressbtn.transform.position = Input.GetTouch(0).position;
                    }
                    raydress = true;

                }
            }
        }

        // Food and Water each need both a drag-allowed flag (checkDragFood, checkDragWater) and a
        // button flag. Dragging either one also hides the bottom bar and sets WalksBool.
        if (PlayerPrefs.GetInt("Breakfast") == 1)
        {
            if (checkDragFood)
            {
                if (name == "Food")
                {
                    if (foodbtn)
                    {
                        Eating.transform.GetChild(1).gameObject.SetActive(true);
                        Eating.GetComponent<Image>().enabled = false;
                        Eating.transform.position = Input.mousePosition;
                        Eating.transform.localScale = new Vector3(2, 2, 2);
                        BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                        WalksBool = true;
                        if (Input.touchCount == 1)
                        {
                            Eating.transform.position = Input.GetTouch(0).position;
                        }
                        rayFood = true;

                    }
                }
            }


            if (checkDragWater)
            {
                if (name == "Water")
                {
                    if (waterbtn)
                    {
                        Drinking.transform.GetChild(1).gameObject.SetActive(true);
                        Drinking.GetComponent<Image>().enabled = false;
                        Drinking.transform.position = Input.mousePosition;
                        Drinking.transform.localScale = new Vector3(2, 2, 0);
                        BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                        WalksBool = true;
                        if (Input.touchCount == 1)
                        {
                            Drinking.transform.position = Input.GetTouch(0).position;
                        }
                        rayWater = true;
                    }
                }
            }

            // The cleaner object is only repositioned. Unlike the other tools, it swaps no image,
            // changes no scale and raises no ray flag.
            if (name == "Cleaner")
            {
                if (clearbtn)
                {
                    Safai.transform.position = Input.mousePosition;

                    if (Input.touchCount == 1)
                    {
                        Safai.transform.position = Input.GetTouch(0).position;
                    }
                }
            }
            // The scrubber swaps to its child 1 like the other tools but keeps its scale and
            // raises no flag. khaarishbtn is cleared when scrubbing completes, which stops further
            // drags of it.
            if (name == "Scrubber")
            {
                if (khaarishbtn)
                {
                    Khaarish.transform.GetChild(1).gameObject.SetActive(true);
                    Khaarish.GetComponent<Image>().enabled = false;
                    Khaarish.transform.position = Input.mousePosition;
                    if (Input.touchCount == 1)
                    {
                        Khaarish.transform.position = Input.GetTouch(0).position;
                    }
                }
            }

            // Scrubbing progress lives in the fill of TaskSlideBar's child 1, child 0. It grows
            // only while scrubs is true, by 0.005 per call, so an empty bar needs 200 such calls
            // to fill. When scrubs is false, the scrub sound is switched off instead. The whole
            // branch runs only while the "Scrubbing" key is 1.
            if (name == "TouchScrub")
            {
                if (PlayerPrefs.GetInt("Scrubbing") == 1)
                {
                    TouchScrubbing.transform.position = Input.mousePosition;
                    ScrubUI = true;
                    if (Input.touchCount == 1)
                    {
                        TouchScrubbing.transform.position = Input.GetTouch(0).position;
                    }

                    if (scrubs)
                    {
                        // Unity UI clamps Image.fillAmount to 0..1, so an addition that would
                        // overshoot, such as 0.998 + 0.005, lands on exactly 1 and lets the
                        // full-bar check below fire.
                        TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount += 0.005f;
                        TouchScrubbing.GetComponent<AudioSource>().enabled = true;
                        // CharacterTemp is indexed by DogArea, the same index used for saved task
                        // keys. Between 0.25 and 0.5, child 9 of the current pet and its child 1
                        // are shown and turned to face the camera. From 0.5 up to 0.53, child 1 is
                        // hidden. Between 0.65 and 0.85, it is shown and faced again.
                        if (TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount < 0.5f && TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount > 0.25f)
                        {
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).gameObject.SetActive(true);
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(true);
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).LookAt(MainCam.transform);
                        }
                        if (TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount < 0.53f && TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount >= 0.5f)
                        {
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(false);
                        }
                        if (TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount < 0.85f && TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount > 0.65f)
                        {
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(true);
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).LookAt(MainCam.transform);
                        }
                        // A full bar finishes scrubbing. Setting "Scrubbing" to 0 first makes
                        // later calls skip this branch. Then DragEnded and Scrubbing run,
                        // khaarishbtn is cleared, particle child 13 plays, Khaarish's child 0
                        // appears and the pet's child 9 effect is shown facing the camera.
                        if (TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount == 1)
                        {
                            PlayerPrefs.SetInt("Scrubbing", 0);
                            DragEnded("TouchScrub");
                            Scrubbing();
                            khaarishbtn = false;
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
                            Khaarish.transform.GetChild(0).gameObject.SetActive(true);
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).gameObject.SetActive(true);
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(true);
                            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).LookAt(MainCam.transform);
                        }
                    }
                    else
                    {
                        TouchScrubbing.GetComponent<AudioSource>().enabled = false;
                    }
                }
            }
        }

        // Bathing is a four-step chain held in bool fields: Shower, then Soap, then Shower2, then
        // Towel. Each step advances the shared TaskCompleteBar by 0.005 per call, but only while
        // its ray flag (rayShower, raySoap, rayTowel) is true. At a full bar, the step clears its
        // own bool, sets the next one and moves the TaskSlideBar marker child along. Towel's
        // completion sets ShowerBool again, so the chain can restart. A tool whose bool is false
        // ends its drag at once.
        if (PlayerPrefs.GetInt("Bath") == 1)
        {
            // The shower sound object is activated on every Shower call, even when ShowerBool is
            // false and the drag is ended immediately.
            if (name == "Shower")
            {
                ShowerSound.SetActive(true);
                if (ShowerBool)
                {
                    showerMove = true;
                    ShowerParticles.SetActive(true);
                    Shower.transform.position = Input.mousePosition;
                    Shower.transform.localScale = new Vector3(2, 2, 2);
                    TaskSlideBar.transform.GetChild(2).gameObject.SetActive(true);
                    BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                    TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                    Shower.transform.GetChild(1).gameObject.SetActive(true);
                    Shower.GetComponent<Image>().enabled = false;
                    if (Input.touchCount == 1)
                    {
                        Shower.transform.position = Input.GetTouch(0).position;
                        BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                        TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                    }
                    if (rayShower)
                    {
                        TaskCompleteBar.GetComponent<Image>().fillAmount += 0.005f;
                        // Reaching about half ends the drag and asks for the dog to be turned. A
                        // window from 0.5 to 0.53 is tested instead of equality because repeated
                        // 0.005 float additions need not land exactly on 0.5.
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount >= 0.5f && TaskCompleteBar.GetComponent<Image>().fillAmount < 0.53f)
                        {
                            DragEnded(name);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.SetActive(true);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.GetComponent<Animator>().SetBool("Rotates", true);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.transform.GetChild(0).GetComponent<Text>().text = "Rotate Dog to Shower on other side";
                        }
                        // When the first shower completes, the particles and the pet's child 10
                        // are hidden and SoapBool takes over from ShowerBool. The step marker
                        // moves from TaskSlideBar child 2 to 3, Shower's child 0 is shown,
                        // particle child 13 plays and "wait" is invoked by name after one second.
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount == 1)
                        {
                            ShowerParticles.SetActive(false);
                            InstantiatedCharacter.transform.GetChild(10).gameObject.SetActive(false);
                            DragEnded(name);
                            SoapBool = true;
                            ShowerBool = false;
                            TaskSlideBar.transform.GetChild(2).gameObject.SetActive(false);
                            TaskSlideBar.transform.GetChild(3).gameObject.SetActive(true);
                            Shower.transform.GetChild(0).gameObject.SetActive(true);
                            InstantiatedCharacter.transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
                            Invoke("wait", 1f);
                        }
                    }
                }
                else
                {
                    DragEnded(name);
                }
            }
            // Soap plays particle child 13 on every progressing call. Foam appears in stages by
            // fill: at or below 0.5 the pet's child 2, and above 0.5 up to 0.8 children 3 and 4.
            // This branch never hides them; the Shower2 branch does.
            if (name == "Soap")
            {
                if (SoapBool)
                {
                    Soap.transform.GetChild(1).gameObject.SetActive(true);
                    Soap.GetComponent<Image>().enabled = false;
                    Soap.transform.position = Input.mousePosition;
                    Soap.transform.localScale = new Vector3(2, 2, 2);
                    BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                    TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                    if (Input.touchCount == 1)
                    {
                        Soap.transform.position = Input.GetTouch(0).position;
                        BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                        TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                    }
                    if (raySoap)
                    {
                        TaskCompleteBar.GetComponent<Image>().fillAmount += 0.005f;
                        InstantiatedCharacter.transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount >= 0.5f && TaskCompleteBar.GetComponent<Image>().fillAmount < 0.53f)
                        {
                            DragEnded(name);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.SetActive(true);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.GetComponent<Animator>().SetBool("Rotates", true);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.transform.GetChild(0).GetComponent<Text>().text = "Rotate Dog to Soap on other side";
                        }
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount <= 0.5f)
                        {
                            InstantiatedCharacter.transform.GetChild(2).gameObject.SetActive(true);
                        }
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount > 0.5f && TaskCompleteBar.GetComponent<Image>().fillAmount <= 0.8f)
                        {
                            InstantiatedCharacter.transform.GetChild(3).gameObject.SetActive(true);
                            InstantiatedCharacter.transform.GetChild(4).gameObject.SetActive(true);
                        }
                        // A full soap bar brings back child 10, which was hidden at the end of the
                        // first shower. It then hands over to Shower2Bool and moves the step
                        // marker from child 3 to 4.
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount == 1)
                        {
                            InstantiatedCharacter.transform.GetChild(10).gameObject.SetActive(true);
                            DragEnded(name);
                            SoapBool = false;
                            Shower2Bool = true;
                            TaskSlideBar.transform.GetChild(3).gameObject.SetActive(false);
                            TaskSlideBar.transform.GetChild(4).gameObject.SetActive(true);
                            Soap.transform.GetChild(0).gameObject.SetActive(true);
                            InstantiatedCharacter.transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
                            Invoke("wait", 1f);
                        }
                    }
                }
                else
                {
                    DragEnded(name);
                }

            }

            // The second rinse mirrors Shower but uses the Shower2 icon and removes the soap
            // stages. At or below 0.5, child 3 is hidden; above 0.8, children 4 and 2 are hidden.
            if (name == "Shower2")
            {
                ShowerSound.SetActive(true);
                if (Shower2Bool)
                {
                    Shower2.transform.GetChild(1).gameObject.SetActive(true);
                    Shower2.GetComponent<Image>().enabled = false;
                    showerMove = true;
                    ShowerParticles.SetActive(true);
                    Shower2.transform.position = Input.mousePosition;
                    Shower2.transform.localScale = new Vector3(2, 2, 2);
                    BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                    TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                    if (Input.touchCount == 1)
                    {
                        Shower2.transform.position = Input.GetTouch(0).position;
                        BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                        TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                    }
                    if (rayShower)
                    {
                        TaskCompleteBar.GetComponent<Image>().fillAmount += 0.005f;
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount >= 0.5f && TaskCompleteBar.GetComponent<Image>().fillAmount < 0.53f)
                        {
                            DragEnded(name);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.SetActive(true);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.GetComponent<Animator>().SetBool("Rotates", true);
                            BathingPanel.GetComponent<Bath>().RotateDialogue.transform.GetChild(0).GetComponent<Text>().text = "Rotate Dog to Shower on other side";
                        }

                        if (TaskCompleteBar.GetComponent<Image>().fillAmount <= 0.5f)
                        {
                            InstantiatedCharacter.transform.GetChild(3).gameObject.SetActive(false);
                        }
                        // Passing 0.8 already implies passing 0.5, so this block acts for any fill
                        // above 0.8; at 0.81, for example, both children are hidden.
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount > 0.5f && TaskCompleteBar.GetComponent<Image>().fillAmount > 0.8f)
                        {
                            InstantiatedCharacter.transform.GetChild(4).gameObject.SetActive(false);
                            InstantiatedCharacter.transform.GetChild(2).gameObject.SetActive(false);
                        }

                        // Completion enables the towel both locally through TowelBool and on the
                        // Bath class through the static TowelBoolCheck. It also moves the step
                        // marker from child 4 to 5.
                        if (TaskCompleteBar.GetComponent<Image>().fillAmount == 1)
                        {
                            ShowerParticles.SetActive(false);
                            InstantiatedCharacter.transform.GetChild(10).gameObject.SetActive(false);
                            DragEnded(name);
                            Shower2Bool = false;
                            TowelBool = true;
                            Bath.TowelBoolCheck = true;
                            TaskSlideBar.transform.GetChild(4).gameObject.SetActive(false);
                            TaskSlideBar.transform.GetChild(5).gameObject.SetActive(true);
                            Shower2.transform.GetChild(0).gameObject.SetActive(true);
                            InstantiatedCharacter.transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
                            Invoke("wait", 1f);
                        }
                    }
                }
                else
                {
                    DragEnded(name);
                }
            }

            // The towel is gated first by the static Bath.DrainConfirm. Until that is set, any
            // towel drag only turns on child 0 of the Bath panel's drain button, and nothing
            // moves.
            if (name == "Towel")
            {
                if (Bath.DrainConfirm)
                {
                    if (TowelBool)
                    {
                        Towel.transform.GetChild(1).gameObject.SetActive(true);
                        Towel.GetComponent<Image>().enabled = false;
                        Towel.transform.position = Input.mousePosition;
                        Towel.transform.localScale = new Vector3(2, 2, 2);
                        BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                        TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                        if (Input.touchCount == 1)
                        {
                            Towel.transform.position = Input.GetTouch(0).position;
                            BottomBar.GetComponent<Animator>().SetBool("BBar", false);
                            TaskSlideBar.GetComponent<Animator>().SetBool("Slider", true);
                        }
                        if (rayTowel)
                        {
                            // Here the particle plays before the bar is advanced, so it runs on
                            // each call while rayTowel is true.
                            InstantiatedCharacter.transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
                            TaskCompleteBar.GetComponent<Image>().fillAmount += 0.005f;
                            if (TaskCompleteBar.GetComponent<Image>().fillAmount >= 0.5f && TaskCompleteBar.GetComponent<Image>().fillAmount < 0.53f)
                            {
                                DragEnded(name);
                                BathingPanel.GetComponent<Bath>().RotateDialogue.SetActive(true);
                                BathingPanel.GetComponent<Bath>().RotateDialogue.GetComponent<Animator>().SetBool("Rotates", true);
                                BathingPanel.GetComponent<Bath>().RotateDialogue.transform.GetChild(0).GetComponent<Text>().text = "Rotate Dog to Dry on other side";
                            }

                            // Finishing the towel closes the bath. CheckBathCoin is raised, child
                            // 10 returns, and TowelBool and the Bath static flag are cleared.
                            // ShowerBool is set so a later bath starts from the shower again. The
                            // last step marker is hidden and the pet cross-fades to the "BtoC"
                            // clip.
                            if (TaskCompleteBar.GetComponent<Image>().fillAmount == 1)
                            {
                                CheckBathCoin = true;
                                InstantiatedCharacter.transform.GetChild(10).gameObject.SetActive(true);
                                DragEnded(name);
                                TowelBool = false;
                                ShowerBool = true;
                                Bath.TowelBoolCheck = false;
                                TaskSlideBar.transform.GetChild(5).gameObject.SetActive(false);
                                Towel.transform.GetChild(0).gameObject.SetActive(true);
                                InstantiatedCharacter.GetComponent<Animation>().CrossFade("BtoC");
                                Invoke("wait", 1f);
                            }
                        }
                    }
                    else
                    {
                        DragEnded(name);
                    }
                }
                else
                {
                    BathingPanel.GetComponent<Bath>().DrainButton.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
        }
    }
}
