/*
 * On each enable, fades the Image's alpha to zero over one scaled second.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelFadeOut : MonoBehaviour
{

    void OnEnable()
    {
        GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
    }
}
