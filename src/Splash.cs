/*
 * Shows a running-dog loading animation and then opens the MainMenu scene. Start resets the time
 * scale and keeps the screen awake; Update adds 15 per second to a counter, so the menu loads
 * after about 6.7 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    float currentAmount;
    float speed;
    public GameObject DogAnimate;
    public GameObject Admob;
    
    void Start()
    {
        Time.timeScale = 1f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        currentAmount = 0f;
        speed = 15f;
    }
    void Update()
    {
        if (currentAmount < 100f)
        {
            currentAmount += speed * Time.deltaTime;
            DogAnimate.GetComponent<Animator>().SetTrigger("runLoad");
        }
        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
