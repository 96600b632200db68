using UnityEngine;

/// <summary>
/// Sits on each bed of GameUI.Beds. While the bed is enabled its flag is set in PlayerPrefs, so a dog
/// can be brought into that area. As with CharacterCheck, the key is this object's name,
/// "BedDetected0" to "BedDetected9".
/// </summary>
public class BedCheck : MonoBehaviour
{
    void OnEnable()
    {
        PlayerPrefs.SetInt(this.gameObject.name, 1);
    }
}
