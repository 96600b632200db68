using UnityEngine;

/// <summary>
/// Turns the dog about its vertical axis while a finger that went down on it drags sideways.
/// GameUI and DogTrainingControl switch it off while the dog must keep still.
/// </summary>
public class ObjectRotator : MonoBehaviour
{
    public float rotationSpeed = 0.5f;
    bool dragging;
    float lastX;

    void Update()
    {
        if (Input.touchCount == 0 && !Input.GetMouseButton(0))
        {
            dragging = false;
            return;
        }
        if (!dragging)
        {
            // The drag only starts on a finger that lands on this dog's collider.
            RaycastHit hit;
            if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == gameObject)
            {
                dragging = true;
                lastX = Input.mousePosition.x;
            }
            return;
        }
        // Dragging right turns the dog to the left, as if the finger pushed its near side.
        transform.rotation = Quaternion.Euler(0, -(Input.mousePosition.x - lastX) * rotationSpeed, 0) * transform.rotation;
        lastX = Input.mousePosition.x;
    }
}
