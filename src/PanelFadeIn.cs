/*
 * On each enable, tints the Image toward blue, alpha included, over two scaled seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelFadeIn : MonoBehaviour
{

    void OnEnable()
    {
        GetComponent<Image>().CrossFadeColor(Color.blue, 2f, false, true);
    }
}
