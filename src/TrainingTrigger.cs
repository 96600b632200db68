/*
 * Reacts to the training dog entering and leaving hurdle triggers. On entry, while the Train key
 * is 1, the hurdle's tag picks a pose flag, a Swipe value and a DogTrainingControl action, and the
 * camera switches to the back view. Leaving a pose trigger clears the pose flags and records the
 * trigger's name as the hurdle number. Leaving a HurdleCount trigger raises the count, clears the
 * input flags, hides that hurdle's marker and spawns a particle. At the Finish trigger, a count of
 * 10 ends the run and any lower count shows a progress dialogue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class TrainingTrigger : MonoBehaviour
{
    /// <summary>
    /// This array is static and has one slot per hurdle. When a HurdleCount exit happens,
    /// CountingHurdles has to be between 1 and 10, because it is used as the index here.
    /// </summary>
    public static GameObject[] TempParticle = new GameObject[10];
    /// <summary>
    /// Set from the name of the pose trigger exited last; it picks which TrainingWayPoint child
    /// gets its marker hidden.
    /// </summary>
    int hurdleNumber;
    public GameObject HurdleParticle;

    void Start()
    {
        // Cleared at start so no gesture stored earlier carries over.
        PlayerPrefs.DeleteKey("Swipe");
    }

    void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        // Entries are handled only while the Train key is 1; exits are handled regardless.
        if (PlayerPrefs.GetInt("Train") == 1)
        {
            if (other.transform.tag == "Crawling")
            {
                // Swipe stores the gesture for the current hurdle: 1 for walk, 2 for jump, 3 for
                // crawl. It is deleted again on exit. Crawling calls Duck, the crawl handler.
                PlayerPrefs.SetInt("Swipe", 3);
                DogTrainingControl.changePoseCrawl = true;
                DogTrainingControl.HurdleCheck = other.transform.name;
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().Duck();
                SmoothFollow.LeftView = false;
                SmoothFollow.BackView = true;
            }
            if (other.transform.tag == "Jump")
            {
                PlayerPrefs.SetInt("Swipe", 2);
                DogTrainingControl.HurdleCheck = other.transform.name;
                DogTrainingControl.changePoseJump = true;
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().Jump();
                SmoothFollow.LeftView = false;
                SmoothFollow.BackView = true;
            }
            if (other.transform.tag == "Walk")
            {
                PlayerPrefs.SetInt("Swipe", 1);
                DogTrainingControl.HurdleCheck = other.transform.name;
                DogTrainingControl.changePoseWalk = true;
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().WalK();
                SmoothFollow.LeftView = false;
                SmoothFollow.BackView = true;
            }
        }
    }



    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "HurdleCount")
        {
            // The count goes up before it is used as an index. The first hurdle gives count 1,
            // which fills TempParticle[0] at the position of HurdlesObj[0].
            DogTrainingControl.CountingHurdles += 1;
            PlayerPrefs.DeleteKey("Swipe");
            GameUI.SwipeDown = false;
            GameUI.SwipeUp = false;
            GameUI.Tap = false;
            SmoothFollow.LeftView = true;
            SmoothFollow.BackView = false;
            Debug.Log(DogTrainingControl.CountingHurdles);

            // Uses hurdleNumber from the pose trigger exited last, so the dog has to leave the
            // pose trigger before the HurdleCount trigger. Child 1 of that waypoint child is the
            // object hidden here.
            GameObject.Find("TrainingWayPoint").transform.GetChild(hurdleNumber).GetChild(1).gameObject.SetActive(false);
            TempParticle[DogTrainingControl.CountingHurdles - 1] = Instantiate(HurdleParticle, GameObject.Find("TrainingHurdles").GetComponent<RandomHurdleInstance>().HurdlesObj[DogTrainingControl.CountingHurdles - 1].transform.position, Quaternion.LookRotation(Vector3.up));
            GameObject.Find("HurdlesSound").GetComponent<AudioSource>().Play();
        }
        if (other.transform.tag == "Jump" || other.transform.tag == "Walk" || other.transform.tag == "Crawling")
        {
            PlayerPrefs.DeleteKey("Swipe");
            DogTrainingControl.changePoseWalk = false;
            DogTrainingControl.changePoseRun = false;
            DogTrainingControl.changePoseJump = false;
            DogTrainingControl.changePoseCrawl = false;
            Debug.Log(other.transform.tag);
            // Int32.Parse throws if the trigger's name is not an integer, so pose triggers have to
            // be named with numbers.
            hurdleNumber = System.Int32.Parse(other.transform.name);
        }
        if (other.transform.tag == "Finish")
        {
            // The joystick, found by a fixed child path, is switched off. FinishCheck runs 2
            // seconds later to show the totals through DogTrainingControl.
            if (DogTrainingControl.CountingHurdles == 10)
            {

                GameObject.Find("TrainingCharacterInstance").transform.GetChild(0).GetChild(11).GetChild(1).GetComponent<EasyJoystick>().isActivated = false;
                GameObject.Find("10").transform.GetChild(2).gameObject.SetActive(true);
                SmoothFollow.LeftView = false;
                SmoothFollow.FrontView = true;
                Invoke("FinishCheck", 2f);
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().Idle();
                DogTrainingControl.TaskCompleted = true;
                Debug.Log(DogTrainingControl.CountingHurdles);
            }
            // With fewer than 10 hurdles, the dialogue reports progress, such as "You Have
            // Completed 7/10 Obsatcles", and the run goes on.
            if (DogTrainingControl.CountingHurdles < 10)
            {
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().TrainCountingDialogue.transform.GetChild(0).GetComponent<Text>().text = "Complete all obstacles to Finish";
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().TrainCountingDialogue.transform.GetChild(1).GetComponent<Text>().text = " You Have Completed " + DogTrainingControl.CountingHurdles + "/10 Obsatcles";
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().TrainCountingDialogue.SetActive(true);
                GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().TrainCountingDialogue.GetComponent<Animator>().SetBool("Counting", true);
                Debug.Log(DogTrainingControl.CountingHurdles);
            }
        }
    }
    void FinishCheck()
    {
        GameObject.Find("TrainingWayPoint").GetComponent<DogTrainingControl>().TrainingTotalCountText();
    }
    /// <summary>
    /// Destroys the particles spawned during the run when this component is disabled.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < TempParticle.Length; i++)
        {
            Destroy(TempParticle[i]);
        }
    }
}
