/*
 * Runs a timed hurdle-training session for the dog at child 0 of TrainingCharacterParentObj.
 * Enabling the component resets the session and starts a delayed setup coroutine. While the
 * "Train" preference is 1, Update runs a short on-screen countdown. The action methods crossfade
 * clips and, only when their static pose flag is set, schedule ActionControl to clear all four
 * flags 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class DogTrainingControl : MonoBehaviour
{

   
    /// <summary>
    /// Character being trained. Start assigns it, and Update re-reads the same child 0 each frame
    /// during training, so a replaced child is picked up.
    /// </summary>
    GameObject Target;
    string timerFormatted;

    public GameObject TrainingParentObj;
    /// <summary>
    /// Static, so all instances share one count. OnEnable zeroes it and TrainingTotalCountText
    /// shows it out of 10.
    /// </summary>
    public static int CountingHurdles;
    public GameObject MainScriptObj;
    public GameObject DogTrainPanel;
    public GameObject TrainCountingDialogue;

    public GameObject TrainingCharacterParentObj;
    string AnimatorName;

  

    public static string HurdleCheck;
    public static bool changePoseWalk;
    public static bool changePoseRun;
    public static bool changePoseJump;
    public static bool changePoseCrawl;

    private float moveSpeed = 3.0f;
    private float walkSpeed = 1.0f;
    private float rotationSpeed = 2.5f;
   
    public float TotalTime = 4.5f;
    float CrossfadeVal = 0.01f;

    private void OnEnable()
    {
      
        // This overrides the inspector value on every enable. The timer ticks from here down to 1,
        // which gives about 2.5 seconds of countdown.
        TotalTime = 3.5f;
     
        CountingHurdles = 0;
        TrainCountingDialogue.SetActive(false);
        MainScriptObj.GetComponent<GameUI>().countText.gameObject.SetActive(true);
        TaskCompleted = false;

        // The 2-second wait inside CountDown gives Start, which runs after the first OnEnable,
        // time to assign Target before the coroutine uses it.
        StartCoroutine(CountDown());
        PlayerPrefs.SetInt("TrainTutorial",1);

    }

    IEnumerator CountDown()
    {

        yield return new WaitForSeconds(2.0f);
        DogTrainPanel.SetActive(true);
        Target.GetComponent<BoxCollider>().enabled = false;
        // Target must have at least 12 children, or GetChild throws.
        Target.transform.GetChild(11).gameObject.SetActive(true);


        Destroy(Target.GetComponent<Rigidbody>());
        // Looks up an object named "Back" by name, so the scene must hold one with an Animator.
        GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);

       
        StopCoroutine(CountDown());

    }

 



    void Start()
    {
        Target = TrainingCharacterParentObj.transform.GetChild(0).gameObject;

        AnimatorName = TrainingCharacterParentObj.transform.GetChild(0).gameObject.name;


        Target.GetComponent<CharacterController>().enabled = true;
        Target.GetComponent<ObjectRotator>().enabled = false;
        Target.GetComponent<TrainingTrigger>().enabled = true;

       

    }


   
    void Update()
    {


        if (PlayerPrefs.GetInt("Train") == 1)
        {
          
            Target = TrainingCharacterParentObj.transform.GetChild(0).gameObject;
          

          
            if (TotalTime > 1.0f)
            {
                TotalTime = TotalTime - Time.deltaTime;

                TimeSpan timespan = TimeSpan.FromSeconds(TotalTime);

                // TimeSpan.Seconds drops the fraction, so 3.5 shows "3", 2.9 shows "2" and 1.4
                // shows "1".
                timerFormatted = string.Format("{0}", timespan.Seconds);

                MainScriptObj.GetComponent<GameUI>().countText.text = timerFormatted;
                
            }

            // This runs after the digit was written in the same frame, so from 1.5 down the label
            // reads "GO" instead of "1".
            if (TotalTime < 1.5f)
            {
                MainScriptObj.GetComponent<GameUI>().countText.text = "GO";

            }
            // The subtraction stops once TotalTime reaches 1.0 or less, so the value rests just
            // under 1 and the label is hidden on every later frame.
            if (TotalTime < 1.0f)
            {
                
                MainScriptObj.GetComponent<GameUI>().countText.gameObject.SetActive(false);
            }
        
        }

     
    }




   


    public void Jump()
    {
        
        // Unlike the other actions, no clip is crossfaded here; only the flag reset is scheduled.
        if (changePoseJump)
        {
            // Each call made while the flag is set queues another ActionControl, which clears all
            // four flags, not just this one.
            Invoke("ActionControl", 1.5f);
        }
    }
    public void Duck()
    {
        if (changePoseCrawl)
        {
            Invoke("ActionControl", 1.5f);
            // Ducking reuses the "walk" clip.
            Target.GetComponent<Animation>().CrossFade("walk", CrossfadeVal);
        }
    }
    public void WalK()
    {
        if (changePoseWalk)
        {
            Invoke("ActionControl", 1.5f);
            Target.GetComponent<Animation>().CrossFade("walk", CrossfadeVal);
        }
    }
    public void Run()
    {
        if (changePoseRun)
        {
            Invoke("ActionControl", 1.5f);
            Target.GetComponent<Animation>().CrossFade("run", CrossfadeVal);
        }
    }

 
    public void Idle()
    {

        // This runs regardless of any pose flag and schedules no reset.
        Target.GetComponent<Animation>().CrossFade("idle", CrossfadeVal);
    }


    // This function is used for after crossing a hurdle it will reset
    void ActionControl()
    {
        changePoseRun = false;
        changePoseWalk = false;
        changePoseCrawl = false;
        changePoseJump=false;

    }


    void EnergyDeduct()
    {
        // Takes a quarter per call, so a full bar empties after four calls, since Image clamps
        // fillAmount to 0..1. The saved value is read back through the "Canvas" object and keyed
        // by DogArea, e.g. "EnergyBar2".
        MainScriptObj.GetComponent<GameUI>().EnergyFill.GetComponent<Image>().fillAmount -= 0.25f;
        PlayerPrefs.SetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"), GameObject.Find("Canvas").GetComponent<GameUI>().EnergyFill.GetComponent<Image>().fillAmount);
    }

    public void TrainingTotalCountText()
    {

        // Children 0 and 1 must hold Text components. With 7 hurdles they read "7 / 10" and a
        // sentence containing "7/10".
        TrainCountingDialogue.transform.GetChild(0).GetComponent<Text>().text = CountingHurdles + " / 10";
        TrainCountingDialogue.transform.GetChild(1).GetComponent<Text>().text = "Well Done . You Have Completed " + CountingHurdles + "/10 Obsatcles";

        // The text is filled before the dialogue is shown and its animator is flagged.
        TrainCountingDialogue.SetActive(true);

        TrainCountingDialogue.GetComponent<Animator>().SetBool("Counting", true);

    }


    public static bool TaskCompleted = false;



}
