/*
 * Runs the upgrade dialogue for five areas, with all progress kept in PlayerPrefs. A UI button
 * passes an area name to ButtonController, which seeds that area's unlock counter, fills in and
 * opens the dialogue, and records the choice in DialogueCheck. The dialogue's buttons then call
 * Yes, which tests gold, CurrentLvl or CurrentXP for that choice and advances the counter, or No,
 * which only closes the dialogue. Enclosure upgrades also spend gold and switch on per-stage
 * objects held by the GameUI component on the object named Canvas, while EnclosureLockCheck fills
 * in the cost and the shortage notice before the player answers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgradings : MonoBehaviour
{
    public GameObject EnclosureButton;
    /// <summary>
    /// Dialogue root. Its child at index 2 carries the title Text, and its Animator's
    /// UpgradeDialogue bool opens the dialogue when true and closes it when false.
    /// </summary>
    public GameObject DialogueUnlock;
    /// <summary>
    /// Which area the open dialogue belongs to: 1 Enclosure, 2 Lobby, 3 Bathroom, 4 Garden, 5
    /// Obstacles. It is set by ButtonController and read by Yes. It starts at 0, which Yes ignores,
    /// and No leaves it unchanged, so a later Yes acts on the last area chosen.
    /// </summary>
    int DialogueCheck;
    /// <summary>
    /// These level fields only feed the dialogue title; the PlayerPrefs keys hold the real progress
    /// and are re-read on every call.
    /// </summary>
    int LobbyLevel;
    int EnclosureLevel;
    int BathroomLevel;
    /// <summary>
    /// Shortage notice. It is shown with a message in its child 0 when gold is below the current
    /// enclosure cost, and hidden otherwise.
    /// </summary>
    public GameObject LockTeller;
    public Text CostText;
    /// <summary>
    /// Lock overlays indexed by enclosure stage. Yes hides entry n when stage n is bought, so the
    /// array needs at least ten entries to reach stage 9.
    /// </summary>
    public GameObject[] AreaLockImg;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Called with an area name; any other name falls to default and does nothing. Each case first
    /// turns a zero counter into 1, because GetInt returns 0 for an absent key, so the stage tests
    /// in Yes start from a stored 1. The dialogue object is activated before its Animator bool is
    /// set to open it.
    /// </summary>
    public void ButtonController(string ButtonName) {
        switch (ButtonName) {
            case "Lobby":
                
                if (PlayerPrefs.GetInt("LobbyUnlock") == 0)
                {
                    PlayerPrefs.SetInt("LobbyUnlock", 1);
                }
                // The title offers the next stage: a stored 1 reads "Unlock Lobby 2".
                LobbyLevel = PlayerPrefs.GetInt("LobbyUnlock") + 1;
                DialogueUnlock.SetActive(true);
                DialogueUnlock.transform.GetChild(2).GetComponent<Text>().text = "Unlock Lobby " + LobbyLevel.ToString();
                DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", true);
                DialogueCheck = 2;
                
                break;
            case "Enclosure":
                if (PlayerPrefs.GetInt("EnclosureUnlock") == 0)
                {
                    PlayerPrefs.SetInt("EnclosureUnlock", 1);
                }
                // Unlike the other areas, this title shows the stored counter itself, so a stored
                // 1 reads "Unlock Enclosure 1".
                EnclosureLevel = PlayerPrefs.GetInt("EnclosureUnlock");
                DialogueUnlock.SetActive(true);
                DialogueUnlock.transform.GetChild(2).GetComponent<Text>().text = "Unlock Enclosure " + EnclosureLevel.ToString();
                DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", true);
                // Fills CostText and the shortage notice from GameUI.LockCheck while the dialogue
                // opens. It reads that static value, not EnclosureUnlock.
                EnclosureLockCheck();
                DialogueCheck = 1;
                
                break;
            case "Bathroom":

                if (PlayerPrefs.GetInt("BathroomUnlock") == 0)
                {
                    PlayerPrefs.SetInt("BathroomUnlock", 1);
                }
                // Same next-stage title as Lobby: a stored 2 reads "Unlock Bathroom 3".
                BathroomLevel = PlayerPrefs.GetInt("BathroomUnlock") + 1;
                DialogueUnlock.SetActive(true);
                DialogueUnlock.transform.GetChild(2).GetComponent<Text>().text = "Unlock Bathroom " + BathroomLevel.ToString();
                DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", true);
                DialogueCheck = 3;
               
                break;
            case "Garden":
                if (PlayerPrefs.GetInt("GardenUnlock") == 0)
                {
                    PlayerPrefs.SetInt("GardenUnlock", 1);
                }
                DialogueUnlock.SetActive(true);
                // The next-stage number is computed inline here, so a stored 3 shows "Unlock
                // Garden 4".
                DialogueUnlock.transform.GetChild(2).GetComponent<Text>().text = "Unlock Garden " + (PlayerPrefs.GetInt("GardenUnlock") + 1).ToString();
                DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", true);
                DialogueCheck = 4;

                break;
            case "Obstacles":
                if (PlayerPrefs.GetInt("ObstacleUnlock") == 0)
                {
                    PlayerPrefs.SetInt("ObstacleUnlock", 1);
                }
                DialogueUnlock.SetActive(true);
                DialogueUnlock.transform.GetChild(2).GetComponent<Text>().text = "Unlock Obstacles " + (PlayerPrefs.GetInt("ObstacleUnlock") + 1).ToString();
                DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", true);
                DialogueCheck = 5;

                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Confirms the choice held in DialogueCheck. Every case sets UpgradeDialogue false in all of
    /// its branches, whether or not anything was bought. A DialogueCheck of 0 or above 5 falls to
    /// default and leaves the dialogue open.
    /// </summary>
    public void Yes() {
        switch (DialogueCheck)
        {
            case 1:
                // Enclosure stages form one else-if chain. Stage n (EnclosureUnlock equal to n,
                // for n from 1 to 9) needs gold of at least its cost: 500, 1000, 1500, 1800, 2200,
                // 2500, 2800, 3000 and 3500. Because the stored stage selects a single branch,
                // each press buys at most one stage.
                if (PlayerPrefs.GetInt("Gold") >= 500 && PlayerPrefs.GetInt("EnclosureUnlock") == 1)
                {
                    // Stage n switches on index n in each of the five GameUI arrays.
                    // GameObject.Find runs again on every line, so an object named Canvas that
                    // carries GameUI must exist.
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[1].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[1].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[1].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[1].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[1].SetActive(true);
                    // The stage advances and the gold is deducted only in PlayerPrefs; the next
                    // press then matches the following branch.
                    PlayerPrefs.SetInt("EnclosureUnlock",2);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 500);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    // Hides this stage's lock overlay. Every array in a branch uses the same index
                    // n.
                    AreaLockImg[1].SetActive(false);

                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 2 && PlayerPrefs.GetInt("Gold") >= 1000)
                {

                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[2].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[2].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[2].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[2].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[2].SetActive(true);
                    PlayerPrefs.SetInt("EnclosureUnlock", 3);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 1000);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[2].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 3 && PlayerPrefs.GetInt("Gold") >= 1500)
                {

                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[3].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[3].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[3].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[3].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[3].SetActive(true);
                    PlayerPrefs.SetInt("EnclosureUnlock", 4);
                    // Example: at stage 3 with 2000 gold, this branch passes because 2000 is at
                    // least 1500, leaving stage 4 and 500 gold.
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 1500);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[3].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 4 && PlayerPrefs.GetInt("Gold") >= 1800)
                {

                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[4].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[4].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[4].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[4].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[4].SetActive(true);
                    PlayerPrefs.SetInt("EnclosureUnlock", 5);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 1800);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[4].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 5 && PlayerPrefs.GetInt("Gold") >= 2200)
                {

                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[5].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[5].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[5].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[5].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[5].SetActive(true);
                    PlayerPrefs.SetInt("EnclosureUnlock", 6);
                    // Every branch subtracts exactly the cost it tested, so gold cannot go below
                    // zero along this path.
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 2200);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[5].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 6 && PlayerPrefs.GetInt("Gold") >= 2500)
                {

                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[6].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[6].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[6].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[6].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[6].SetActive(true);
                    PlayerPrefs.SetInt("EnclosureUnlock", 7);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 2500);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[6].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 7 && PlayerPrefs.GetInt("Gold") >= 2800)
                {

                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[7].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[7].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[7].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[7].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[7].SetActive(true);
                    PlayerPrefs.SetInt("EnclosureUnlock", 8);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 2800);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[7].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 8 && PlayerPrefs.GetInt("Gold") >= 3000)
                {
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[8].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[8].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[8].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[8].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[8].SetActive(true);
                    // Stage 8 moves to 9 at a cost of 3000 and unlocks index 8 of each array.
                    PlayerPrefs.SetInt("EnclosureUnlock", 9);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 3000);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[8].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("EnclosureUnlock") == 9 && PlayerPrefs.GetInt("Gold") >= 3500)
                {

                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaObj[9].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().AreaCheckObj[9].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().FoodObj[9].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().WaterObj[9].SetActive(true);
                    GameObject.Find("Canvas").GetComponent<GameUI>().Beds[9].SetActive(true);
                    // Stage 9 is the last in the chain. Once EnclosureUnlock is 10, every test
                    // fails and only the else branch runs.
                    PlayerPrefs.SetInt("EnclosureUnlock", 10);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 3500);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                    AreaLockImg[9].SetActive(false);
                }
				else
				{
				   // Reached when gold is too low or the stage is outside 1 to 9. Nothing is spent
				   // and nothing is switched on. Example: stage 1 with 400 gold lands here.
				   DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
				}

                break;
            case 2:
                // Lobby stage 2 needs CurrentLvl of at least 4 and 200 gold. It is the only lobby
                // step that costs gold.
                if (PlayerPrefs.GetInt("CurrentLvl") >= 4 && PlayerPrefs.GetInt("LobbyUnlock") == 2 && PlayerPrefs.GetInt("Gold") >= 200)
                {
                    PlayerPrefs.SetInt("LobbyUnlock", 3);
                    PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 200);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                else if(PlayerPrefs.GetFloat("CurrentXP") >= 7 && PlayerPrefs.GetInt("LobbyUnlock") == 3)
                {
                    PlayerPrefs.SetInt("LobbyUnlock", 4);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                else if(PlayerPrefs.GetFloat("CurrentXP") >= 7 && PlayerPrefs.GetInt("LobbyUnlock") == 4)
                {
                    PlayerPrefs.SetInt("LobbyUnlock", 5);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
				else
				{
				   // A stored 1, or any value of 5 or more, matches no branch and only closes the
				   // dialogue.
				   DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
				}
                break;
            case 3:
                // Bathroom, Garden and Obstacles follow one rule. A CurrentXP of at least 4 adds 1
                // to the counter, with no gold cost and no upper bound, so every confirmed press
                // advances again.
                if (PlayerPrefs.GetFloat("CurrentXP") >= 4)
                {
                    // Example: a stored 2 becomes 3, and the next dialogue title reads "Unlock
                    // Bathroom 4".
                    PlayerPrefs.SetInt("BathroomUnlock", PlayerPrefs.GetInt("BathroomUnlock") + 1);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                else
                {
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                break;
            case 4:
                if (PlayerPrefs.GetFloat("CurrentXP") >= 4)
                {
                    PlayerPrefs.SetInt("GardenUnlock", PlayerPrefs.GetInt("GardenUnlock") + 1);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                else
                {
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                break;
            case 5:
                if (PlayerPrefs.GetFloat("CurrentXP") >= 4)
                {
                    PlayerPrefs.SetInt("ObstacleUnlock", PlayerPrefs.GetInt("ObstacleUnlock") + 1);
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                else
                {
                    DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Closes the dialogue without touching DialogueCheck or any PlayerPrefs key.
    /// </summary>
    public void No() {
        DialogueUnlock.GetComponent<Animator>().SetBool("UpgradeDialogue", false);
    }
    /// <summary>
    /// Sets the displayed cost and the shortage notice for GameUI.LockCheck values 1 to 9. It uses
    /// the same costs as the enclosure branches in Yes, so a cost changed in one place must also be
    /// changed in the other. Any other value leaves LockTeller and CostText as they were.
    /// </summary>
    void EnclosureLockCheck() {
        switch (GameUI.LockCheck)
        {
            case 1:
                // Below the cost, the notice appears; at or above it, the notice hides. CostText
                // is set either way. Example: 450 gold in case 1 shows the notice and "500".
                if (PlayerPrefs.GetInt("Gold") < 500)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "500";
                }
                else
                {
                     LockTeller.SetActive(false);
                    CostText.text = "500";
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Gold") < 1000)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "1000";
                }
                else
                {
                    LockTeller.SetActive(false);
                    CostText.text = "1000";
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Gold") < 1500)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "1500";
                }
                else
                {
                    LockTeller.SetActive(false);
                    CostText.text = "1500";
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Gold") < 1800)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "1800";
                }
                else
                {
                    LockTeller.SetActive(false);
                    CostText.text = "1800";
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Gold") < 2200)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "2200";
                }
                else
                {
                    LockTeller.SetActive(false);
                    CostText.text = "2200";
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Gold") < 2500)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "2500";
                }
                else
                {
                    LockTeller.SetActive(false);
                    CostText.text = "2500";
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Gold") < 2800)
                {
                    LockTeller.SetActive(true);
                    // Case 7 uses a different message text, but its test is still gold below 2800.
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "Requires Experince Level 24 to unlock";
                    CostText.text = "2800";
                }
                else
                {
                    LockTeller.SetActive(false);
                    CostText.text = "2800";
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("Gold") < 3000)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "3000";
                }
                else
                {
                   LockTeller.SetActive(false);
                    CostText.text = "3000";
                }
                break;
            case 9:
                // Same pattern for the last cost: below 3500 the notice shows, otherwise it hides,
                // and CostText reads "3500" in both cases.
                if (PlayerPrefs.GetInt("Gold") < 3500)
                {
                    LockTeller.SetActive(true);
                    LockTeller.transform.GetChild(0).GetComponent<Text>().text = "You have Insufficient Gold to unlock";
                    CostText.text = "3500";
                }
                else
                {
                    LockTeller.SetActive(false);
                    CostText.text = "3500";
                }
                break;
            default:
                break;
        }

    }
}
