/*
 * Drives the main menu. On load it plays the buttons' entry animations, shows the stored gold and
 * restores the sound and music mute states from PlayerPrefs. Button handlers then toggle those
 * states, open external pages, run the quit dialog and chest reward, or start the game. The two
 * mute keys use opposite senses: Sound 1 means audible, while Music 1 means muted. Start, the
 * toggle handlers and the Active/DeActive object pairs must all keep to that. Play runs the exit
 * animations and schedules LoadScene two seconds later, which loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour
{
	public GameObject ButtonSound;
	public GameObject SoundButtonActive, SoundButtonDeActive;
	public GameObject MusicActive, MusicDeActive;
	public GameObject LoadingView;
	string AnimatorName;
	public GameObject SettingBOff, SettingBOn;
	public GameObject Loading;
	public GameObject Admob;
	public GameObject MenuDog, MenuDog1;
	public GameObject QuitDialouge;
	public GameObject RewardCollectTeller;
	public GameObject ChestReward;
	public GameObject MenuDogCam;
	public GameObject CoinText;
	public GameObject ScratchSound;
	public GameObject CoinCollectSound;
	public GameObject NoAdsButton;
	string[] NamesOfAnimations = { "Idle", "SitToIdle", "SitIdleLong", "IdleToSit", "SitScratch", "LayIdle" };
	float CrossfadeVal = 0.25f;

	void Awake()
	{
		// This is set in Awake so the loading panel starts animating before any Start runs; Play
		// later sets it back to false.
		LoadingView.GetComponent<Animator>().SetBool("Load", true);
	}
	void Start()
	{
		// Invoke timers follow timeScale, so the delayed LoadScene and CoinsAdding calls only fire
		// if time runs normally here.
		Time.timeScale = 1;
		//show Menu elments starts
		if (AppodealDemo.instance)
		{
			AppodealDemo.instance.ShowBanner();
		}
		MenuDog.SetActive(true);
		MenuDog1.SetActive(true);
		//show Menu elments Ends

		//screen sleep timer
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		///<summary>
		///calling the animations
		///</summary>
		SettingBOn.GetComponent<Animator>().SetBool("Setting", true);
		SettingBOff.GetComponent<Animator>().SetBool("Setting", true);
		// GameObject.Find only returns active objects, so Rate, MoreApps, Play and
		// ButtonsMoveSound must be active and uniquely named when Start runs.
		GameObject.Find("Rate").GetComponent<Animator>().SetBool("Rating", true);
		GameObject.Find("MoreApps").GetComponent<Animator>().SetBool("More", true);
		GameObject.Find("Play").GetComponent<Animator>().SetBool("Play", true);
		NoAdsButton.GetComponent<Animator>().SetBool("Noads", true);
		// Gold is read here and again in RewardGrab; any other change to it does not refresh this
		// text.
		CoinText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
		///<summary>
		///Sound muting functionality
		///</summary>
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			// Sound 0 mutes the button AudioSource and shows the DeActive button. A missing key
			// also reads as 0, so sound starts muted by default.
			ButtonSound.GetComponent<AudioSource>().mute = true;
			SoundButtonActive.SetActive(false);
			SoundButtonDeActive.SetActive(true);
		}
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			ButtonSound.GetComponent<AudioSource>().mute = false;
			SoundButtonActive.SetActive(true);
			SoundButtonDeActive.SetActive(false);

		}
		///<summary>
		///Music muting functionality
		///</summary>
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			// Music uses the opposite sense. A value of 1 mutes the MainCamera-tagged AudioSource,
			// and 0, the missing-key default, leaves music audible.
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().mute = true;
			MusicActive.SetActive(false);
			MusicDeActive.SetActive(true);

		}
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().mute = false;
			MusicActive.SetActive(true);
			MusicDeActive.SetActive(false);

		}

		GameObject.Find("ButtonsMoveSound").GetComponent<AudioSource>().Play();

	}

	void LateUpdate()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Android's back key arrives as KeyCode.Escape. GetKey stays true while held, so the
			// dialog is re-shown every frame until release.
			if (Input.GetKey(KeyCode.Escape))
			{
				QuitDialouge.SetActive(true);
				QuitDialouge.GetComponent<Animator>().SetBool("quit", true);
				return;
			}
			if (Input.GetKey(KeyCode.Home))
			{
				Application.Quit();
			}
		}
	}//Late Update function ends
	 ///<summary>
	 ///sound button function
	 ///</summary>
	public void SoundActive()
	{
		// Writes 0, the value Start treats as muted, so this setting survives into the next load.
		PlayerPrefs.SetInt("Sound", 0);
		ButtonSound.GetComponent<AudioSource>().mute = true;
		SoundButtonActive.SetActive(false);
		SoundButtonDeActive.SetActive(true);
		SoundButtonDeActive.GetComponent<Animator>().SetBool("Sound", true);
	}//sound active function ends
	public void SoundDeActive()
	{
		PlayerPrefs.SetInt("Sound", 1);
		ButtonSound.GetComponent<AudioSource>().mute = false;
		SoundButtonActive.SetActive(true);
		SoundButtonDeActive.SetActive(false);
		// The click plays only after unmuting, so turning sound on is itself audible.
		ButtonSound.GetComponent<AudioSource>().Play();
		SoundButtonActive.GetComponent<Animator>().SetBool("Sound", true);
	}//sound deactive function ends
	 ///<summary>
	 ///functioning of button
	 ///</summary>
	public void Play()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		SettingBOn.GetComponent<Animator>().SetBool("Setting", false);
		SettingBOff.GetComponent<Animator>().SetBool("Setting", false);
		GameObject.Find("Rate").GetComponent<Animator>().SetBool("Rating", false);
		GameObject.Find("MoreApps").GetComponent<Animator>().SetBool("More", false);
		GameObject.Find("Play").GetComponent<Animator>().SetBool("Play", false);
		NoAdsButton.GetComponent<Animator>().SetBool("Noads", false);
		LoadingView.GetComponent<Animator>().SetBool("Load", false);
		MenuDog.SetActive(false);
		MenuDog1.SetActive(false);
		Loading.SetActive(true);
		// LoadScene is invoked by its string name, so renaming that method breaks this call
		// without a compile error. The two seconds leave time for the exit animations above.
		Invoke("LoadScene", 2f);
	}//play function ends
	public void MoreGames()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}
	public void SettingButtonOn()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		SettingBOn.SetActive(false);
		SettingBOff.SetActive(true);
		// Of each Active/DeActive pair, only the one currently shown is animated; the hidden one
		// keeps its previous animator state.
		if (MusicActive.activeInHierarchy)
		{
			MusicActive.GetComponent<Animator>().SetBool("Music", true);
		}
		else
		{
			MusicDeActive.GetComponent<Animator>().SetBool("Music", true);
		}
		if (SoundButtonActive.activeInHierarchy)
		{
			SoundButtonActive.GetComponent<Animator>().SetBool("Sound", true);
		}
		else
		{
			SoundButtonDeActive.GetComponent<Animator>().SetBool("Sound", true);
		}

	}
	public void SettingButtonOff()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		SettingBOn.SetActive(true);
		SettingBOff.SetActive(false);
		if (MusicActive.activeInHierarchy)
		{
			MusicActive.GetComponent<Animator>().SetBool("Music", false);
		}
		else
		{
			MusicDeActive.GetComponent<Animator>().SetBool("Music", false);
		}
		if (SoundButtonActive.activeInHierarchy)
		{
			SoundButtonActive.GetComponent<Animator>().SetBool("Sound", false);
		}
		else
		{
			SoundButtonDeActive.GetComponent<Animator>().SetBool("Sound", false);
		}
	}
	public void MusicActivate()
	{
		// Writes 1, the value Start treats as muted for music. The click comes from ButtonSound,
		// which this mute does not affect.
		PlayerPrefs.SetInt("Music", 1);
		ButtonSound.GetComponent<AudioSource>().Play();
		MusicActive.SetActive(false);
		MusicDeActive.SetActive(true);
		MusicDeActive.GetComponent<Animator>().SetBool("Music", true);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().mute = true;
	}
	public void MusicDeActivate()
	{
		PlayerPrefs.SetInt("Music", 0);
		ButtonSound.GetComponent<AudioSource>().Play();
		MusicActive.SetActive(true);
		MusicDeActive.SetActive(false);
		MusicActive.GetComponent<Animator>().SetBool("Music", true);
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().mute = false;
	}
	public void PrivacyPolicy()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		Application.OpenURL("http://studio.example/privacy.htm");
	}
	public void Rate()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petgame");
	}
	void LoadScene()
	{
		SceneManager.LoadScene("GamePlay");
		// The null check lets the menu run with no AppodealDemo instance. A non-additive LoadScene
		// completes at the end of the frame, so these calls still run on this menu object.
		if (AppodealDemo.instance)
		{
			AppodealDemo.instance.showInterstitial();
			AppodealDemo.instance.HideBanner();
		}
	}
	public void QuitYes()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		Application.Quit();
	}
	public void QuitNo()
	{

		ButtonSound.GetComponent<AudioSource>().Play();
		// Only the animator flag is cleared. QuitDialouge itself stays active, and LateUpdate
		// shows it again on the next Escape.
		QuitDialouge.GetComponent<Animator>().SetBool("quit", false);
	}
	public void RewardGrab()
	{
		ButtonSound.GetComponent<AudioSource>().Play();
		RewardCollectTeller.SetActive(false);
		// The coin animator is reached by child index, so ChestReward must keep it at child 1,
		// then child 0.
		ChestReward.transform.GetChild(1).GetChild(0).GetComponent<Animator>().SetBool("AddCoin", true);
		// CoinsAdding runs 1.5 seconds later to hide the chest and show MenuDogCam once the coin
		// animation has had time to play.
		Invoke("CoinsAdding", 1.5f);
		// Gold is only read here, not changed.
		CoinText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
	}
	void CoinsAdding()
	{
		CoinCollectSound.GetComponent<AudioSource>().Play();

		ChestReward.transform.GetChild(0).gameObject.SetActive(false);
		ChestReward.SetActive(false);
		MenuDogCam.SetActive(true);
	}

	public void NoAdsFunctionality()
	{
		// A nonzero RemoveAds only logs a message; a zero value does nothing in this method.
		if (PlayerPrefs.GetInt("RemoveAds") != 0)
		{
			Debug.Log("You Have Already Bought This product");
		}
	}
}
