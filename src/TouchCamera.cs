/*
 * Moves an orthographic camera with touch input. One finger pans. Two fingers pan, rotate about
 * the view axis and zoom together. Each frame compares the current touches with the positions
 * stored on the previous frame, and it resets that state whenever the touch count changes.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour{
	Vector2 oldTouchVector;
	float oldTouchDistance;
	/// <summary>
	/// Slot 1 being non-null marks that the last frame was a two-finger gesture.
	/// </summary>
	Vector2?[] oldTouchPositions = new Vector2?[] { null, null };
	
	void Update(){
		if(Input.touchCount == 0){
			oldTouchPositions[0] = null;
			oldTouchPositions[1] = null;
		}else if(Input.touchCount == 1){
			// When coming from zero or two fingers, the frame only records a start point, so there
			// is no jump.
			if(oldTouchPositions[0] == null || oldTouchPositions[1] != null){
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = null;
			}else{
				Vector2 newTouchPosition = Input.GetTouch(0).position;
				// Orthographic size is half the view height, so 2*size/pixelHeight converts pixels
				// to world units.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0]-newTouchPosition) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight*2f));
				oldTouchPositions[0] = newTouchPosition;
			}
		}else{
			if(oldTouchPositions[1] == null){
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = Input.GetTouch(1).position;
				oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
				oldTouchDistance = oldTouchVector.magnitude;
			}else{
				Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth,GetComponent<Camera>().pixelHeight);

				Vector2[] newTouchPositions = {
					Input.GetTouch(0).position,
					Input.GetTouch(1).position
				};
				Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
				float newTouchDistance = newTouchVector.magnitude;
				
				// (sum of touches - screen) is twice the midpoint's offset from the centre. The
				// move centres the camera on the old midpoint before rotating and zooming about
				// it.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));

				// Cross product over both lengths gives the sine of the turn. The clamp keeps Asin
				// in range despite rounding, and dividing by Deg2Rad converts radians to degrees.
				transform.localRotation *= Quaternion.Euler(new Vector3(0, 0, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1, 1)) / Mathf.Deg2Rad));
				
				// Spreading the fingers to twice their distance halves the size, zooming in.
				GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;

				// Moving back by the new midpoint at the new size keeps the pinched point under
				// the fingers.
				transform.position -= transform.TransformDirection((Vector3)((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
				
				oldTouchPositions[0] = newTouchPositions[0];
				oldTouchPositions[1] = newTouchPositions[1];
				oldTouchVector = newTouchVector;
				oldTouchDistance = newTouchDistance;
			}
		}
	}
}
