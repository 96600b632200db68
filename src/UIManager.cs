/*
 * Drives the daily reward button and the chest reward sequence. Update shows a countdown until
 * DailyRewardController reports a reward is due. GrabDailyReward then picks a gold amount, starts
 * the next interval, saves the gold and opens the chest. RewardOpen, triggered from the chest,
 * plays its sound, and 2.5 seconds later RewardTellerDialogue announces the amount kept in
 * roundedReward.
 */
using SgLib;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public DailyRewardController dailyRewardController;
    public Text dailyRewardBtnText;
    public GameObject dailyRewardBtn;
    public GameObject rewardUI;
    public GameObject RewardCollect;
    public GameObject ChestReward;
    public GameObject MenuDogCam;
    int roundedReward;
    void Start()
    {

    }

    void Update()
    {
        // Skipped when rewards are disabled or the button is hidden. t.Hours is only the hours
        // part of the TimeSpan, so a wait of a day or more is shown without its days.
        if (!DailyRewardController.Instance.disable && dailyRewardBtn.activeSelf)
        {
            System.TimeSpan t = DailyRewardController.Instance.TimeUntilReward;
            

            if (t <= System.TimeSpan.Zero)
            {
                dailyRewardBtnText.text = "GRAB YOUR REWARD!";
                rewardUI.GetComponent<Animator>().SetBool("Reward", true);
            }
            else
            {
                dailyRewardBtnText.text = string.Format("REWARD IN {0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
                rewardUI.GetComponent<Animator>().SetBool("Reward", false);
            }
        }

    }
    public void GrabDailyReward()
    {
        // Checks the time again here, so an early press does nothing.
        if (DailyRewardController.Instance.TimeUntilReward <= System.TimeSpan.Zero)
        {
            float randomizeReward =  Random.Range(dailyRewardController.minRewardValue, dailyRewardController.maxRewardValue);
            // The random value is rounded to a whole number, and integer division then cuts it
            // down to a multiple of five. For example, 123.6 rounds to 124, 124 / 5 is 24, and 24
            // * 5 gives 120.
            roundedReward = Mathf.RoundToInt(randomizeReward) / 5 * 5;
            rewardUI.GetComponent<Animator>().SetBool("Reward", false);
            DailyRewardController.Instance.SetNextRewardTime(dailyRewardController.rewardIntervalHours, dailyRewardController.rewardIntervalMinutes, dailyRewardController.rewardIntervalSeconds);

            // Gold is the spendable balance and TotalGold the lifetime total shown on the stats
            // panel; both get the same amount.
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + roundedReward);
            PlayerPrefs.SetInt("TotalGold",  roundedReward + PlayerPrefs.GetInt("TotalGold"));
            
            MenuDogCam.SetActive(false);
            ChestReward.SetActive(true);
            ChestReward.transform.GetChild(0).gameObject.SetActive(true);
            ChestReward.transform.GetChild(0).GetComponent<Animator>().SetBool("RewardAnim", true);

            
        }
    }
    void RewardTellerDialogue()
    {
        RewardCollect.transform.GetChild(0).GetComponent<Text>().text = "Congratulation" + "\n\n" + "You have earned "+ roundedReward + " Coins in Daily Bonus ";
        RewardCollect.SetActive(true);
    }
    public void RewardOpen()
    {
        ChestReward.transform.GetChild(0).GetComponent<AudioSource>().Play();
        ChestReward.transform.GetChild(0).gameObject.SetActive(false);
        ChestReward.transform.GetChild(1).gameObject.SetActive(true);
        // The dialogue reads roundedReward, which GrabDailyReward has to set first.
        Invoke("RewardTellerDialogue", 2.5f);
    }
}
