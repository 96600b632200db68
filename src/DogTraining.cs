/*
 * Runs the dog training course: after a countdown, the character cloned under
 * TrainingCharacterInstance is moved each frame through the 1-based WayPoints chain. The point
 * number picks the leg type: points 3k+1 are run legs, points 3k are walk legs, and points 3k+2
 * are obstacle legs seen from the side. The gesture chosen by the Swipe preference, made 1 to 2
 * units before a run point, sends the dog to the obstacle point instead of the walk point.
 * Reaching point 31 or 32 ends the course, shows the energy display and, two seconds later, the
 * hurdle count dialogue. OnEnable and OnDisable reset the course state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
public class DogTraining : MonoBehaviour {
    public GameObject[] WayPoints;
    /// <summary>
    /// Re-read on every HandleWayPoints call from the first child of the object named
    /// TrainingCharacterInstance.
    /// </summary>
    private Transform Target;
    public GameObject TrainingParentObj;
    /// <summary>
    /// 1-based index of the point being approached; 0 means the course has not started, and Update
    /// then skips movement.
    /// </summary>
    private int wayPointnumber;
    string timerFormatted;
    public static bool TaskCompleted;
    /// <summary>
    /// Shown over 10 in the closing dialogue; OnEnable sets it back to 0.
    /// </summary>
    public static float CountingHurdles;
    public GameObject MainScriptObj;
    /// <summary>
    /// Countdown in seconds. Update lowers it until it is no longer above 1, and OnEnable resets it
    /// to 4.5.
    /// </summary>
    public float TotalTime = 4.5f;
    public GameObject DogTrainPanel;
    public GameObject TrainCountingDialogue;
    /// <summary>
    /// Name of the current character object, used as the prefix of every Animator state it
    /// crossfades to, such as that name followed by Run.
    /// </summary>
    string AnimatorName;
    private float CrossfadeVal = 0.25f;
    /// <summary>
    /// moveSpeed drives run legs and untapped obstacle legs, and walkSpeed drives walk legs and
    /// tapped obstacle legs, both in units per second.
    /// </summary>
    private float moveSpeed =3.0f;
    private float walkSpeed = 1.0f;
    private float rotationSpeed = 2.5f;
    /// <summary>
    /// Each pose flag lets its crossfade fire once instead of every frame. The flags are set back
    /// to true when a point is reached, and the run flag, which the final leg leaves cleared, on
    /// every enable.
    /// </summary>
    private bool changePoseWalk = true;
    private bool changePoseRun = true;
    private bool changePoseJump = true;
    private bool changePoseCrawl = true;
    // Use this for initialization
    private void OnEnable() {
        
        TotalTime = 4.5f;
        wayPointnumber = 0;
        changePoseRun = true;
        CountingHurdles = 0;
        TrainCountingDialogue.SetActive(false);
        MainScriptObj.GetComponent<GameUI>().countText.gameObject.SetActive(true);
        TaskCompleted = false;
        // CountDown sets the first point after 3.5 seconds, the same time the timer takes to fall
        // from 4.5 to 1.0, so the dog starts moving as the countdown text is hidden.
        StartCoroutine(CountDown());
        // TrainTutorial at 1 turns on the gesture hint tinting in HandleWayPoints.
        PlayerPrefs.SetInt("TrainTutorial", 1);
    }
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("Train") == 1) {
            if (TotalTime > 1.0f) {
                TotalTime -= Time.deltaTime;
                // Only the whole-seconds part is shown, so a TotalTime of 3.7 displays 3.
                System.TimeSpan time = System.TimeSpan.FromSeconds(TotalTime);
                timerFormatted = string.Format("{0}", (time).Seconds);
                MainScriptObj.GetComponent<GameUI>().countText.text = timerFormatted;
            }
            // Below 1.5 the number just written is replaced by Go in the same frame. Below 1.0 the
            // text is hidden and the timer no longer changes.
            if (TotalTime < 1.5f) {
                MainScriptObj.GetComponent<GameUI>().countText.text = "Go";
            }
            if (TotalTime < 1.0f) {
                MainScriptObj.GetComponent<GameUI>().countText.gameObject.SetActive(false);
            }
            if (wayPointnumber > 0) {
                wayPointnumber = HandleWayPoints(wayPointnumber);
            }
        }
    }
    /// <summary>
    /// Jump sets no Move value, so the Animator keeps the one from the previous pose.
    /// </summary>
    void Jump() {
       
        if (changePoseJump) {
            changePoseJump = false;
            Target.gameObject.GetComponent<Animator>().CrossFade(AnimatorName + "Jump", CrossfadeVal);
        }
    }
    void Duck() {
        if (changePoseCrawl) {
            changePoseCrawl = false;
            // Move is set together with each crossfade: 3.4 for duck, 2.4 for walk and 5 for run.
            Target.gameObject.GetComponent<Animator>().SetFloat("Move", 3.4f);
            Target.gameObject.GetComponent<Animator>().CrossFade(AnimatorName+"Trot", CrossfadeVal);
        }
        
    }
    void WalK() {
        if (changePoseWalk) {
            changePoseWalk = false;
            Target.gameObject.GetComponent<Animator>().SetFloat("Move", 2.4f);
            Target.gameObject.GetComponent<Animator>().CrossFade(AnimatorName + "Walk", CrossfadeVal);
        }
    }
    void Run() {
        if (changePoseRun) {
            changePoseRun = false;
            Target.gameObject.GetComponent<Animator>().SetFloat("Move", 5f);
            Target.gameObject.GetComponent<Animator>().CrossFade(AnimatorName + "Run", CrossfadeVal);
        }
    }
    /// <summary>
    /// Idle has no flag, so it crossfades on every call.
    /// </summary>
    void Idle() {
        Target.gameObject.GetComponent<Animator>().CrossFade(AnimatorName + "IdleBarkingLong", CrossfadeVal);
    }
    /// <summary>
    /// Moves an obstacle point 3k+2 on to the run point 3k+4 for the values 2 to 14, the same skip
    /// of two that HandleWayPoints applies on arrival. Any other index is left as it is.
    /// </summary>
    void WayPointChange() {
        if (wayPointnumber == 2) {
            wayPointnumber = 4;
        } else  if (wayPointnumber == 5) {
            wayPointnumber = 7;
        } else if (wayPointnumber == 8) {
            wayPointnumber = 10;
        }
        else if (wayPointnumber == 11) {
            wayPointnumber = 13;
        }
        else if (wayPointnumber == 14) {
            wayPointnumber = 16;
        }
    }

    /// <summary>
    /// Waits 3.5 seconds, shows the gesture panel and starts the course at point 1 unless a point
    /// was already set.
    /// </summary>
    private IEnumerator CountDown() {
        yield return new WaitForSeconds(3.5f);
        DogTrainPanel.SetActive(true);
        if (wayPointnumber == 0) {
            wayPointnumber = 1;
        }
        StopCoroutine(CountDown());
    }
    /// <summary>
    /// Takes the current index and returns the next one, which Update stores. Update passes
    /// wayPointnumber itself, so the equality check holds on each call from there.
    /// </summary>
    private int HandleWayPoints(int waypoints) {
        if (waypoints == wayPointnumber) {
            Target=GameObject.Find("TrainingCharacterInstance").transform.GetChild(0);
            AnimatorName = GameObject.Find("TrainingCharacterInstance").transform.GetChild(0).gameObject.name;
            if (WayPoints[waypoints - 1] != null && Target!=null) {
                float distance = (WayPoints[waypoints - 1].transform.position - Target.position).magnitude;
                if (distance > 1f) {
                    // Run legs are the points 3k+1 from 1 to 31, plus 32, and the dog runs them
                    // with the back camera view.
                    if (waypoints == 1 || waypoints ==4 || waypoints==7 || waypoints == 10 || waypoints == 13 || waypoints == 16 || waypoints == 19 
                        || waypoints == 22 || waypoints == 25 || waypoints == 28 || waypoints == 31 || waypoints == 32) {
                        Vector3 direction = (WayPoints[waypoints - 1].transform.position - Target.position);
                        Run();
                        Target.rotation = Quaternion.Slerp(Target.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        Target.position += Target.forward * moveSpeed * Time.deltaTime;
                        SmoothFollow.LeftView = false;
                        SmoothFollow.BackView = true;
                        switch (PlayerPrefs.GetInt("Swipe")) {
                            // A matching gesture 1 to 2 units from the run point raises the index
                            // by one, so the dog turns to the obstacle point instead of arriving.
                            // For example, heading for 4 at 1.6 units with the gesture, the index
                            // becomes 5.
                            case 1: if (distance < 2f && distance > 1f && GameUI.Tap && PlayerPrefs.GetInt("Swipe")==1) {
                                    waypoints++;
                                }
                                // With the tutorial on, the hint for the expected gesture is
                                // tinted white and the other two blue: child 2 for tap, child 1
                                // for swipe up and child 3 for swipe down.
                                if (PlayerPrefs.GetInt("TrainTutorial") == 1 && distance>1f) {
                                    DogTrainPanel.transform.GetChild(2).GetComponent<Image>().CrossFadeColor(Color.white, 0.25f, false, true);
                                    DogTrainPanel.transform.GetChild(1).GetComponent<Image>().CrossFadeColor(Color.blue, 0.25f, false, true);
                                    DogTrainPanel.transform.GetChild(3).GetComponent<Image>().CrossFadeColor(Color.blue, 0.25f, false, true);
                                }
                                
                                break;
                            case 2: if (distance < 2f && distance > 1f && GameUI.SwipeUp && PlayerPrefs.GetInt("Swipe") == 2) {
                                    waypoints++;
                                }
                                if (PlayerPrefs.GetInt("TrainTutorial") == 1 && distance > 1f) {
                                    DogTrainPanel.transform.GetChild(1).GetComponent<Image>().CrossFadeColor(Color.white, 0.5f, false, true);
                                    DogTrainPanel.transform.GetChild(2).GetComponent<Image>().CrossFadeColor(Color.blue, 0.25f, false, true);
                                    DogTrainPanel.transform.GetChild(3).GetComponent<Image>().CrossFadeColor(Color.blue, 0.5f, false, true);
                                }
                                break;
                            case 3: if (distance < 2f && distance > 1f && GameUI.SwipeDown && PlayerPrefs.GetInt("Swipe") == 3) {
                                    waypoints++;
                                }
                                if (PlayerPrefs.GetInt("TrainTutorial") == 1 && distance > 1f) {
                                    DogTrainPanel.transform.GetChild(3).GetComponent<Image>().CrossFadeColor(Color.white, 0.5f, false, true);
                                    DogTrainPanel.transform.GetChild(2).GetComponent<Image>().CrossFadeColor(Color.blue, 0.25f, false, true);
                                    DogTrainPanel.transform.GetChild(1).GetComponent<Image>().CrossFadeColor(Color.blue, 0.5f, false, true);
                                }
                                break;
                        }
                    }
                    else if (waypoints%3==0) {
                        Vector3 direction = (WayPoints[waypoints - 1].transform.position - Target.position);
                        // Walk legs lead to the points 3, 6 and so on up to 30.
                        WalK();
                        Target.rotation = Quaternion.Slerp(Target.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                        Target.position += Target.forward * walkSpeed * Time.deltaTime;
                        SmoothFollow.LeftView = false;
                        SmoothFollow.BackView = true;
                    }
                    else if (waypoints == 2 || waypoints == 5 || waypoints == 8 || waypoints == 11 || waypoints == 14 || waypoints == 17 || waypoints == 20 
                        || waypoints == 23 || waypoints == 26 || waypoints == 29) {
                        // Obstacle legs 3k+2 use the side view. A held tap in tap mode slows the
                        // dog to walk speed, otherwise it keeps run speed. The pose follows the
                        // gesture: walk for tap, jump for swipe up within 4 units, and duck for
                        // swipe down.
                        Vector3 direction = (WayPoints[waypoints - 1].transform.position - Target.position);
                        if (GameUI.Tap && PlayerPrefs.GetInt("Swipe") == 1) {
                            Target.rotation = Quaternion.Slerp(Target.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                            Target.position += Target.forward * walkSpeed * Time.deltaTime;
                            SmoothFollow.LeftView = true;
                            SmoothFollow.BackView = false;
                        } else  {
                            Target.rotation = Quaternion.Slerp(Target.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                            Target.position += Target.forward * moveSpeed * Time.deltaTime;
                            SmoothFollow.LeftView = true;
                            SmoothFollow.BackView = false;

                        }
                        switch (PlayerPrefs.GetInt("Swipe")) {
                            case 1: if (distance > 1f && GameUI.Tap && PlayerPrefs.GetInt("Swipe") == 1) {
                                    WalK();
                                }
                                break;
                            case 2: if (distance < 4f && GameUI.SwipeUp && PlayerPrefs.GetInt("Swipe") == 2) {
                                    Jump();
                                }
                                break;
                            case 3: if (distance > 1f && GameUI.SwipeDown && PlayerPrefs.GetInt("Swipe") == 3) {
                                    Duck();
                                }
                                break;
                        }
                    }
                   
                }
                if (distance < 1f) {
                    // Point 31 is reached from the last walk leg or by the skip from 29, and 32
                    // only by a gesture on the leg toward 31. Either point ends the course. The
                    // index is not changed, so this branch runs again every frame while the dog
                    // stays within 1 unit.
                    if (waypoints == 31 || waypoints == 32) {
                        Idle();
                        SmoothFollow.LeftView = false;
                        SmoothFollow.BackView = false;
                        SmoothFollow.FrontView = true;
                        // Child 9 of the character and its first two children are shown, the first
                        // playing its EnergyShow animation, and both are turned toward
                        // TrainingCam.
                        Target.transform.GetChild(9).gameObject.SetActive(true);
                        Target.transform.GetChild(9).GetChild(0).gameObject.SetActive(true);
                        Target.transform.GetChild(9).GetChild(0).GetComponent<Animator>().SetBool("EnergyShow",true);
                        Target.transform.GetChild(9).GetChild(0).LookAt(GameObject.Find("TrainingCam").transform);
                        Target.transform.GetChild(9).GetChild(1).gameObject.SetActive(true);
                        Target.transform.GetChild(9).GetChild(1).LookAt(GameObject.Find("TrainingCam").transform);
                        GameObject.Find("Canvas").GetComponent<GameUI>().BarkSound.SetActive(true);
                        Invoke("TrainingTotalCountText",2.0f);
                        TaskCompleted = true;
                    }else if(waypoints%3==0){
                        // Reaching a walk point 3k moves on to the next run point.
                        waypoints++;
                        changePoseWalk = true;
                    }else{
                        // Reaching a run or obstacle point skips two ahead and frees all pose
                        // flags. Without a gesture the dog goes from 1 to 3 and then 4; with one
                        // it goes from 1 to 2 and then 4, so both paths meet at the next run
                        // point.
                        waypoints += 2;
                        changePoseJump = true;
                        changePoseWalk = true;
                        changePoseCrawl = true;
                        changePoseRun = true;
                    }
                }
            }
           else {
                // Logged when the character or the waypoint is missing; the index then comes back
                // unchanged.
                Debug.Log(Target);
                Debug.Log(WayPoints[waypoints - 1]);

            }
        }
        return waypoints;
    }
    void EnergyDeduct() {
        // Lowers the energy bar by a quarter and stores the new fill under a key for each DogArea.
        // Unity clamps fillAmount to the range 0 to 1, so a full bar reaches 0 after four calls.
        GameObject.Find("Canvas").GetComponent<GameUI>().EnergyFill.GetComponent<Image>().fillAmount -= 0.25f;
        PlayerPrefs.SetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"), GameObject.Find("Canvas").GetComponent<GameUI>().EnergyFill.GetComponent<Image>().fillAmount);
    }
    void TrainingTotalCountText() {
        // The float count prints in its default form, so 3 hurdles reads 3 / 10.
        TrainCountingDialogue.transform.GetChild(0).GetComponent<Text>().text = CountingHurdles+" / 10";
        TrainCountingDialogue.transform.GetChild(1).GetComponent<Text>().text = "Well Done . You Have Completed "+ CountingHurdles + "/10 Obsatcles";
        TrainCountingDialogue.SetActive(true);
        TrainCountingDialogue.GetComponent<Animator>().SetBool("Counting", true);
        // CancelInvoke drops every Invoke still pending on this component, including those queued
        // by later frames of the finish branch.
        CancelInvoke();
    }
    private void OnDisable() {
        // Clears the dialogue animation, hides the panels and the first child of Canvas, and sets
        // the index back to 0.
        TrainCountingDialogue.GetComponent<Animator>().SetBool("Counting", false);
        TrainCountingDialogue.SetActive(false);
        DogTrainPanel.SetActive(false);
        GameObject.Find("Canvas").transform.GetChild(0).gameObject.SetActive(false);
        wayPointnumber = 0;
    }
}
