/*
 * Drifts the volume of this object's AudioSource at random, ten times a second from the start.
 * Each step adds or subtracts 0.1, 0.2 or 0.3, and the result is pulled back into range before it
 * is applied.
 */
using UnityEngine;

public class ChangeAudioVolume : MonoBehaviour
{
    private float volumeVar;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("Change", 0f, 0.1f);
    }

    void Change()
    {
        int randomVar = Random.Range(0, 6);
        if(randomVar == 0)
        {
            volumeVar += 0.1f;
        }

        if (randomVar == 1)
        {
            volumeVar += 0.2f;
        }

        if (randomVar == 2)
        {
            volumeVar += 0.3f;
        }

        if (randomVar == 3)
        {
            volumeVar -= 0.1f;
        }

        if (randomVar == 4)
        {
            volumeVar -= 0.3f;
        }

        if (randomVar == 5)
        {
            volumeVar -= 0.2f;
        }

        // The value is not clamped to the edge but reset inside it: 0.1 minus 0.3 gives -0.2,
        // which becomes 0.1, and 1.2 becomes 0.9.
        if(volumeVar < 0)
        {
            volumeVar = 0.1f;
        }
        else if(volumeVar > 1)
        {
            volumeVar = 0.9f;
        }
        gameObject.GetComponent<AudioSource>().volume = volumeVar;
    }
}
