/*
 * Handles the bath scene's tub choice, tub unlocks and draining, with the state kept in
 * PlayerPrefs. The stored "Bath" key gates both Start and Draining. Start shows the saved tub and
 * its drain object, and marks tubs 2 and 3 as locked while their unlock keys are 0. The tub
 * buttons go through BathTubBuy, which records the pressed tub in TubCheck so that Yes can unlock
 * that tub from the panel. Draining needs the static TowelBoolCheck to be true; it starts the
 * selected tub's drain animation and hides the drain object 6 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bath : MonoBehaviour
{
    /// <summary>
    /// Draining sets this to true once a drain starts. Because it is static, every Bath shares it
    /// and it survives scene loads; nothing in this class resets it.
    /// </summary>
    public static bool DrainConfirm = false;
    /// <summary>
    /// BathTub and BathTubDrain use indexes 0–2 for tubs 1–3, which is TubSelected minus one. Each
    /// array needs at least three entries, or the lookups throw.
    /// </summary>
    public GameObject[] BathTub;
    /// <summary>
    /// For entries 1 and 2, child 0 is shown while that tub is locked.
    /// </summary>
    public GameObject[] TubButtons;
    public GameObject TubActiveButton;
    public GameObject UnlockTubPanel;
    public GameObject RotateDialogue;
    public GameObject DrainButton;
    public GameObject[] BathTubDrain;
    float rotationSpeed;
    bool ButtonCheck;
    bool MissionCompleteBool;
    bool tapCheck;
    /// <summary>
    /// Holds the tub button pressed last, so Yes knows which unlock to buy.
    /// </summary>
    int TubCheck;
    /// <summary>
    /// Draining reads this as its gate and this class never sets it, so another script has to set
    /// it before a drain can start.
    /// </summary>
    public static bool TowelBoolCheck;

    void Start()
    {
        // Nothing runs unless the stored Bath key is 1. Otherwise the tub objects keep their state
        // from the scene.
        if (PlayerPrefs.GetInt("Bath") == 1)
        {
            // A missing TubSelected key reads as 0, so the first visit falls back to tub 1 and
            // saves it.
            if (PlayerPrefs.GetInt("TubSelected") == 0)
            {
                PlayerPrefs.SetInt("TubSelected", 1);
            }
            // Only the chosen tub and its matching drain object are left enabled. A stored value
            // outside 1–3 leaves all of them as the scene placed them.
            if (PlayerPrefs.GetInt("TubSelected") == 1)
            {
                BathTub[0].SetActive(true);
                BathTub[1].SetActive(false);
                BathTub[2].SetActive(false);

                BathTubDrain[0].SetActive(true);
                BathTubDrain[1].SetActive(false);
                BathTubDrain[2].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("TubSelected") == 2)
            {
                BathTub[0].SetActive(false);
                BathTub[1].SetActive(true);
                BathTub[2].SetActive(false);

                BathTubDrain[0].SetActive(false);
                BathTubDrain[1].SetActive(true);
                BathTubDrain[2].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("TubSelected") == 3)
            {
                BathTub[0].SetActive(false);
                BathTub[1].SetActive(false);
                BathTub[2].SetActive(true);

                BathTubDrain[0].SetActive(false);
                BathTubDrain[2].SetActive(true);
                BathTubDrain[1].SetActive(false);
            }
            // A BathTub2 or BathTub3 value of 0 means that tub is locked, so the button's first
            // child is shown as the lock marker. Tub 1 has no such check.
            if (PlayerPrefs.GetInt("BathTub2") == 0)
            {
                TubButtons[1].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                TubButtons[1].transform.GetChild(0).gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("BathTub3") == 0)
            {
                TubButtons[2].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                TubButtons[2].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// If the towel step is not done, this shows the shared dialogue with the task-order message
    /// and starts its Rotates animation instead of draining.
    /// </summary>
    public void Draining() // Button
    {
        if (PlayerPrefs.GetInt("Bath") == 1)
        {
            if (TowelBoolCheck)
            {
                DrainConfirm = true;
                DrainButton.transform.GetChild(0).gameObject.SetActive(false);
                switch (PlayerPrefs.GetInt("TubSelected"))
                {
                    case 1:
                        {
                            DrainButton.transform.GetChild(0).gameObject.SetActive(false);
                            // Setting the Draining bool starts the drain animation, and DrainFalse
                            // hides the whole drain object 6 seconds later. The drain object's
                            // first child is switched on at the same time.
                            BathTubDrain[0].GetComponent<Animator>().SetBool("Draining", true);
                            Invoke("DrainFalse", 6f);
                            BathTubDrain[0].transform.GetChild(0).gameObject.SetActive(true);
                        }
                        break;
                    case 2:
                        {
                            DrainButton.transform.GetChild(0).gameObject.SetActive(false);
                            BathTubDrain[1].GetComponent<Animator>().SetBool("Draining", true);
                            Invoke("DrainFalse", 6f);
                            BathTubDrain[1].transform.GetChild(0).gameObject.SetActive(true);
                        }
                        break;
                    case 3:
                        {
                            DrainButton.transform.GetChild(0).gameObject.SetActive(false);
                            BathTubDrain[2].GetComponent<Animator>().SetBool("Draining", true);
                            Invoke("DrainFalse", 6f);
                            BathTubDrain[2].transform.GetChild(0).gameObject.SetActive(true);
                        }
                        break;
                }
            }
            else
            {
                RotateDialogue.SetActive(true);
                RotateDialogue.transform.GetChild(0).GetComponent<Text>().text = "Drains before toweling , complete rest of tasks";
                RotateDialogue.GetComponent<Animator>().SetBool("Rotates", true);
            }
        }
    }
    /// <summary>
    /// TubSelected is read again when the call fires, so a tub switch during the 6-second delay
    /// hides the drain of the newly selected tub.
    /// </summary>
    void DrainFalse()
    {
        switch (PlayerPrefs.GetInt("TubSelected"))
        {
            case 1:
                BathTubDrain[0].SetActive(false);
                
                break;
            case 2:
                BathTubDrain[1].SetActive(false);

                break;
            case 3:
                BathTubDrain[2].SetActive(false);

                break;
        }
    }
    /// <summary>
    /// Tub 1 can always be selected. Tubs 2 and 3 open the unlock panel while their BathTubN key is
    /// 0 and switch only once it is 1. Pressing the tub that is already active does nothing.
    /// </summary>
    public void BathTubBuy(int count) // Button   
    {
        // Stored before anything else, so Yes acts on the tub whose panel was just opened.
        TubCheck = count;
        switch (count)
        {
            case 1:
                if (!BathTub[0].activeInHierarchy)
                {
                    BathTub[0].SetActive(true);
                    BathTub[1].SetActive(false);
                    BathTub[2].SetActive(false);

                    BathTubDrain[0].SetActive(true);
                    BathTubDrain[1].SetActive(false);
                    BathTubDrain[2].SetActive(false);
                    PlayerPrefs.SetInt("TubSelected", 1);
                }
                break;
            case 2:
                {
                    // The key is built from count, so count 2 reads "BathTub2".
                    if (PlayerPrefs.GetInt("BathTub" + count) == 0)
                    {
                        UnlockTubPanel.SetActive(true);
                    }
                    if (!BathTub[1].activeInHierarchy && PlayerPrefs.GetInt("BathTub" + count) == 1)
                    {
                        TubButtons[1].transform.GetChild(0).gameObject.SetActive(false);
                        BathTub[0].SetActive(false);
                        BathTub[1].SetActive(true);
                        BathTub[2].SetActive(false);

                        BathTubDrain[0].SetActive(false);
                        BathTubDrain[1].SetActive(true);
                        BathTubDrain[2].SetActive(false);

                        PlayerPrefs.SetInt("TubSelected", 2);
                    }
                }
                break;
            case 3:
                {
                    if (PlayerPrefs.GetInt("BathTub" + count) == 0)
                    {
                        UnlockTubPanel.SetActive(true);
                    }
                    if (!BathTub[2].activeInHierarchy && PlayerPrefs.GetInt("BathTub" + count) == 1)
                    {
                        TubButtons[2].transform.GetChild(0).gameObject.SetActive(false);
                        BathTub[0].SetActive(false);
                        BathTub[1].SetActive(false);
                        BathTub[2].SetActive(true);

                        BathTubDrain[0].SetActive(false);
                        BathTubDrain[1].SetActive(false);
                        BathTubDrain[2].SetActive(true);
                        PlayerPrefs.SetInt("TubSelected", 3);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Flips ButtonCheck and sends the new value to the BathTubb bool on all three button
    /// animators. The first press sets true and the second sets false.
    /// </summary>
    public void BathTubButtonsActive() // Button
    {
        if (ButtonCheck)
        {
            ButtonCheck = false;
        }
        else
        {
            ButtonCheck = true;
        }
        if (ButtonCheck)
        {
            TubButtons[0].GetComponent<Animator>().SetBool("BathTubb", true);
            TubButtons[1].GetComponent<Animator>().SetBool("BathTubb", true);
            TubButtons[2].GetComponent<Animator>().SetBool("BathTubb", true);
        }
        else
        {
            TubButtons[0].GetComponent<Animator>().SetBool("BathTubb", false);
            TubButtons[1].GetComponent<Animator>().SetBool("BathTubb", false);
            TubButtons[2].GetComponent<Animator>().SetBool("BathTubb", false);
        }
    }
    /// <summary>
    /// Tub 2 needs at least 500 Gold and tub 3 at least 1000. On success only the BathTubN flag is
    /// written, so the tub is selected on the next button press. The panel closes either way.
    /// </summary>
    public void Yes() // Button
    {
        if (TubCheck == 2)
        {
            if (PlayerPrefs.GetInt("BathTub2") == 0 && PlayerPrefs.GetInt("Gold") >= 500)
            {
                PlayerPrefs.SetInt("BathTub2", 1);
            }
            else
            {
                RotateDialogue.SetActive(true);
                RotateDialogue.transform.GetChild(0).GetComponent<Text>().text = "500 Gold required to unlock";
                RotateDialogue.GetComponent<Animator>().SetBool("Rotates", true);
            }
        }
        if (TubCheck == 3)
        {
            if (PlayerPrefs.GetInt("BathTub3") == 0 && PlayerPrefs.GetInt("Gold") >= 1000)
            {
                PlayerPrefs.SetInt("BathTub3", 1);
            }
            else
            {
                RotateDialogue.SetActive(true);
                RotateDialogue.transform.GetChild(0).GetComponent<Text>().text = "1000 Gold required to unlock";
                RotateDialogue.GetComponent<Animator>().SetBool("Rotates", true);
            }
        }
        UnlockTubPanel.SetActive(false);
    }
    public void No() // Button
    {
        UnlockTubPanel.SetActive(false);
    }
    /// <summary>
    /// Only clears the animator bool; RotateDialogue itself stays active.
    /// </summary>
    public void RotateDialogueFalse() // Button
    {
        RotateDialogue.GetComponent<Animator>().SetBool("Rotates", false);
    }
}
