/*
 * Moves the object around a closed loop of the first four Points, steering and driving forward
 * every frame. WayPoint, from 1 to 4, picks the current target and moves on to the next once the
 * object is within 1 unit. After the fourth point, the object jumps back to the first with its
 * trail switched off for one second, so no streak is drawn across the jump. Points needs at least
 * four entries, and the object needs a TrailRenderer.
 */
using UnityEngine;

public class TrackTrail : MonoBehaviour
{
    public GameObject[] Points;
    /// <summary>
    /// Holds 1 to 4 as a float and is compared with whole numbers below.
    /// </summary>
    float WayPoint;
    float moveSpeed = 4f;
    float rotationSpeed = 2.5f;
    void Start()
    {
        WayPoint = 1f;
    }
    void Update()
    {
        WaypointExecute();
    }

    void TrailActive()
    {
        GetComponent<TrailRenderer>().enabled = true;
    }
    void WaypointExecute()
    {
        if (WayPoint == 1)
        {
            float distance = (Points[0].transform.position - transform.position).magnitude;

            // The object turns gradually through Slerp and always moves along its own forward axis
            // at 4 units per second, so it curves toward the point rather than heading straight at
            // it.
            if (distance > 1f)
            {
                Vector3 direction = Points[0].transform.position - this.transform.position;
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                this.transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }

            // A distance of exactly 1 neither moves the object nor advances the target. The blocks
            // are separate ifs, so after advancing, the next target's block runs in the same
            // frame.
            if (distance < 1f)
            {
                WayPoint = 2f;
            }

        }

        if (WayPoint == 2)
        {
            float distance = (Points[1].transform.position - transform.position).magnitude;

            if (distance > 1f)
            {
                Vector3 direction = Points[1].transform.position - this.transform.position;
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                this.transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            if (distance < 1f)
            {
                WayPoint = 3f;
            }
        }
        if (WayPoint == 3)
        {
            float distance = (Points[2].transform.position - transform.position).magnitude;

            if (distance > 1f)
            {
                Vector3 direction = Points[2].transform.position - this.transform.position;
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                this.transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            if (distance < 1f)
            {
                WayPoint = 4f;
            }
        }

        if (WayPoint == 4)
        {
            float distance = (Points[3].transform.position - transform.position).magnitude;

            if (distance > 1f)
            {
                Vector3 direction = Points[3].transform.position - this.transform.position;
                this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
                this.transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            if (distance < 1f)
            {
                // WayPoint goes back to 1 after the block for 1 has already run, so movement
                // toward Points[0] resumes on the next frame.
                WayPoint = 1f;
                GetComponent<TrailRenderer>().enabled = false;
                transform.position = Points[0].transform.position;
                Invoke("TrailActive", 1f);

            }
        }
    }
}
