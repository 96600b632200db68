using UnityEngine;

public class DogBath : MonoBehaviour {
    public GameObject DogBathSlider;
    // Use this for initialization
    void Start(){
       
    }

    // Update is called once per frame
    void Update(){
        // Bath mode is selected when the "Bath" pref equals 1.
        if (PlayerPrefs.GetInt("Bath") == 1) {
            
        }
      
    }

}
