/*
 * Walks the Target object along the WayPoints chain in FixedUpdate. When the static MoveCheck is
 * set it goes forward from the first point to the fifth, and when it is clear it goes backward
 * from the fifth to the first. The static wayPointnumber holds the 1-based point being approached,
 * and 0 leaves the object still.
 */
using UnityEngine;

public class CatMovement : MonoBehaviour{
    public static bool MoveCheck;
    public GameObject[] WayPoints;
    public static int wayPointnumber;
    public GameObject Target;
    private float moveSpeed = 4.0f;
    private float rotationSpeed = 2.5f;

    void Start() {
        // Start places Target at the first point for a forward walk or at the fifth for a backward
        // one, so WayPoints needs at least five entries.
        if (MoveCheck) {
            Target.transform.position = WayPoints[0].transform.position;
        } else if (!MoveCheck) {
            Target.transform.position = WayPoints[4].transform.position;
        }
    }

    void FixedUpdate() {
        if (wayPointnumber>0) {
            wayPointnumber = HumanMovementControl(wayPointnumber);
        }


    }
    int HumanMovementControl (int waypoints) {
        if (waypoints == wayPointnumber) {
            // The index is 1-based, so wayPointnumber 3 aims at WayPoints[2].
            float distance = (WayPoints[waypoints - 1].transform.position - Target.transform.position).magnitude;
            if (distance > 1f) {
                Vector3 direction = (WayPoints[waypoints - 1].transform.position - Target.transform.position);
                Target.GetComponent<Animation>().CrossFade("walk");
                Target.transform.rotation = Quaternion.Slerp(Target.transform.rotation, Quaternion.LookRotation(direction), 4f * Time.deltaTime);
                Target.transform.position += Target.transform.forward * 5f * Time.deltaTime;
            }
            // Within 1 unit the index steps one along, so 3 becomes 4 going forward or 2 going
            // backward. At the last point of the walk the index stays put and the idle crossfade
            // repeats every frame.
            if (distance < 1f && wayPointnumber == waypoints) {
                if (MoveCheck) {
                    if (wayPointnumber >= 1 && wayPointnumber < 5) {
                        waypoints = wayPointnumber + 1;
                    }
                    if (wayPointnumber == 5) {
                        Target.GetComponent<Animation>().Stop("walk");
                        Target.GetComponent<Animation>().CrossFade("idle");
                    }
                }
                if (!MoveCheck) {
                    if (wayPointnumber <= 5 && wayPointnumber > 1) {
                        waypoints = wayPointnumber - 1;
                    }
                    if (wayPointnumber == 1) {
                        Target.GetComponent<Animation>().Stop("walk");
                        Target.GetComponent<Animation>().CrossFade("idle");
                    }
                }
            }
        }
        return waypoints;
    }



}
