// Replacement for the touch-joystick package the game uses (EasyJoystick, MovingJoystick): while
// activated it reads the finger inside its zone, raises On_JoystickMove with the axis and
// On_JoystickMoveEnd on release, and turns and moves the transform it drives by `speed`
// (x: degrees per second per unit of x axis, y: units per second per unit of y axis).
using UnityEngine;

public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
    public EasyJoystick joystick;
}

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public static event JoystickMoveHandler On_JoystickMove;
    public static event JoystickMoveHandler On_JoystickMoveEnd;

    public string joystickName = "Move_Turn_Joystick";
    public bool isActivated = true;
    public Vector2 speed = new Vector2(50, 5);
    /// <summary>Screen point of the stick's centre and the radius of its zone, in pixels.</summary>
    public Vector2 zoneCentre = new Vector2(160, 160);
    public float zoneRadius = 120;
    public Transform drivenTransform;
    bool moving;

    void Update()
    {
        Vector2 axis = Vector2.zero;
        bool held = false;
        if (isActivated)
            for (int i = 0; i < Input.touchCount && !held; i++)
            {
                Vector2 offset = Input.GetTouch(i).position - zoneCentre;
                if (offset.magnitude <= zoneRadius) { held = true; axis = offset / zoneRadius; }
            }
        var move = new MovingJoystick { joystickName = joystickName, joystickAxis = axis, joystick = this };
        if (held)
        {
            moving = true;
            On_JoystickMove?.Invoke(move);
            if (drivenTransform != null)
            {
                drivenTransform.rotation = drivenTransform.rotation * Quaternion.Euler(0, axis.x * speed.x * Time.deltaTime, 0);
                Vector3 step = drivenTransform.forward * axis.y * speed.y * Time.deltaTime;
                var controller = drivenTransform.GetComponent<CharacterController>();
                if (controller != null && controller.enabled) controller.Move(step); else drivenTransform.position += step;
            }
        }
        else if (moving)
        {
            moving = false;
            On_JoystickMoveEnd?.Invoke(move);
        }
    }
}
