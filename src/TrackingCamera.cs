/*
 * Drives the tracking exercise: after a four-second countdown the trail is shown and the
 * instantiated character walks through the four FollowObj points in order. It moves only while the
 * screen is touched or the mouse is held over something the camera ray hits. WayPoint holds the
 * stage: 0 before the start and after the finish, 1 to 4 for the point being approached, and 6
 * once the run has ended early. Coming within 12 to 15 units of the current point ends the run and
 * costs a quarter of the energy bar. Reaching the fourth point shows the digging button and
 * deducts energy, which is then saved. With no input the character plays idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrackingCamera : MonoBehaviour {
    public GameObject MainScriptObj;
    public GameObject[] FollowObj;
    public GameObject DiggingButton;
    public GameObject TrackingTrail;
    public GameObject CheckPointParticle;
    /// <summary>
    /// Set true when the first point is reached.
    /// </summary>
    public static bool TrailCheck;
    /// <summary>
    /// Stage number, stored as a float and cast to an array index; it starts at 0.
    /// </summary>
    private float WayPoint;
    public float TotalTime = 4.0f;
    // Use this for initialization
    void Start() {
        // WayPoint is still 0 here, so the countdown starts.
        if (WayPoint == 0) {
            MainScriptObj.GetComponent<GameUI>().countText.gameObject.SetActive(true);
            StartCoroutine(CountDown());
        }
    }

    // Update is called once per frame
    void Update(){
        // The text shows 3, then 2, and is hidden once TotalTime is no longer above 2, two seconds
        // before CountDown starts the walk.
        if (TotalTime > 2.0f) {
            TotalTime -= Time.deltaTime;
            string seconds = Mathf.Floor(TotalTime % 60).ToString("0");
            MainScriptObj.GetComponent<GameUI>().countText.text = seconds;
        } else {
            MainScriptObj.GetComponent<GameUI>().countText.gameObject.SetActive(false);
        }

        // Steering needs one touch or the left mouse button held, a ray from the mouse position
        // that hits a collider, and Track set to 1.
        if (Input.touchCount == 1 || Input.GetMouseButton(0)) {
            RaycastHit Hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out Hit) && PlayerPrefs.GetInt("Track") == 1) {
                // Stages 0 and 6 leave the character still. Otherwise it turns toward
                // FollowObj[WayPoint - 1] and walks at 3 units per second.
                if (WayPoint != 6 && WayPoint != 0) {
                    Transform dog = MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.transform;
                    Vector3 direction = FollowObj[(int)WayPoint - 1].transform.position - dog.position;
                    dog.GetComponent<Animation>().Play("walk");
                    dog.rotation = Quaternion.Slerp(dog.rotation, Quaternion.LookRotation(direction), 2.5f * Time.deltaTime);
                    dog.position += dog.forward * 3f * Time.deltaTime;
                }
                if (WayPoint == 1) {
                    float WayPointcheck = (FollowObj[0].transform.position - MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.transform.position).magnitude;
                    // A distance of 12 to 15 units from the current point ends the run. The
                    // character idles, the bar loses a quarter without being saved, and stage 6
                    // stops all further steering because no branch handles it.
                    if (WayPointcheck > 12 && WayPointcheck < 15) {
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>()["idle"].speed = 1f;
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>().Play("idle");
                        MainScriptObj.GetComponent<GameUI>().EnergyFill.GetComponent<UnityEngine.UI.Image>().fillAmount -= 0.25f;
                        WayPoint = 6;
                    }
                    // Within 1 unit the next point becomes the target, and stage 1 also sets
                    // TrailCheck.
                    if (WayPointcheck < 1) {
                        TrailCheck = true;
                        WayPoint = 2;
                    }
                } else if (WayPoint == 2) {
                    float WayPointcheck = (FollowObj[1].transform.position - MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.transform.position).magnitude;
                    if (WayPointcheck > 12 && WayPointcheck < 15) {
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>()["idle"].speed = 1f;
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>().Play("idle");
                        MainScriptObj.GetComponent<GameUI>().EnergyFill.GetComponent<UnityEngine.UI.Image>().fillAmount -= 0.25f;
                        WayPoint = 6;
                    }
                    if (WayPointcheck < 1) {
                        WayPoint = 3;
                    }
                } else if (WayPoint == 3) {
                    float WayPointcheck = (FollowObj[2].transform.position - MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.transform.position).magnitude;
                    if (WayPointcheck > 12 && WayPointcheck < 15) {
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>()["idle"].speed = 1f;
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>().Play("idle");
                        MainScriptObj.GetComponent<GameUI>().EnergyFill.GetComponent<UnityEngine.UI.Image>().fillAmount -= 0.25f;
                        WayPoint = 6;
                    }
                    if (WayPointcheck < 1) {
                        WayPoint = 4;
                    }
                } else if (WayPoint == 4) {
                    float WayPointcheck = (FollowObj[3].transform.position - MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.transform.position).magnitude;
                    if (WayPointcheck > 12 && WayPointcheck < 15) {
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>()["idle"].speed = 1f;
                        MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>().Play("idle");
                        MainScriptObj.GetComponent<GameUI>().EnergyFill.GetComponent<UnityEngine.UI.Image>().fillAmount -= 0.25f;
                        WayPoint = 6;
                    }
                    // The last point uses a 1.5 unit radius. Reaching it shows the digging button,
                    // takes a quarter of energy through EnergyDeduct and hides the trail. Stage 0
                    // stops steering, and since Start runs only once, the countdown does not
                    // restart.
                    if (WayPointcheck < 1.5f) {
                        DiggingButton.SetActive(true);
                        EnergyDeduct();
                        WayPoint = 0;
                        TrackingTrail.SetActive(false);
                    }
                } else {
                }
            }
        } else {
            // With no input the idle clip plays at normal speed every frame.
            MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>()["idle"].speed = 1f;
            MainScriptObj.GetComponent<GameUI>().InstantiatedCharacter.GetComponent<Animation>().Play("idle");
        }
    }
    /// <summary>
    /// After 4 seconds, begins stage 1 and shows the trail, unless a stage was already set.
    /// </summary>
    private IEnumerator CountDown() {
        yield return new WaitForSeconds(4f);
        if (WayPoint == 0) {
            WayPoint = 1;
            TrackingTrail.SetActive(true);
        }

    }
    /// <summary>
    /// Takes the same quarter as the early-end branch, but also saves the new fill under the
    /// EnergyBar key for the current DogArea.
    /// </summary>
    void EnergyDeduct() {
        GameObject.Find("Canvas").GetComponent<GameUI>().EnergyFill.GetComponent<UnityEngine.UI.Image>().fillAmount -= 0.25f;
        PlayerPrefs.SetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"), GameObject.Find("Canvas").GetComponent<GameUI>().EnergyFill.GetComponent<UnityEngine.UI.Image>().fillAmount);

    }

}
