using UnityEngine;

/// <summary>
/// Added to the pet by GameUI.Smashing. Each time GameUI reports broken objects in the room, the pet
/// plays its smash reaction and the smash sound, and the report is taken.
/// </summary>
public class CatSmash : MonoBehaviour
{
    void Update()
    {
        if (GameUI.Instance.catbrokenobjs)
        {
            GameUI.Instance.catbrokenobjs = false;
            GetComponent<Animation>().CrossFade("A_smell");
            GameUI.Instance.smashSound.GetComponent<AudioSource>().Play();
        }
    }
}
