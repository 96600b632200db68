/*
 * Holds a stub for picking tasks by dog area; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TaskController : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
    }
    /// <summary>
    /// Branches on the stored DogArea value, 0 through 9, but no case takes any action. A missing
    /// key reads as 0, and values outside the range match no case.
    /// </summary>
    void RandomTasks()
    {
        switch (PlayerPrefs.GetInt("DogArea"))
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
        }
    }
}
