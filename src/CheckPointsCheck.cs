/*
 * Hides this checkpoint when a collider tagged CharacterPlayer enters and its name, read as an
 * integer, equals the running count plus one. Any other entry leaves the count as it was.
 */
using UnityEngine;

public class CheckPointsCheck : MonoBehaviour{
    private int number;
    private int count;
    // Use this for initialization
    void Start(){
        number = 0;
        count = 0;
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag=="CharacterPlayer") {
            // int.Parse throws on a name that is not a plain integer.
            number = int.Parse(other.gameObject.name);
            count++;
            if (number == count) {
                this.gameObject.SetActive(false);
            }
            else {
                count--;
            }
            Debug.Log("WayPoint Number " + count);
            Debug.Log("CheckPointNumber " + number);
        }
    }
}
