using UnityEngine;

/// <summary>
/// Added to the pet by GameUI.Playing. The pet runs after GameUI's ball and, on reaching it, hits it
/// away with the hit and bounce sounds, then chases it again.
/// </summary>
public class PlayingCat : MonoBehaviour
{
    private float moveSpeed = 3.0f;
    private float rotationSpeed = 2.5f;
    private float hitDistance = 4.0f;

    void Update()
    {
        GameObject ball = GameUI.Instance.Instantiatedball;
        if (ball == null || !ball.activeInHierarchy)
        {
            return;
        }
        Vector3 direction = ball.transform.position - transform.position;
        direction.y = 0;
        if (direction.magnitude > 1f)
        {
            GetComponent<Animation>().Play("run");
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
        }
        else
        {
            GetComponent<Animation>().CrossFade("idle");
            GameUI.Instance.hitballSound.GetComponent<AudioSource>().Play();
            GameUI.Instance.BallBounceSound.SetActive(true);
            ball.transform.position += transform.forward * hitDistance;
        }
    }
}
