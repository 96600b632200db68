using UnityEngine;

public class DogLearning : MonoBehaviour {
    public GameObject[] GestureButtons;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("Learn") == 1) {
            
        }
    }
    /// <summary>
    /// These are public so they can be hooked to UI button click events.
    /// </summary>
    public void Gesture1() {
        
    }
    public void Gesture2() {
        
    }
    public void Gesture3() {
        
    }
    public void Gesture4() {
        
    }
    public void Gesture5() {
        
    }
}
