/*
 * Walks the Target character through five waypoints in a direction set by the static MoveCheck.
 * When true it starts at WayPoints[0] and walks up to waypoint 5; when false it starts at
 * WayPoints[4] and walks down to 1. The static wayPointnumber is 1-based and targets
 * WayPoints[wayPointnumber - 1], and a value of 0 keeps the character idle.
 */
using UnityEngine;



public class GuyMovement : MonoBehaviour {
	public static bool MoveCheck;
	public GameObject[] WayPoints;
	public static int wayPointnumber;
	public GameObject Target;
	float moveSpeed = 4f, rotationSpeed = 2.5f;
	void Start () {
		if (MoveCheck) {
			Target.transform.position = WayPoints [0].transform.position;
		} else if (!MoveCheck) {
			Target.transform.position = WayPoints [4].transform.position;
		}
	}
	void FixedUpdate(){
		if (wayPointnumber > 0) {
			wayPointnumber=HumanMovementControl (wayPointnumber);

		}
	}
	/// <summary>
	/// Each physics step turns Target with Slerp and moves it 6 units per second toward the current
	/// waypoint. Once within 1 unit it returns the next number; for example, with MoveCheck true
	/// and 2, it heads for WayPoints[1] and then returns 3. At the last waypoint it keeps returning
	/// the same number and sets speed 0 and randomint 76 every step.
	/// </summary>
	int HumanMovementControl(int waypoints){
		if (waypoints == wayPointnumber) {
			float distance = (WayPoints [waypoints-1].transform.position - Target.transform.position).magnitude;

			if (distance > 1) {
				Vector3 Direction = WayPoints [waypoints-1].transform.position - Target.transform.position;
				Target.GetComponent<Animator> ().SetFloat ("speed", 3f);
				Target.GetComponent<Animator> ().SetInteger ("randomint", 0);
				Target.transform.rotation = Quaternion.Slerp (Target.transform.rotation, Quaternion.LookRotation (Direction), 4f * Time.deltaTime);
				Target.transform.position += Target.transform.forward * 6f * Time.deltaTime;

			}
			if(distance <1 && wayPointnumber == waypoints){
				if (MoveCheck) {
					if (wayPointnumber >= 1 && wayPointnumber <5) {
						waypoints = wayPointnumber + 1;
					} 
					if (wayPointnumber == 5) {
						Target.GetComponent<Animator> ().SetFloat ("speed", 0f);
						Target.GetComponent<Animator> ().SetInteger ("randomint", 76);
					}
				}

				if (!MoveCheck) {
					if (wayPointnumber <= 5 && wayPointnumber > 1) {
						waypoints = wayPointnumber - 1;

					} 
					if (wayPointnumber == 1) {
						Target.GetComponent<Animator> ().SetFloat ("speed", 0f);
						Target.GetComponent<Animator> ().SetInteger ("randomint", 76);
					}
				}

			}

		}
		return waypoints;
	}

}
