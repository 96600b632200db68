/*
 * When enabled with the Train preference at 1, clones the character picked for the current DogArea
 * under ParentInstance and turns its CharacterController on. Disabling destroys ParentInstance's
 * first child.
 */
using UnityEngine;

public class CharacterInstanceTraining : MonoBehaviour {
    public GameObject[] Characters;
    private GameObject Dummy;
    public GameObject ParentInstance;

    void OnEnable() {
        if (PlayerPrefs.GetInt("Train") == 1) {
            Dummy = Instantiate(Characters[PlayerPrefs.GetInt("CharacterTracking" + PlayerPrefs.GetInt("DogArea"))], this.transform.position, this.transform.rotation);
            // Giving the clone its prefab's name drops the "(Clone)" suffix that Unity adds.
            Dummy.name = Characters[PlayerPrefs.GetInt("CharacterTracking" + PlayerPrefs.GetInt("DogArea"))].name;
            Dummy.transform.parent = ParentInstance.transform;
            Start();
        }
    }

    void Start(){
        if (Dummy != null) {
            Dummy.GetComponent<CharacterController>().enabled = true;
        }
    }
    private void OnDisable() {
        if (ParentInstance.transform.childCount > 0) Destroy(ParentInstance.transform.GetChild(0).gameObject);
    }
}
