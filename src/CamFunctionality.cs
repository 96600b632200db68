/// <summary>
/// Camera mode shared by GameUI and MainCamMove. CamMove is true while the camera is held at a dog
/// area or task view, which stops the lobby drag; ReceptionBarCheck is cleared when leaving an area.
/// </summary>
public static class CamFunctionality
{
    public static bool CamMove;
    public static bool ReceptionBarCheck;
}
