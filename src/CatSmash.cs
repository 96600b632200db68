using UnityEngine;

/// <summary>
/// Added to the pet by GameUI.Smashing. When GameUI reports broken objects in the room, the pet takes
/// the report and, unless it is already at it, sniffs the pieces with the smash sound.
/// </summary>
public class CatSmash : MonoBehaviour
{
    void Update()
    {
        if (GameUI.Instance.catbrokenobjs)
        {
            GameUI.Instance.catbrokenobjs = false;
            if (!GetComponent<Animation>().IsPlaying("A_smell"))
            {
                GetComponent<Animation>().CrossFade("A_smell");
                GameUI.Instance.smashSound.GetComponent<AudioSource>().Play();
            }
        }
    }
}
