/*
 * Fills a stats panel from saved PlayerPrefs values each time it is enabled, and refreshes the
 * play-time text every frame from GameUI.timerFormatted.
 */
using UnityEngine;
using UnityEngine.UI;


public class TotalStatsInfo : MonoBehaviour
{
    public GameObject TimeText;
    public GameObject XPText;
    public GameObject LevelText;
    public GameObject DaysPlayedText;
    public GameObject GoldCollectedText;

    /// <summary>
    /// Runs on every enable, so reopening the panel shows values saved since it was last shown.
    /// </summary>
    void OnEnable()
    {
        // An XP of 0 prints as "0", and 1234 prints as "1234" with no separator.
        XPText.GetComponent<Text>().text = PlayerPrefs.GetInt("CurrentTotalXP").ToString();
        LevelText.GetComponent<Text>().text = (PlayerPrefs.GetInt("CurrentLvl")).ToString();
        DaysPlayedText.GetComponent<Text>().text = (PlayerPrefs.GetInt("DaysCount")).ToString();
        GoldCollectedText.GetComponent<Text>().text = (PlayerPrefs.GetInt("TotalGold")).ToString();
    }
    void Start()
    {

    }
    void Update()
    {
        TimeText.GetComponent<Text>().text = (GameUI.timerFormatted).ToString();
    }
}
