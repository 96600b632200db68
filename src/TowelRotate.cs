/*
 * Swings the object back and forth about its local z axis, between +angle and −angle.
 */
using UnityEngine;

public class TowelRotate : MonoBehaviour
{
    private bool RotateTrue;

    public float angle = 40f;
    public float speed = 1.5f;
    Quaternion qStart, qEnd;

    void Start()
    {
        // Read only once here, so a later change to angle has no effect.
        qStart = Quaternion.AngleAxis(angle, Vector3.forward);
        qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);
    }
    void Update()
    {
        // The sine is mapped from −1..1 to 0..1. With speed 1.5, one full swing takes about 4.2
        // seconds.
        transform.localRotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(Time.time * speed) + 1.0f) / 2.0f);
    }
}
