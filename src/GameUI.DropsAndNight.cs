/*
 * Handles what happens when a dragged UI item is released: each item goes back to its slot in the
 * bar, and care actions for the current dog start (food and water drops, dirt cleaning, scrubbing,
 * bath tools). Scheduled steps are started with Invoke timers. It also moves to the next day,
 * spawns dogs into numbered slots, fills the stats panel and walks a finished dog out. State is
 * shared mainly through PlayerPrefs: "DogArea" selects the current slot, and per-dog keys such as
 * "FoodTask" + slot, "EnergyBar" + slot and "AreaCheck" + slot index the same slot numbers as
 * CharacterTemp, Average and the waypoint arrays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
public partial class GameUI : MonoBehaviour
{
    
    /// <summary>
    /// Dispatches on the released item's name through a chain of separate ifs, each returning that
    /// item to a fixed local position in its bar. The food/water blocks only run when PlayerPrefs
    /// "Breakfast" is 1, and the bath blocks only when "Bath" is 1.
    /// </summary>
    public void DragEnded(string name)
    {
        //ObjcetMove
        if (name == "smashobj1")
        {
            // smashobj1 always snaps back. Each later one snaps back only while the previous
            // checkObj flag is false; for example, smashobj3 returns to x -116.02 only if
            // checkObj2 is false.
            obj1.transform.localPosition = new Vector3(-263, 1, 0);
        }
        if (!checkObj1 && name == "smashobj2")
        {
            obj2.transform.localPosition = new Vector3(-187.78f, 1, 0);
        }
        if (!checkObj2 && name == "smashobj3")
        {
            obj3.transform.localPosition = new Vector3(-116.02f, 1, 0);
        }
        if (!checkObj3 && name == "smashobj4")
        {
            obj4.transform.localPosition = new Vector3(-58.46f, 1, 0);
        }
        if (!checkObj4 && name == "smashobj5")
        {
            obj5.transform.localPosition = new Vector3(18.85f, 1, 0);
        }
        if (!checkObj5 && name == "smashobj6")
        {
            obj6.transform.localPosition = new Vector3(101.243f, 1, 0);
        }
        if (!checkObj6 && name == "smashobj7")
        {
            obj7.transform.localPosition = new Vector3(179.831f, 1, 0);
        }
        if (!checkObj7 && name == "smashobj8")
        {
            obj8.transform.localPosition = new Vector3(276.79f, 1, 0);
        }
        
        if (name=="Shoes")
        {
            // Hiding child 1 and re-enabling the button's own Image restores its idle look. Scale
            // is reset to 1 because dragging may have changed it, and clearing rayshoes ends the
            // shoe drag state.
            sheobtn.transform.GetChild(1).gameObject.SetActive(false);
            sheobtn.GetComponent<Image>().enabled = true;
            sheobtn.transform.localPosition = new Vector3(1, -2, 0);
            sheobtn.transform.localScale = new Vector3(1, 1, 1);
            rayshoes = false;
        }
        if (name == "Glasses")
        {
            glassesbtn.transform.GetChild(1).gameObject.SetActive(false);
            glassesbtn.GetComponent<Image>().enabled = true;
            glassesbtn.transform.localPosition = new Vector3(208, -2, 0);
            glassesbtn.transform.localScale = new Vector3(1, 1, 1);
            rayglasses = false;
        }
        if (name == "Dress")
        {
            dressbtn.transform.GetChild(1).gameObject.SetActive(false);
            dressbtn.GetComponent<Image>().enabled = true;
            dressbtn.transform.localPosition = new Vector3(-198, -2, 0);
            dressbtn.transform.localScale = new Vector3(1, 1, 1);
            raydress = false;
        }

        if(PlayerPrefs.GetInt("Breakfast") == 1)
        {
            // Acts only while checkDragFood is true; Eat() clears it, so after Eat runs this
            // branch is skipped until something sets the flag again.
            if (checkDragFood && name == "Food")
            {
                if (FoodDone)
                {
                    // A completed food drag tips the item over the bowl: it moves to (-108, 400)
                    // at scale 2. Slerp with t = 1 returns the target, so the 70-degree tilt is
                    // applied at once.
                    Eating.transform.localPosition = new Vector3(-108, 400, 0);
                    Eating.transform.localScale = new Vector3(2, 2, 2);

                    // The particle is placed at child 1 of the scene object named "Food" plus the
                    // slot, e.g. DogArea 2 finds "Food2". It is stored in that slot so
                    // FalseParticleFood can destroy it.
                    FoodParticleTemp[PlayerPrefs.GetInt("DogArea")]= Instantiate(FoodParticleObj, GameObject.Find("Food" + PlayerPrefs.GetInt("DogArea")).transform.GetChild(1).position, GameObject.Find("Food" + PlayerPrefs.GetInt("DogArea")).transform.GetChild(1).rotation);
                    Quaternion newRotation = Quaternion.Euler(0, 0, 70);
                    Eating.transform.localRotation = Quaternion.Slerp(Eating.transform.localRotation, newRotation, 1f);
                    FoodDropSound.SetActive(true);
                    FoodValue = 1;
                    // Each drop adds 0.13 to the current dog's stored FoodTask; for example, 0.5
                    // becomes 0.63.
                    PlayerPrefs.SetFloat("FoodTask" + PlayerPrefs.GetInt("DogArea"), PlayerPrefs.GetFloat("FoodTask" + PlayerPrefs.GetInt("DogArea")) + 0.13f);
                    // Invoke looks methods up by their string name, so renaming waitActiveFood or
                    // FalseParticleFood means changing these strings. The item is restored after 4
                    // s.
                    Invoke("waitActiveFood", 2);
                    Invoke("FalseParticleFood", 4);
                    Eating.transform.GetChild(1).gameObject.SetActive(true);
                    Eating.GetComponent<Image>().enabled = false;
                    rayFood = false;
                }
                else
                {
                    // The drag did not finish on the bowl: the item goes back to its bar slot at
                    // scale 1 and the bottom bar is shown again through "BBar".
                    Eating.transform.GetChild(1).gameObject.SetActive(false);
                    Eating.GetComponent<Image>().enabled = true;
                    rayFood = false;
                    Eating.transform.localScale = new Vector3(1, 1, 1);
                    Eating.transform.localPosition = new Vector3(-88.974f, 0.92411f, 0.075891f);
                    BottomBar.GetComponent<Animator>().SetBool("BBar", true);
                }      
            }
            if (checkDragWater && name == "Water")
            {
                if (WaterDone)
                {
                    // Mirrors the food drop using the "Water" + slot object. Note that the scale's
                    // z is set to 0 here.
                    Drinking.transform.localPosition = new Vector3(250, 500, 0);
                    Drinking.transform.localScale = new Vector3(2, 2, 0);
                    Drinking.transform.GetChild(1).gameObject.SetActive(true);
                    Drinking.GetComponent<Image>().enabled = false;       
                    WaterParticleTemp[PlayerPrefs.GetInt("DogArea")]= Instantiate(WaterParticleObj, GameObject.Find("Water" + PlayerPrefs.GetInt("DogArea")).transform.GetChild(1).position, GameObject.Find("Water" + PlayerPrefs.GetInt("DogArea")).transform.GetChild(1).rotation);
                    Quaternion newRotation = Quaternion.Euler(0, 0, 70);
                    WaterDropSound.SetActive(true);
                    Drinking.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, newRotation, 1f);
                    WaterValue = 1;               
                    // Water also adds 0.13 to the same "FoodTask" key as food, so one
                    // food-plus-water round adds 0.26 to that meter.
                    PlayerPrefs.SetFloat("FoodTask" + PlayerPrefs.GetInt("DogArea"), PlayerPrefs.GetFloat("FoodTask" + PlayerPrefs.GetInt("DogArea")) + 0.13f);
                    rayWater = false;
                    Invoke("waitActiveWater", 2);
                    // The water effect is cleared after 3 s, one second before the food effect
                    // would be.
                    Invoke("FalseParticleWater", 3);
                }
                else
                {
                    Drinking.transform.GetChild(1).gameObject.SetActive(false);
                    Drinking.GetComponent<Image>().enabled = true;
                    rayWater = false;
                    Drinking.transform.localScale = new Vector3(1, 1, 0);
                    Drinking.transform.localPosition = new Vector3(79.822f, 0.92411f, 0.075891f);
                    BottomBar.GetComponent<Animator>().SetBool("BBar", true);
                }               
            }
        }
        
        //Body scrub
        if (name == "Cleaner")
        {
            if (SafaiShuru)
            {
                // The dirt child chosen by DirtObjnum under the current area object is replaced by
                // a particle at its position and then hidden. DestroyDirt runs 3.5 s later. Safai
                // returns to x 225 whether or not SafaiShuru was set.
                DirtParticlesTemp[DirtObjnum] = Instantiate(DirtParticle, AreaObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(DirtObjnum).position, AreaObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(DirtObjnum).rotation);
                AreaObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(DirtObjnum).gameObject.SetActive(false);
                Invoke("DestroyDirt", 3.5f);
            }
            Safai.transform.localPosition = new Vector3(225, -2, 0);
        }
       
        if(name== "Scrubber")
        {
            if (KhaarishShuru)
            {
                // Starting a scrub sets "Scrubbing" to 1, shows the touch scrub area and task
                // slider, silences the bark and disables the current dog's ObjectRotator
                // component.
                PlayerPrefs.SetInt("Scrubbing", 1);
                TouchScrubbing.SetActive(true);
                TaskSlideBar.SetActive(true);
                BarkSound.SetActive(false);
                CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<ObjectRotator>().enabled = false;
                
            }
            Khaarish.transform.localPosition = new Vector3(-221, -2, 0);
            TaskSlideBar.GetComponent<Animator>().SetBool("Slider", false);
            Khaarish.transform.GetChild(1).gameObject.SetActive(false);
            Khaarish.GetComponent<Image>().enabled = true;
        }
        
        if(name== "TouchScrub")
        {
            // Releasing the touch area only resets its position. The rest runs once "Scrubbing" is
            // back at 0: the scrub UI is hidden, the dog crossfades to "idle", child 9 is shown
            // with its child 1 hidden, and the task slider's fill goes back to 0.
            TouchScrubbing.transform.localPosition = new Vector3(30, 35.64f, 0);
            ScrubUI = false;
            if (PlayerPrefs.GetInt("Scrubbing") == 0)
            {
                Khaarish.transform.GetChild(1).gameObject.SetActive(false);
                Khaarish.GetComponent<Image>().enabled = true;
                CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("idle", CrossfadeVal);
                BarkSound.SetActive(true);
                CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).gameObject.SetActive(true);
                CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(false);
                TouchScrubbing.SetActive(false);
                TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 0;
            }

        }
        //Bath
        if (PlayerPrefs.GetInt("Bath")==1)
        {
            if(name=="Shower")
            {
                // Shower and Shower2 share the same teardown: sound off, particles off, showerMove
                // cleared. Only their home x positions differ (-224 and 78).
                Shower.transform.GetChild(1).gameObject.SetActive(false);
                Shower.GetComponent<Image>().enabled = true;
                ShowerSound.SetActive(false);
                showerMove = false;
                ShowerParticles.SetActive(false);
                Shower.transform.localPosition = new Vector3(-224, -2, 0);
                Shower.transform.localScale = new Vector3(1, 1, 1);
               
                BottomBar.GetComponent<Animator>().SetBool("BBar", true);
                TaskSlideBar.GetComponent<Animator>().SetBool("Slider", false);
            }
            if (name == "Soap")
            {
                Soap.transform.GetChild(1).gameObject.SetActive(false);
                Soap.GetComponent<Image>().enabled = true;
                Soap.transform.localPosition = new Vector3(-74, -2, 0);
                Soap.transform.localScale = new Vector3(1, 1, 1);
                
                // Every bath tool ends by showing the bottom bar and closing the task slider, so
                // the next tool can be picked.
                BottomBar.GetComponent<Animator>().SetBool("BBar", true);
                TaskSlideBar.GetComponent<Animator>().SetBool("Slider", false);
            }
            if (name == "Shower2")
            {
                Shower2.transform.GetChild(1).gameObject.SetActive(false);
                Shower2.GetComponent<Image>().enabled = true;
                ShowerSound.SetActive(false);
                showerMove = false;
                ShowerParticles.SetActive(false);

                Shower2.transform.localPosition = new Vector3(78, -2, 0);
                Shower2.transform.localScale = new Vector3(1, 1, 1);
                
                BottomBar.GetComponent<Animator>().SetBool("BBar", true);
                TaskSlideBar.GetComponent<Animator>().SetBool("Slider", false);
            }
            if (name == "Towel")
            {
                Towel.transform.GetChild(1).gameObject.SetActive(false);
                Towel.GetComponent<Image>().enabled = true;
                Towel.transform.localPosition = new Vector3(225, -2, 0);
                Towel.transform.localScale = new Vector3(1, 1, 1);
                
                BottomBar.GetComponent<Animator>().SetBool("BBar", true);
                TaskSlideBar.GetComponent<Animator>().SetBool("Slider", false);
                // Image.fillAmount is kept within 0 to 1, so this is true only when the bar is
                // completely full. Bath completion is then recorded, and the energy display under
                // the dog's child 9 is turned to face the camera. The bark follows 1.5 s later.
                if (TaskCompleteBar.GetComponent<Image>().fillAmount == 1)
                {
                    PlayerPrefs.SetInt("BathSlideCompleted", 1);
                    InstantiatedCharacter.transform.GetChild(9).gameObject.SetActive(true);
                    InstantiatedCharacter.transform.GetChild(9).GetChild(0).GetComponent<Animator>().SetBool("EnergyShow", true);
                    InstantiatedCharacter.transform.GetChild(9).GetChild(0).gameObject.SetActive(true);
                    InstantiatedCharacter.transform.GetChild(9).GetChild(0).LookAt(MainCam.transform);
                    Invoke("BarkSoundAndAnim", 1.5f);
                }
            }

        }
        
    }

    void EatingCheck()
    {
        // Once food has been dropped, MoveToEat is scheduled 2 s later, and eats and waypointeat
        // mark the dog as heading to the bowl. FoodValue is not cleared here.
        if(FoodValue==1)
        {
            // With water given too, the dog eats only while it is not on its way to drink, so it
            // eats and drinks one after the other.
            if(WaterValue==0 || !drinks)
            {
                Invoke("MoveToEat", 2f);           
                eats = true;              
                waypointeat = 1;
            }
        }
    }

    void DrinkingCheck()
    {
        if (WaterValue == 1)
        {   
            // Mirror of EatingCheck: the dog heads to water only if no food was given or it is not
            // already on its way to eat.
            if(FoodValue==0 || !eats)
            {
                Invoke("MoveToDrink", 2f);
                drinks = true;              
                waypointdrink= 1;
            }
        }
    }
    /// <summary>
    /// Second half of the towel finish: shows child 1 under the dog's child 9, faces it toward the
    /// camera and turns the bark sound on.
    /// </summary>
    void BarkSoundAndAnim()
    {
        InstantiatedCharacter.transform.GetChild(9).GetChild(1).gameObject.SetActive(true);
        InstantiatedCharacter.transform.GetChild(9).GetChild(1).LookAt(MainCam.transform);
        BarkSound.SetActive(true);
    }
    public void Eat()
    {
        // Does nothing unless CamFunctionality.CamMove is true. Otherwise it shows the food item's
        // child 0 and blocks further food drags by clearing checkDragFood and foodbtn.
        if (CamFunctionality.CamMove)
        {
            Eating.transform.GetChild(0).gameObject.SetActive(true);         
            checkDragFood = false;
            foodbtn = false;
        }
    }
    public void Drink()
    {
        if (CamFunctionality.CamMove)
        {
            // Same gate as Eat; clearing checkDragWater stops DragEnded's water branch from
            // running.
            Drinking.transform.GetChild(0).gameObject.SetActive(true);                     
            checkDragWater = false;
            waterbtn = false;
        }
    }

    /// <summary>
    /// Fills the stats panel for slot i from PlayerPrefs. The name goes to text child 13 and to
    /// "DaynName", and each slider shows its stored value. A key that was never saved reads as 0,
    /// so its slider shows empty.
    /// </summary>
    void CharacterName(int i)
    {
        StatsCanvas.SetActive(true);
        StatsCanvas.transform.GetChild(13).GetComponent<Text>().text = PlayerPrefs.GetString("CharactersName" +i);
        GameObject.Find("DaynName").GetComponent<Text>().text = PlayerPrefs.GetString("CharactersName" + i);

        FoodSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("FoodTask" + i);
        EntertainSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("EntertainTask" + i);
        BathingSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("BathTask" + i);
        TrainSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("TrainTask" + i);
        SearchingSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("SearchTask" + i);
      
    }

    public void NightButton()
    {
        // CompleteCheck must be set before the loop because TaskCompletionCheck does nothing
        // without it. Day is read once so every branch writes the same next day.
        CompleteCheck = true;      
        int Day = PlayerPrefs.GetInt("DaysCount");
        // Uses the count of objects tagged CharacterPlayer as the range of slot indices 0..n-1
        // into Average and the PlayerPrefs keys. The search is repeated on every pass of the loop.
        for (int a = 0; a < GameObject.FindGameObjectsWithTag("CharacterPlayer").Length; a++)
        {
            // A dog whose Average has reached 1 shows the completion popup with a reward text of
            // 250, runs ExperienceCheck and GoldAdd, and gets a chance to be marked for leaving by
            // TaskCompletionCheck.
            if (Average[a] >= 1)
            {        
                TaskCompletedObj.SetActive(true);
                TaskCompletedObj.GetComponent<Animator>().SetBool("Complete",true);
                ExperienceCheck();
                GoldAdd();
                TaskCompletedObj.SetActive(true);
                TaskCompletedObj.transform.GetChild(1).GetComponent<Text>().text = 250.ToString();
                TaskCompletionCheck();

                // Inside this branch Average[a] is already at least 1, so this block runs every
                // time.
                if (PlayerPrefs.GetFloat("EnergyBar" + a) < 1 || Average[a] >= 1)
                {
                    PlayerPrefs.DeleteKey("Waater" + a);
                    PlayerPrefs.DeleteKey("Food" + a);
                    if (PlayerPrefs.GetFloat("FoodTask" + a) == 1)
                    {
                        // Only a completely full food meter is redrawn, somewhere between 0.5 and
                        // 1 (float Random.Range includes both ends). Energy is refilled to 1.
                        PlayerPrefs.SetFloat("FoodTask" + a, UnityEngine.Random.Range(0.5f, 1));
                    }
                    if (PlayerPrefs.GetFloat("EnergyBar" + a) < 1)
                    {
                        PlayerPrefs.SetFloat("EnergyBar" + a, 1);
                    }
                    // The day moves on from the one this press started on, so however many dogs
                    // pass through here, DaysCount goes up by one a night.
                    PlayerPrefs.SetInt("PreviousDay", Day);
                    PlayerPrefs.SetInt("DaysCount", Day + 1);
                }
            }
            else if ((PlayerPrefs.GetFloat("EnergyBar" + a) < 1) && Average[a] <= 1)
            { 
                TaskCompletionCheck();
                if (PlayerPrefs.GetInt("AreaCheck" + a) == 1)
                {
                    PlayerPrefs.DeleteKey("Waater" + a);
                    PlayerPrefs.DeleteKey("Food" + a);
                    PlayerPrefs.SetFloat("FoodTask" + a, UnityEngine.Random.Range(0.25f, 1));
                    if (PlayerPrefs.GetFloat("EnergyBar" + a) < 1)
                    {
                        PlayerPrefs.SetFloat("EnergyBar" + a, 1);
                    }
                    LoadingView.GetComponent<Animator>().SetBool("Load", true);
                    Invoke("LoadFalse", 3);
                    // The IsInvoking check keeps several dogs in this branch from scheduling more
                    // than one ReloadScene. Each of them still schedules its own LoadFalse.
                    if (!IsInvoking("ReloadScene")) Invoke("ReloadScene", 3);
                    PlayerPrefs.SetInt("PreviousDay", Day);
                    PlayerPrefs.SetInt("DaysCount", Day + 1);
                }    
               
            }
            else
            {
                // Any other dog, for example one with full energy and an unfinished Average, only
                // shows the guide text.
                Guide.SetActive(true);
                Guide.GetComponent<Animator>().SetBool("Tutorial",true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Do Some Tasks to Consume Energy then Call it a Day Off ";
            }
        }
        
    }

    void wait()
    {
        // Resets the task bar to empty and shows the bottom bar again.
        TaskCompleteBar.GetComponent<Image>().fillAmount = 0;
        BottomBar.GetComponent<Animator>().SetBool("BBar", true);
    }

    public void waitUpperBar()
    {
        // Switches the top bar from the dog view to the general view: energy and task sliders and
        // the stats button are hidden, experience and coins are shown. "DaynName" gets the day
        // count, the same text CharacterName fills with a dog's name.
        EnergySlider.SetActive(false);
        TaskSlider.SetActive(false);
        ExperienceSlider.SetActive(true);
        CoinsText.SetActive(true);
        StatsButton.SetActive(false);
        GameObject.Find("DaynNameObj").transform.GetChild(1).gameObject.SetActive(true);
        GameObject.Find("DaynName").GetComponent<Text>().text = PlayerPrefs.GetInt("DaysCount").ToString();
        GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
        ButtonMoveSound.GetComponent<AudioSource>().Play();     
    }



    void waitDestroy()
    {
        // Hides the training objects and the training panel's child 0 before the panel itself.
        TrainingOBJ.SetActive(false);
        TrainingHurdleOBJ.SetActive(false);
        DogTrainPanel.transform.GetChild(0).gameObject.SetActive(false);
        DogTrainPanel.SetActive(false);
    }

    void FalseParticleFood()
    {
        // Undoes the food drop: the particle stored for the slot that "DogArea" holds now is
        // destroyed, and the item returns to its bar position at scale 1 with zero rotation.
        Destroy(FoodParticleTemp[PlayerPrefs.GetInt("DogArea")]);
        FoodDropSound.SetActive(false);
        Eating.transform.localPosition = new Vector3(-88.974f, 0.92411f, 0.075891f);
        Eating.transform.localScale = new Vector3(1, 1, 1);
        Quaternion newRotation = Quaternion.Euler(0, 0, 0);
        Eating.transform.localRotation = Quaternion.Slerp(Eating.transform.localRotation, newRotation, 1f);
        Eating.transform.GetChild(1).gameObject.SetActive(false);
        Eating.GetComponent<Image>().enabled = true;
    }

    void FalseParticleWater()
    {
        // Water counterpart of FalseParticleFood; its drop sound is turned off last.
        Destroy(WaterParticleTemp[PlayerPrefs.GetInt("DogArea")]);
        Drinking.transform.localPosition = new Vector3(79.822f, 0.92411f, 0.075891f);
        Drinking.transform.localScale = new Vector3(1, 1, 1);
        Quaternion newRotation = Quaternion.Euler(0, 0, 0);
        Drinking.transform.localRotation = Quaternion.Slerp(Drinking.transform.localRotation, newRotation, 1f);
        Drinking.transform.GetChild(1).gameObject.SetActive(false);
        Drinking.GetComponent<Image>().enabled = true;
        WaterDropSound.SetActive(false);
    }

    int CharacterInstantiateManager(int PreviousValue)
    {
        Debug.Log("Previous Value " + PreviousValue);
        // Scans slots 0 to 9 and fills only the first one that has a bed (BedDetected 1) and is
        // not yet occupied (AreaCheck 0). The break ends the scan after one spawn.
        for (int a = 0; a <= 9; a++)
        {
            if (PlayerPrefs.GetInt("BedDetected" + a) == 1 && PlayerPrefs.GetInt("AreaCheck" + a) == 0)
            {             
                // Integer Random.Range excludes the upper bound, so CharInt is 0..Length-1. If it
                // equals PreviousValue, the method calls itself again. It passes CharInt, which
                // equals PreviousValue, so the draw repeats and the result of that call is
                // returned.
                int CharInt = UnityEngine.Random.Range(0, MyCharacters.Length);
                if (CharInt == PreviousValue)
                {                
                   return CharacterInstantiateManager(CharInt);
                }
                string NameChar = NamesOfCharacter[UnityEngine.Random.Range(0, NamesOfCharacter.Length)];
                PlayerPrefs.SetInt("CharacterTracking" + a, CharInt);
                PlayerPrefs.SetString("CharactersName" + a, NameChar);
                // New dogs start with food between 0.25 and 1, training and bath between 0 and
                // 0.8, and full energy. For example, a TrainTask of 0.3 fills 30% of the train
                // slider.
                PlayerPrefs.SetFloat("FoodTask" + a , UnityEngine.Random.Range(0.25f,1f));
                PlayerPrefs.SetFloat("TrainTask" + a , UnityEngine.Random.Range(0f, 0.8f));
                PlayerPrefs.SetFloat("BathTask" + a , UnityEngine.Random.Range(0f, 0.8f));
                PlayerPrefs.SetFloat("EnergyBar" + a, 1);
                // The prefab chosen through "CharacterTracking" is spawned at that slot's spawn
                // point and parented under InstanceParentObj. It is renamed to the prefab's name,
                // which drops the "(Clone)" suffix Instantiate adds.
                CharacterTemp[a]=Instantiate(MyCharacters[PlayerPrefs.GetInt("CharacterTracking" + a)], CharactersInstanceObj[a].transform.position, CharactersInstanceObj[a].transform.rotation);
                CharacterTemp[a].transform.parent = InstanceParentObj.transform;
                CharacterTemp[a].name = MyCharacters[PlayerPrefs.GetInt("CharacterTracking" + a)].name;
                FoodSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("FoodTask" + a);
                BathingSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("BathTask" + a);
                TrainSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("TrainTask" + a);
                // TotalTaskCalculate runs after the sliders are set, then the arrival dialog opens
                // with the new dog's name.
                TotalTaskCalculate();
                TutorialPanel.SetActive(true);
                TutorialPanel.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetString("CharactersName" + a);
                TutorialPanel.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "A new dog has arrived in your DayCare Center see the tasks which are needed to be completed to make them Cozy at your place";
                TutorialPanel.GetComponent<Animator>().SetBool("Dialouge", true);
                break;
            }
        }
        // Whether or not a dog was spawned, the value handed in is returned.
        return PreviousValue;
    }

    void InitialCharacterInstantiateManager()
    {
        // Tutorial spawn for slot 0 only, needing just BedDetected0; AreaCheck is not checked.
        // Meters are fixed (food 0.75, train and bath 1, energy 1). The dog appears at the
        // tutorial waypoint's first child, the tutorial girl at GirlWayPoint[0], and
        // Tutorialwaypoint 1 starts the tutorial walk.
        if (PlayerPrefs.GetInt("BedDetected0")==1)
        {
            int CharInt = UnityEngine.Random.Range(0, MyCharacters.Length);
            string NameChar = NamesOfCharacter[UnityEngine.Random.Range(0, NamesOfCharacter.Length)];
            PlayerPrefs.SetInt("CharacterTracking0", CharInt);
            PlayerPrefs.SetString("CharactersName0", NameChar);
            PlayerPrefs.SetFloat("FoodTask0", 0.75f);
            PlayerPrefs.SetFloat("TrainTask0", 1f);
            PlayerPrefs.SetFloat("BathTask0", 1f);
            PlayerPrefs.SetFloat("EnergyBar0", 1);      
            CharacterTemp[0]=Instantiate(MyCharacters[PlayerPrefs.GetInt("CharacterTracking0")], TutorialWayPoint.transform.GetChild(0).position, TutorialWayPoint.transform.GetChild(0).rotation);         
            TempGirl = Instantiate(TutorialGirl, GirlWayPoint[0].transform.position, GirlWayPoint[0].transform.rotation);           
            CharacterTemp[0].transform.parent = InstanceParentObj.transform;
            CharacterTemp[0].name = MyCharacters[PlayerPrefs.GetInt("CharacterTracking0")].name;
            FoodSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("FoodTask0");
            BathingSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("BathTask0");
            TrainSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("TrainTask0");
            TotalTaskCalculate();
            Tutorialwaypoint = 1;
        }     
    }

    void TaskCompletionCheck()
    {
        // Runs only after NightButton has set CompleteCheck. A slot qualifies if it is occupied,
        // the shared TaskSlider fill is full and its Average is at least 1. The loop does not
        // stop, so the last qualifying slot sets CompleteCheckValue and wayPointnumber.
        if(CompleteCheck)
        {      
            for (int a = 0; a < GameObject.FindGameObjectsWithTag("CharacterPlayer").Length; a++)
            {
                if (PlayerPrefs.GetInt("AreaCheck" + a) == 1 && TaskSlider.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount >= 1 && Average[a] >= 1)
                {
                    TaskCompletedObj.transform.GetChild(3).GetComponent<Text>().text = PlayerPrefs.GetString("CharactersName" + a);
                    CompleteCheckValue = a;
                    wayPointnumber = 1;             
                }
            }
        }
    }

    void CharacterMoveOut(int i)
    {
        // While wayPointnumber is 1, dog i turns toward WayPoints[i] and steps along its own
        // forward axis, so its path curves rather than going straight. Both steps scale with
        // Time.deltaTime; for example, moveSpeed 2 at 0.02 s per frame moves 0.04 units. It stops
        // within 1 unit of the waypoint.
        if (wayPointnumber == 1)
        {          
            float Distance = (WayPoints[i].transform.position - CharacterTemp[i].transform.position).magnitude;
            if (Distance > 1f)
            {
                Vector3 direction = WayPoints[i].transform.position - CharacterTemp[i].transform.position;
                walkingIn();
                CharacterTemp[i].transform.rotation = Quaternion.Slerp(CharacterTemp[i].transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                CharacterTemp[i].transform.position += CharacterTemp[i].transform.forward * moveSpeed * Time.deltaTime;
            }

            // Once AreaCheck for the dog picked by TaskCompletionCheck reads 0, that dog is
            // destroyed and wayPointnumber returns to 0. This dog may differ from i.
            if (PlayerPrefs.GetInt("AreaCheck" + CompleteCheckValue) == 0)
            {
                Destroy(CharacterTemp[CompleteCheckValue]);
                wayPointnumber = 0;
            }
               
        }
        else
        {
            // With no walk-out in progress, dog i is destroyed at once.
            Destroy(CharacterTemp[i]);
        }
          
    }
}
