using UnityEngine;

/// <summary>
/// Camera mode shared by GameUI and MainCamMove. CamMove is true while the camera is held at a dog
/// area or task view, which stops the lobby drag; ReceptionBarCheck is cleared when leaving an area.
/// On the main camera, a tap in the lobby on a dog area where a dog is chooses that area ("DogArea")
/// and enters it as the Breakfast button does.
/// </summary>
public class CamFunctionality : MonoBehaviour
{
    public static bool CamMove;
    public static bool ReceptionBarCheck;
    /// <summary>A press lifted farther than this many pixels from where it began is a drag.</summary>
    public float tapDistance = 10f;
    private Vector3 pressedAt;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressedAt = Input.mousePosition;
        }
        if (!Input.GetMouseButtonUp(0) || (Input.mousePosition - pressedAt).magnitude > tapDistance)
        {
            return;
        }
        if (CamMove || PlayerPrefs.GetInt("Main") != 1 || PlayerPrefs.GetInt("TutorialPref") < 3)
        {
            return;
        }
        // The tap may land on the dog or its bowls; the area is the trigger AreaCheckN beneath them,
        // whose flag is 1 while a dog is in it. A locked area's trigger is switched off.
        foreach (RaycastHit hit in Physics.RaycastAll(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition)))
        {
            string area = hit.collider.name;
            if (area.StartsWith("AreaCheck") && PlayerPrefs.GetInt(area) == 1)
            {
                PlayerPrefs.SetInt("DogArea", int.Parse(area.Substring("AreaCheck".Length)));
                if (PlayerPrefs.GetInt("TutorialPref") == 6)
                {
                    PlayerPrefs.SetInt("TutorialPref", 7);
                }
                GameUI.Instance.Breakfast();
                return;
            }
        }
    }
}
