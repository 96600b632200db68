/*
 * Pans the camera rig with a one-finger drag or a held left mouse button. It does nothing while
 * CamFunctionality.CamMove is set or the TutorialPref key is zero. Each frame the pointer's screen
 * movement since the last frame is scaled to world units using the child camera and turned into
 * the rig's local axes. That offset is added to the rig's position, then x and z are clamped to
 * fixed ranges.
 */
using UnityEngine;

public class MainCamMove : MonoBehaviour
{
	/// <summary>
	/// Slot 0 holds the last pointer position in screen pixels. A drag continues only while slot 1
	/// is null, so a non-null slot 1 makes the next frame re-anchor instead of moving.
	/// </summary>
	Vector2?[] oldTouchPositions = { null, null };
	void Start()
	{
	}
	// Update is called once per frame
	void Update ()
	{
        if (!CamFunctionality.CamMove && PlayerPrefs.GetInt("TutorialPref") != 0)
        {
                if (Input.touchCount == 0 && !Input.GetMouseButton(0))
                {
                    // Lifting every touch and the mouse button clears the anchor, so the next
                    // touch starts without a jump.
                    oldTouchPositions[0] = null;
                    oldTouchPositions[1] = null;
                }

            if (Input.touchCount == 1)
            {
                if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
                {
                    oldTouchPositions[0] = Input.GetTouch(0).position;
                    oldTouchPositions[1] = null;
                }
                else
                {
                    Vector2 newTouchPosition = Input.GetTouch(0).position;

                    // The drag is inverted, so dragging right moves the rig left. For a 10-pixel
                    // drag with orthographic size 5 and pixel height 1000, the offset is 10 * 5 *
                    // 3 / 1000 * 2 = 0.3 units along the rig's local x.
                    transform.position += transform.TransformDirection(((Vector2)(oldTouchPositions[0] - newTouchPosition)) * gameObject.transform.GetChild(0).gameObject.GetComponent<Camera>().orthographicSize * 3 / gameObject.transform.GetChild(0).gameObject.GetComponent<Camera>().pixelHeight * 2);
                    // Only x and z are clamped (x to 177..350, z to 105..238.5); y keeps whatever
                    // the transformed offset gave it.
                    transform.position = new Vector3(Mathf.Clamp(transform.position.x, 177, 350), transform.position.y, Mathf.Clamp(transform.position.z, 105, 238.5F));
                    oldTouchPositions[0] = newTouchPosition;
                }
            }
            else if (Input.GetMouseButton(0))
            {
                // The mouse path mirrors the touch path and runs only when there is not exactly
                // one touch.
                if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
                {
                    oldTouchPositions[0] = Input.mousePosition;
                    oldTouchPositions[1] = null;
                }
                else
                {
                    Vector2 newTouchPosition = Input.mousePosition;
                    transform.position += transform.TransformDirection(((Vector2)(oldTouchPositions[0] - newTouchPosition)) * gameObject.transform.GetChild(0).gameObject.GetComponent<Camera>().orthographicSize * 3 / gameObject.transform.GetChild(0).gameObject.GetComponent<Camera>().pixelHeight * 2);
                    transform.position = new Vector3(Mathf.Clamp(transform.position.x, 177, 350), transform.position.y, Mathf.Clamp(transform.position.z, 105, 238.5F));
                    oldTouchPositions[0] = newTouchPosition;
                }
            }
        }
    }
}
