/*
 * Turns EasyJoystick move events into animation cross-fades on this object and keeps a static
 * joyStickPressed flag. Handlers are attached in OnEnable and detached in both OnDisable and
 * OnDestroy; removing a delegate that is not attached has no effect. Every joystick updates the
 * flag, but only "Move_Turn_Joystick" changes clips or speed.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour {
    /// <summary>
    /// True while any joystick is moving, and reset on enable and on move end. Being static, it is
    /// shared by all instances.
    /// </summary>
    public static bool joyStickPressed = false;
    
    public GameObject Joysticactive;
    
	void Start () {
        
        
	}
    void OnEnable()
    {
        
        joyStickPressed = false;
        EasyJoystick.On_JoystickMove += On_JoystickMove;
       EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
    }
    void OnDisable()
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    void OnDestroy()
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }
    /// <summary>
    /// On release the idle clip is cross-faded in over 0.2 s, regardless of the DogTrainingControl
    /// pose flags.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        joyStickPressed = false;

        if (move.joystickName == "Move_Turn_Joystick")
        {
            gameObject.GetComponent<Animation>().CrossFade("idle", 0.2f);

        }
    }

    /// <summary>
    /// The first matching axis test wins. y ≥ 0.7 runs at speed (50, 5); y &lt; 0 walks at (50, 5);
    /// x &lt; 0 with y &gt; 0 walks at (50, 5); x &gt; 0 walks at (50, 6); anything else walks
    /// without touching speed. Examples: (0.5, 0.3) walks at (50, 6) and (-0.5, 0.3) walks at (50,
    /// 5).
    /// </summary>
    void On_JoystickMove(MovingJoystick move)
    {
        joyStickPressed = true;

        if (move.joystickName == "Move_Turn_Joystick")
        {
            Debug.Log(DogTrainingControl.changePoseJump);
            if (move.joystickAxis.y >= 0.7f)
            {
                move.joystick.speed = new Vector2(50, 5f);
                // No clip is cross-faded while any crawl, jump, run or walk pose flag on
                // DogTrainingControl is set, leaving the current clip as it is, though the speed
                // is still changed.
                if (!DogTrainingControl.changePoseCrawl && !DogTrainingControl.changePoseJump && !DogTrainingControl.changePoseRun
                    && !DogTrainingControl.changePoseWalk)
                {
                    gameObject.GetComponent<Animation>().CrossFade("run", 0.2f);
                }
                else
                {

                }

            }
            else if (move.joystickAxis.y < 0)
            {
                move.joystick.speed = new Vector2(50, 5f);
                if (!DogTrainingControl.changePoseCrawl && !DogTrainingControl.changePoseJump && !DogTrainingControl.changePoseRun
                    && !DogTrainingControl.changePoseWalk)
                {
                    gameObject.GetComponent<Animation>().CrossFade("walk", 0.2f);
                }

            }
            else if (move.joystickAxis.x < 0 && move.joystickAxis.y < 0)
            {
                move.joystick.speed = new Vector2(50, 5f);
                if (!DogTrainingControl.changePoseCrawl && !DogTrainingControl.changePoseJump && !DogTrainingControl.changePoseRun
                    && !DogTrainingControl.changePoseWalk)
                {
                    gameObject.GetComponent<Animation>().CrossFade("walk", 0.2f);
                }
            }
            else if (move.joystickAxis.x < 0 && move.joystickAxis.y > 0)
            {
                move.joystick.speed = new Vector2(50, 5f);
                if (!DogTrainingControl.changePoseCrawl && !DogTrainingControl.changePoseJump && !DogTrainingControl.changePoseRun
                    && !DogTrainingControl.changePoseWalk)
                {
                    gameObject.GetComponent<Animation>().CrossFade("walk", 0.2f);
                }
            }
            else if (move.joystickAxis.x > 0)
            {
                move.joystick.speed = new Vector2(50, 6f);
                if (!DogTrainingControl.changePoseCrawl && !DogTrainingControl.changePoseJump && !DogTrainingControl.changePoseRun
                    && !DogTrainingControl.changePoseWalk)
                {
                    gameObject.GetComponent<Animation>().CrossFade("walk", 0.2f);
                }
            }
            else
            {
                if (!DogTrainingControl.changePoseCrawl && !DogTrainingControl.changePoseJump && !DogTrainingControl.changePoseRun
                    && !DogTrainingControl.changePoseWalk)
                {
                    gameObject.GetComponent<Animation>().CrossFade("walk", 0.2f);
                }
            }
        }

    }
    /// <summary>
    /// Re-enables the EasyJoystick on Joysticactive by setting isActivated to true.
    /// </summary>
    void WaitActivate()
    {
        Joysticactive.GetComponent<EasyJoystick>().isActivated = true;
    }
}
