/*
 * Holds the scene's UI, camera, sound, particle and character references in one MonoBehaviour, and
 * runs the startup and per-step flow of the game screen. The first enabled copy becomes the static
 * Instance. Awake and Start restore saved values from PlayerPrefs, zero the per-session task and
 * smash flags, and pick the saved-game path or the first-run tutorial path from the stored
 * "TutorialPref" step. FixedUpdate then hands off to the character move-out, the tutorial walk, or
 * the camera, raycast, play-timer and pop-up work, depending on flags that Start set. MainMenu
 * resets shared waypoint counters and loads the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
public partial class GameUI : MonoBehaviour
{
    /// <summary>
    /// OnEnable assigns this only while it is null, so the first GameUI to be enabled keeps the
    /// slot. Nothing shown here clears it.
    /// </summary>
    public static GameUI Instance = null;
    private bool smooth = true;
    private float smoothSpeed = 0.1f;
    Vector3 offset = new Vector3(0f, 0f, -5f);
    [HideInInspector]
    public bool catbrokenobjs;
    [HideInInspector]
    public GameObject instantiateObj1;
    [HideInInspector]
    public GameObject instantiateObj2;
    [HideInInspector]
    public GameObject instantiateObj3;
    [HideInInspector]
    public GameObject instantiateObj4;
    [HideInInspector]
    public GameObject instantiateObj5;
    [HideInInspector]
    public GameObject instantiateObj6;
    [HideInInspector]
    public GameObject instantiateObj7;
    [HideInInspector]
    public GameObject instantiateObj8;

    public ParticleSystem taskcomplete;
    public ParticleSystem welcome;
    public ParticleSystem fountainParticle;

    public Transform[] points;
    public Transform[] objpoints;
    public GameObject[] smashobjs;
    public GameObject glasses;
    public GameObject indicators;
    public GameObject[] ball;

    public Material[] BallColorMaterial;

    public GameObject ballPos;

    public GameObject Instantiatedball;

    public GameObject Hand;
    public GameObject TutorialCam;
    [Tooltip("It is the main camera through which can whole environment by dragging and pinch zoom and moves to the particular areas")]
    public GameObject MainCam;
    [Tooltip("Training Camera which is used only in training task")]
    public Camera TrainingAreaCam;
    [Tooltip("Tracking task camera which is used only for Tracking items Mode")]
    public Camera TrackingAreaCam;

    [Tooltip("Bath Area Camera object where main camera is moved to this objects position only at Bathing Task")]
    public GameObject BathCameraObj;
    public GameObject smashCameraObj;
    public GameObject groomCameraObj;
    public GameObject playCameraObj;
    [Tooltip("Main Paerent object of Training wayPoint to activate and deactivate for the Training Task")]
    public GameObject TrainingOBJ;
    [Tooltip("Main Paerent object of Training Hurdles to Instantiate on child objects for the Training Task")]
    public GameObject TrainingHurdleOBJ;
    [Tooltip("Array of objects for the Camera to be moved on the position when tapped on particular area ")]
    public GameObject[] DogAreaCamObj;
    [Tooltip("Total number of characters as an prefab in game")]
    public GameObject[] MyCharacters;
    [Tooltip("Total number of object where characters have to be instatiated according to object position and rotation")]
    public GameObject[] CharactersInstanceObj;
    [Tooltip("Loading Screen in the Game")]
    public GameObject LoadingView;
    [Tooltip("Object where character has to be instatiated when Bathing Task is performed")]
    public GameObject BathObjInstance;
    [Tooltip("Object where character has to be instatiated when smashing Task is performed")]
    public GameObject smashObjInstance;
    [Tooltip("Object where character has to be instatiated when grooming Task is performed")]
    public GameObject groomObjInstance;
    [Tooltip("Object where character has to be instatiated when playing Task is performed")]
    public GameObject playObjInstance;

    [Tooltip("Total number of Task Buttons")]
    public GameObject[] TaskButtons;
    public GameObject[] DialougesTask;

    [Tooltip("Audio Source For the Sound of buttons")]
    public GameObject ButtonSound;

    [Tooltip("Slider Bar for the Energy of a character")]
    public GameObject EnergySlider;
    [Tooltip("Image of slider to calculate and set values of slider")]
    public GameObject EnergyFill;

    [Tooltip("Slider Bar for the Experience of a Player")]
    public GameObject ExperienceSlider;
    [Tooltip("Image of slider to calculate and set values of slider")]
    public GameObject ExperienceFill;

    [Tooltip("Slider Bar for the Total Tasks of a Character")]
    public GameObject TaskSlider;
    [Tooltip("Slider Bar for the Tasks of a Character")]
    public GameObject TaskSliderStats;
    [Tooltip("Slider Bar for the Food of a Character")]
    public GameObject FoodSlider;
    [Tooltip("Slider Bar for the Training Task of a Character")]
    public GameObject TrainSlider;
    [Tooltip("Slider Bar for the Bathing Task of a Character")]
    public GameObject BathingSlider;
    [Tooltip("Slider Bar for the Entertainment Task of a Character")]
    public GameObject EntertainSlider;
    [Tooltip("Slider Bar for the Searching Task of a Character")]
    public GameObject SearchingSlider;
    [Tooltip("Text Box to show total number of coins")]
    public GameObject CoinsText;
    public GameObject coinAdd;
    [Tooltip("Statistics of Character in game")]
    public GameObject StatsButton;
    public GameObject InstanceParentObj;

    public GameObject TaskSlideBar;

    public GameObject BottomBar;
    public GameObject BallColorBar;

    public GameObject RecordingPanel;
    public GameObject RecordingController;
    public GameObject Coin;
    public GameObject BathingPanel;
    public GameObject DogTrainPanel;

    public GameObject ScrubRotateDialogue;
    public GameObject smashbtn;
    public GameObject TaskCompletedObj;

    public GameObject Eating;
    public GameObject Drinking;
    public GameObject Khaarish;
    public GameObject Safai;
    public GameObject DirtParticle;
    public GameObject TouchScrubbing;

    public GameObject ScrubTouchParticle;

    private bool SoapBool = false;
    private bool Shower2Bool = false;
    private bool TowelBool = false;
    private bool frizbeeBool = false;

    public float Distance;
    private bool MidPointBool = false;

    private bool raySoap = false;
    private bool rayShower = false;
    private bool rayTowel = false;
    private bool rayEntertain = false;

    public GameObject Shower;
    public GameObject Soap;
    public GameObject Shower2;
    public GameObject Towel;

    private bool showerMove = false;

    private bool eats = false;
    private bool drinks = false;
    private bool scrubs = false;

    public GameObject CoinSound;
    public GameObject LevelUpSound;

    public GameObject obj1;
    public GameObject obj2;
    public GameObject obj3;
    public GameObject obj4;
    public GameObject obj5;
    public GameObject obj6;
    public GameObject obj7;
    public GameObject obj8;

    public GameObject sheobtn;
    public GameObject glassesbtn;
    public GameObject dressbtn;
    private bool ScrubUI = false;

    public GameObject TaskCompleteBar;

    private bool CompleteCheck = false;
    public GameObject StatsCanvas;
    public GameObject ShowerParticles;

    public GameObject TutorialWayPoint, TutorialGirl;
    public GameObject[] GirlWayPoint;
    public GameObject[] WayPoints;
    public GameObject[] FoodObj, WaterObj;

    /// <summary>
    /// Start sets six of these to true, but not clearbtn, which stays at the bool default of false.
    /// </summary>
    bool waterbtn, foodbtn, khaarishbtn, clearbtn, GlassesBtn, SheoBtn, Dressbtn;

    public GameObject[] AreaObj, AreaCheckObj;
    public GameObject[] Beds;
    public GameObject WaterParticleObj, FoodParticleObj;
    public GameObject NewDayAndLock;
    public GameObject NewDayAndLockPanel;
    public GameObject RewardCollectDialogue;
    public GameObject RewardCollectPanel;
    public GameObject Guide;
    public Text LevelText, countText;

    public GameObject ParentInstance;

    private bool TutorialcharacterMove = false;

    public GameObject TutorialPanel;

    public GameObject LobbyButtons;

    public GameObject UpgradesPanel;
    public GameObject OverallStats;

    public GameObject SkipButtonTutorial;
    private bool MainGameContinue = false;
    /// <summary>
    /// The nine-slot initializer is only a starting size, because a public array is serialized and
    /// takes whatever length the inspector stores for it.
    /// </summary>
    public GameObject[] CharacterTemp = new GameObject[9];
    public GameObject smashSound;
    public GameObject hitballSound;

    public GameObject BallBounceSound;

    public GameObject BarkSound;

    public GameObject RewardedVideoBtn, UnlockButton,ShowerSound;

    public GameObject ButtonMoveSound;

    public GameObject DrinkingSound, EatingSound;
    public GameObject WaterDropSound, FoodDropSound;
    public GameObject DoorOpenSound1, DoorOpenSound2, DoorClosedSound, FailedSound;
    [HideInInspector]
    public bool checkObj1 = true;
    [HideInInspector]
    public bool checkObj2 = true;
    [HideInInspector]
    public bool checkObj3 = true;
    [HideInInspector]
    public bool checkObj4 = true;
    [HideInInspector]
    public bool checkObj5 = true;
    [HideInInspector]
    public bool checkObj6 = true;
    [HideInInspector]
    public bool checkObj7 = true;
    [HideInInspector]
    public bool checkObj8 = true;
    public GameObject GuideSound;
    public GameObject GuideSoundBack;
    public GameObject EnergySliderRound;
    /// <summary>
    /// These static flags belong to the type, not to the scene object, so their values carry over
    /// when a scene is reloaded.
    /// </summary>
    public static bool FoodDone;
    public static bool WaterDone;
    public static bool KhaarishShuru;

    public static bool SafaiShuru;
    public static bool rayFood;
    public static bool rayWater;

    /// <summary>
    /// The initializers run once per type load, not on each scene load, so a flag set during one
    /// visit is still set on the next unless code resets it.
    /// </summary>
    public static bool raysmashObj1 = false;
    public static bool raysmashObj2 = false;
    public static bool raysmashObj3 = false;
    public static bool raysmashObj4 = false;
    public static bool raysmashObj5 = false;
    public static bool raysmashObj6 = false;
    public static bool raysmashObj7 = false;
    public static bool raysmashObj8 = false;
    public static bool rayglasses = false;
    public static bool rayshoes = false;
    public static bool raydress = false;
    static public bool SwipeUp = false;
    static public bool SwipeDown = false;
    static public bool Tap = false;
    static public bool Transparent = false;
    //Timer
    static public float currentTime;
    static public string timerFormatted;
    /// <summary>
    /// Starting at -1 keeps FixedUpdate from calling CharacterMoveOut, which needs the value to be
    /// from 0 to 9 and CompleteCheck to be true. Setting it to 3 with CompleteCheck true would call
    /// CharacterMoveOut(3) on every fixed step.
    /// </summary>
    private int CompleteCheckValue = -1;
    //Business Logic Variables of characters
    private string[] NamesOfCharacter = new string[] { "Max", "Bubble", "Whiskers", "Rooky", "Brownie", "Poogle", "Ressy" };
    public GameObject Admob;
    GameObject TempGirl;
    public GameObject GroomingCat;
    [HideInInspector]
    public GameObject InstantiatedGroomCat;
    [HideInInspector]
    public GameObject InstantiatedCharacter;
    private int DirtObjnum = 0;
    [Tooltip("Speed For Camera zooming")]
    private float zoomSpeed = 3f;

    private string[] NamesOfAnimations = new string[] { "Idle", "SitToIdle", "SitIdleLong", "IdleToSit", "SitScratch", "LayIdle" };
    private float[] Average = new float[10];
    private float wayPointnumber;
    private float Tutorialwaypoint;
    private float waypointeat;
    private float waypointdrink;
    private float movetoMid;
    /// <summary>
    /// These speeds are private and not serialized, so the values written here are the only ones in
    /// use. The inspector cannot change them.
    /// </summary>
    private float moveSpeed = 3.0f;
    private float rotationSpeed = 2.5f;
    private float walkSpeed = 1.5f;
    private bool RandomChangePose = true;
    public float MaxExperience = 1f;
    private int FoodValue;
    private int WaterValue;
    private int PreviousCharacterTrack;
    private int currentLevel;
    private bool checkDragFood;
    private bool checkDragWater;
    private int DialogueNum;
    [HideInInspector]
    public AnimatorStateInfo baseLayerInfo;
    private int baseLayer;
    private float CrossfadeVal = 0.25f;
    private bool WalksBool = true;
    private bool StandsBool = true;
    private bool EatsBool = true;
    private bool DrinksBool = true;
    private bool DialoguesPopUpBool = true;
    public float CurrentExperience;
    private ParticleSystem particle;
    private Vector3 screenPoint;
    private Vector3 offset1;
    private bool ShowerBool = true;
    private int LengthCheck;
    private string AnimatorName;
    private float deltaTime;

    [HideInInspector]
    public bool CheckBreakFastCoin;
    [HideInInspector]
    public bool CheckFoodCoin;
    [HideInInspector]
    public bool CheckkharishCoin;
    [HideInInspector]
    public bool CheckClearCoin;
    [HideInInspector]
    public bool CheckBathCoin;
    [HideInInspector]
    public bool CheckglassesCoin;
    [HideInInspector]
    public bool ChecksheosCoin;
    private GameObject[] FoodParticleTemp = new GameObject[10];
    private GameObject[] WaterParticleTemp = new GameObject[10];

    private GameObject[] DirtParticlesTemp = new GameObject[10];

    /// <summary>
    /// Time.timeScale is global and outlives scene loads, so setting it back to 1 here stops a
    /// pause left over from another scene from freezing this one.
    /// </summary>
    void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        Time.timeScale = 1;
    }
    /// <summary>
    /// Unity runs Awake before OnEnable and Start. The "Main" key set to 1 here is one of the
    /// conditions FixedUpdate checks before it calls ButtonPopUp.
    /// </summary>
    void Awake()
    {
        // Clears the static CamMove flag at every load, so camera movement begins switched off
        // whatever it was in the previous scene.
        CamFunctionality.CamMove = false;
        PlayerPrefs.SetInt("Main", 1);
        currentTime = PlayerPrefs.GetFloat("TotalTimePlay");
    }
    void Start()
    {
        // Writes back the stored tutorial step (0 on a first run, which takes the tutorial path
        // below) and clears the eight smash flags, whose markers start hidden on every load.
        PlayerPrefs.SetInt("TutorialPref", PlayerPrefs.GetInt("TutorialPref"));
        PlayerPrefs.SetInt("smashobj1Done", 0);
        PlayerPrefs.SetInt("smashobj2Done", 0);
        PlayerPrefs.SetInt("smashobj3Done", 0);
        PlayerPrefs.SetInt("smashobj4Done", 0);
        PlayerPrefs.SetInt("smashobj5Done", 0);
        PlayerPrefs.SetInt("smashobj6Done", 0);
        PlayerPrefs.SetInt("smashobj7Done", 0);
        PlayerPrefs.SetInt("smashobj8Done", 0);
        foodbtn = true;
        waterbtn = true;
        khaarishbtn = true;
        GlassesBtn = true;
        SheoBtn = true;
        Dressbtn = true;
        checkDragFood = true;
        checkDragWater = true;
        // The smash button is switched on at every load, whichever of the two paths below runs.
        smashbtn.SetActive(true);

        // A saved game past the tutorial's start: the walkers move, the dogs of the taken areas
        // come back and the main game runs.
        if (PlayerPrefs.GetInt("TutorialPref") != 0)
        {
            // The two paths depend on the same key through != 0 and == 0, so each load takes
            // exactly one of them.
            GuyMovement.MoveCheck = true;
            CatMovement.MoveCheck = true;
            MainGameContinue = true;
            CharacterInstanceStart();
            // Invoke finds LoadFalse by its name as a string, so renaming that method still
            // compiles and only fails when the call fires.
            Invoke("LoadFalse", 1.75f);

            // GameObject.Find matches active objects by exact name. A renamed or inactive object
            // gives null, and the GetComponent call then throws.
            GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
            GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
            GameObject.Find("TopBanner").GetComponent<Animator>().SetBool("Bar", false);
        }

        // A first run takes the tutorial path: character movement is frozen, the tutorial
        // character walks and the camera starts at the tutorial view.
        if (PlayerPrefs.GetInt("TutorialPref") == 0)
        {
            GuyMovement.MoveCheck = false;
            CatMovement.MoveCheck = false;
            Invoke("LoadFalse", 1.75f);
            // Fires 0.25 s before LoadFalse, because 1.5 s comes before 1.75 s, so the tutorial
            // character is created just before that call.
            Invoke("InitialCharacterInstantiateManager", 1.5f);
            TutorialcharacterMove = true;
            MainGameContinue = false;
            // The main camera is snapped to the tutorial camera's pose. The camera control that
            // would move it stays off until both the continue flag and the tutorial key change.
            MainCam.transform.position = TutorialCam.transform.position;
            MainCam.transform.rotation = TutorialCam.transform.rotation;
        }
        Time.timeScale = 1;
        // Stops the device screen from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Reads the energy of the current area and writes it back, which creates the key with 0 if
        // it is missing. With "DogArea" at 2, the key is "EnergyBar2".
        PlayerPrefs.SetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"), PlayerPrefs.GetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea")));
        // Image.fillAmount keeps the value within 0 to 1, so a stored energy above 1 shows as a
        // full bar.
        EnergyFill.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"));
        // Same write-back for gold: a missing key is saved as 0 before the coin text shows it.
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold"));
        CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Gold").ToString();
        // The task progress flags are zeroed on every load, so a task left unfinished in an
        // earlier session does not resume.
        PlayerPrefs.SetInt("Train", 0);
        PlayerPrefs.SetInt("Bath", 0);
        PlayerPrefs.SetInt("Breakfast", 0);
        PlayerPrefs.SetInt("smash", 0);
        PlayerPrefs.SetInt("groom", 0);
        PlayerPrefs.SetInt("play", 0);
        PlayerPrefs.SetInt("Track", 0);
        PlayerPrefs.SetInt("Scrubbing", 0);
        // For "Sound", 0 mutes the button audio and 1 unmutes it. Any other stored value leaves
        // the AudioSource's own mute setting as it is.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            ButtonSound.GetComponent<AudioSource>().mute = true;
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            ButtonSound.GetComponent<AudioSource>().mute = false;
        }
        // "Music" works the other way round from "Sound": 0 plays the main camera's audio and 1
        // mutes it.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            MainCam.GetComponent<AudioSource>().mute = false;
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            MainCam.GetComponent<AudioSource>().mute = true;
        }
    }
    /// <summary>
    /// FixedUpdate runs at the fixed physics rate, which can mean zero or several calls in one
    /// rendered frame, so everything below is tied to that rate.
    /// </summary>
    void FixedUpdate()
    {
        if (CompleteCheck && CompleteCheckValue <= 9 && CompleteCheckValue >= 0)
        {
            CharacterMoveOut(CompleteCheckValue);
        }
        // TutorialcharacterMove is set only on the first-run path in Start, so on a saved game the
        // tutorial walk is not driven here unless other code sets it.
        if (TutorialcharacterMove)
        {
            TutorialCharacterMove();
        }
        // On a first run MainGameContinue is false and "TutorialPref" is 0, so camera control,
        // raycasts, the play timer and the pop-ups stay off until other code sets both.
        if (MainGameContinue && PlayerPrefs.GetInt("TutorialPref") != 0)
        {
            CamFunctionalityandRayCast();
            GameTimeCalculate();
            // Pop-ups also need DialoguesPopUpBool to be false. It starts true, so nothing pops up
            // until other code clears it.
            if (PlayerPrefs.GetInt("Main") == 1 && DialoguesPopUpBool == false)
            {
                ButtonPopUp();
            }
        }
    }
    /// <summary>
    /// Plays the click sound first, before the scene change tears down this object and the audio it
    /// holds.
    /// </summary>
    public void MainMenu()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        GameObject.Find("MainMenu").GetComponent<Animator>().SetBool("Main", false);
        GameObject.Find("NightButton").GetComponent<Animator>().SetBool("Night", false);
        // The two waypoint counters are static and survive the scene load, so they are reset here
        // to make the walkers start again from their first waypoint next time.
        GuyMovement.wayPointnumber = 0;
        CatMovement.wayPointnumber = 0;
        // LoadSceneMode.Single unloads this scene. The load itself happens on the next frame, so
        // the calls below still run on this instance first.
        SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
        // The Unity object check is false both for null and for a destroyed instance, so the
        // interstitial and banner calls are skipped when AppodealDemo.instance is not present.
        if (AppodealDemo.instance)
        {
            AppodealDemo.instance.showInterstitial();
            AppodealDemo.instance.ShowBanner();
        }
    }
}
