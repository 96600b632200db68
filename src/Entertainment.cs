/*
 * Moves this character between waypoints each frame while the "Entertain" preference is 1, turning
 * it gradually toward the current target and stepping it forward. wayPointnumber acts as a small
 * state machine. State 1 heads to the waypoint indexed by the "DogArea" preference, and states 12
 * to 17 head to EntertainWayPoint[state - 1]. Once within 1 unit of its target, a state draws the
 * next one at random from 12 upward, so state 1 runs only once. Most states play "run"; states 15
 * and 17 play "walk" at the same move speed.
 */
using UnityEngine;

public class Entertainment : MonoBehaviour
{


  
    /// <summary>
    /// Needs at least 17 entries, because state 17 reads index 16. It also needs a valid entry at
    /// every DogArea value that state 1 may use.
    /// </summary>
    public GameObject[] EntertainWayPoint;
    /// <summary>
    /// Starts at 1 and is only ever set to whole numbers from Random.Range, so the float equality
    /// tests below match exactly.
    /// </summary>
    float wayPointnumber = 1;
    /// <summary>
    /// Used as the per-second Slerp factor. At 60 frames per second, each frame turns through about
    /// 1/60 of the remaining angle.
    /// </summary>
    private float rotationSpeed = 1.0f;
    /// <summary>
    /// Units per second along the character's forward axis, the same in every state.
    /// </summary>
    private float moveSpeed = 2.0f;
    

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame; the preference check happens inside.
        Entertainmentfunction();
    }


    void Entertainmentfunction()
    {

        // The preference is read each frame. Clearing it stops the movement but keeps
        // wayPointnumber, so setting it back to 1 resumes toward the same target.
        if (PlayerPrefs.GetInt("Entertain") ==1)
        {
           


            // This is the only state that uses the DogArea preference. It is never chosen again,
            // because every later draw starts at 12.
            if (wayPointnumber == 1)
            {               
                float distance = (EntertainWayPoint[PlayerPrefs.GetInt("DogArea")].transform.position - transform.position).magnitude;//distance between waypoint and player character
                if (distance > 1)
                {
                    // The direction is not normalized, because LookRotation needs only its
                    // heading.
                    Vector3 direction = EntertainWayPoint[PlayerPrefs.GetInt("DogArea")].transform.position - transform.position;
                    gameObject.GetComponent<Animation>()["run"].speed = 1;
                    gameObject.GetComponent<Animation>().Play("run");
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    // The step follows the character's current forward, not the line to the
                    // target, so the path curves while the Slerp turns it toward the waypoint.
                    transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 1)
                {
                    // Random.Range with int bounds leaves out the upper one, so the next state is
                    // one of 12 to 16.
                    wayPointnumber = Random.Range(12, 17);
                }
            }
            
            // The state blocks are separate ifs in ascending order. When a state draws a higher
            // number, that block also runs in the same frame. For example, reaching state 12 and
            // drawing 15 starts walking toward EntertainWayPoint[14] at once. A lower pick waits
            // for the next Update.
            if (wayPointnumber == 12)
            {
                // State n targets index n - 1, so state 12 uses EntertainWayPoint[11].
                float distance = (EntertainWayPoint[11].transform.position - transform.position).magnitude;//distance between waypoint and player character
                if (distance > 1)
                {
                    Vector3 direction = EntertainWayPoint[11].transform.position - transform.position;
                    gameObject.GetComponent<Animation>()["run"].speed = 1;
                    gameObject.GetComponent<Animation>().Play("run");
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 1)
                {
                    // Drawing 12 again makes the next frame find the character still within 1
                    // unit, so it simply draws once more.
                    wayPointnumber = Random.Range(12, 17);
                }
            }

            if (wayPointnumber == 13)
            {
                float distance = (EntertainWayPoint[12].transform.position - transform.position).magnitude;//distance between waypoint and player character
                if (distance > 1)
                {
                    Vector3 direction = EntertainWayPoint[12].transform.position - transform.position;
                  gameObject.GetComponent<Animation>()["run"].speed = 1;
                    gameObject.GetComponent<Animation>().Play("run");
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 1)
                {
                    wayPointnumber = Random.Range(12, 17);
                }
            }

            if (wayPointnumber == 14)
            {

                float distance = (EntertainWayPoint[13].transform.position - transform.position).magnitude;//distance between waypoint and player character
                if (distance > 1)
                {
                    Vector3 direction = EntertainWayPoint[13].transform.position - transform.position;
                    gameObject.GetComponent<Animation>()["run"].speed = 1;
                    gameObject.GetComponent<Animation>().Play("run");
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 1)
                {
                    wayPointnumber = Random.Range(12, 17);
                }
              
            }

            if (wayPointnumber == 15)
            {
                float distance = (EntertainWayPoint[14].transform.position - transform.position).magnitude;//distance between waypoint and player character
                if (distance > 1)
                {
                    Vector3 direction = EntertainWayPoint[14].transform.position - transform.position;
                   // Plays the walk clip but moves at the same moveSpeed as the run states.
                   gameObject.GetComponent<Animation>()["walk"].speed = 1;
                    gameObject.GetComponent<Animation>().Play("walk");
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 1)
                {
                    wayPointnumber = Random.Range(12, 17);
                }

              
            }

            if (wayPointnumber == 16)
            {
                float distance = (EntertainWayPoint[15].transform.position - transform.position).magnitude;//distance between waypoint and player character
                if (distance > 1)
                {
                    Vector3 direction = EntertainWayPoint[15].transform.position - transform.position;
                    gameObject.GetComponent<Animation>()["run"].speed = 1;
                    gameObject.GetComponent<Animation>().Play("run");
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 1)
                {
                    // This is the only draw with upper bound 18, so state 17 is reached only from
                    // state 16.
                    wayPointnumber = Random.Range(12, 18);
                }


            }

            if (wayPointnumber == 17)
            {
                // Targets EntertainWayPoint[16], the highest index any state uses.
                float distance = (EntertainWayPoint[16].transform.position - transform.position).magnitude;//distance between waypoint and player character
                if (distance > 1)
                {
                    Vector3 direction = EntertainWayPoint[16].transform.position - transform.position;
                    gameObject.GetComponent<Animation>()["walk"].speed = 1;
                    gameObject.GetComponent<Animation>().Play("walk");
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                    transform.position = transform.position + transform.forward * moveSpeed * Time.deltaTime;
                }
                if (distance < 1)
                {
                    // From 17 the draw returns to states 12 through 16.
                    wayPointnumber = Random.Range(12, 17);
                }

              
            }


        }



    }

}
