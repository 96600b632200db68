// The engine's part of the start: builds the objects of the three scenes, plain and empty, with the
// game's own components placed and their public fields wired where the scripts imply. Scene files and
// art are not part of the project; these builders stand in for them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SgLib;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds each scene's objects in code. Each builder is registered under the scene name that
/// Engine.LoadScene is given.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("MainMenu", MainMenuScene);
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// Position is set in world space, not relative to the parent. Activity is set last, after the
    /// parent and tag.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, Vector3 position = default, string tag = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = position;
        if (tag != null) g.tag = tag;
        g.SetActive(active);
        return g;
    }

    /// <summary>A plain stand-in for a UI element or prop: it answers for the animator, sound, image,
    /// text and particles the scripts ask of it. Children are inactive, each with three plain children.</summary>
    static GameObject Plain(string name, GameObject parent = null, int kids = 0, bool active = true, Vector3 position = default)
    {
        // Every plain object carries all six components, so any GetComponent a script makes on it
        // finds one.
        var g = Obj(name, parent, position, active: active);
        g.AddComponent<Animator>(); g.AddComponent<Animation>(); g.AddComponent<AudioSource>(); g.AddComponent<Image>(); g.AddComponent<Text>(); g.AddComponent<ParticleSystem>();
        // For "X" with kids 2, this makes X.0 and X.1 inactive, and each of them gets three active
        // children (X.0.0 to X.0.2 and so on), nine objects in all.
        for (int i = 0; i < kids; i++)
        {
            var child = Plain($"{name}.{i}", g, 0, false);
            for (int j = 0; j < 3; j++) Plain($"{name}.{i}.{j}", child);
        }
        return g;
    }

    /// <summary>
    /// Returns the object rather than the collider, so calls can be chained.
    /// </summary>
    static GameObject Box(GameObject g, Vector3 size, bool trigger = false)
    {
        var c = g.AddComponent<BoxCollider>();
        c.size = size; c.isTrigger = trigger;
        return g;
    }

    static Camera Cam(string name, GameObject parent, Vector3 position, Vector3 lookAt, bool active = true)
    {
        // Tagged MainCamera, so whichever camera is active can serve as Camera.main.
        var g = Obj(name, parent, position, "MainCamera");
        g.transform.rotation = Quaternion.LookRotation(lookAt - position);
        g.AddComponent<AudioSource>();
        var cam = g.AddComponent<Camera>();
        // The object is built active and only switched off after its AudioSource and Camera are
        // added.
        g.SetActive(active);
        return cam;
    }

    /// <summary>Makes a plain object for every public GameObject or Text field still empty, named after
    /// the field, with the number of children the scripts index.</summary>
    static void Fill(object script, GameObject parent, Dictionary<string, int> kids = null)
    {
        // Only GameObject, Text and ParticleSystem fields are filled; fields of other types are
        // left for the builders to set.
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields set before Fill are kept, so wiring assigned earlier in a builder always wins
            // over a new plain object.
            if (f.GetValue(script) != null || f.GetCustomAttribute<HideInInspector>() != null) continue;
            // The child count applies only to GameObject fields; for example, {"ChestReward"=2}
            // gives that object two inactive children with three children each.
            int n = kids != null && kids.TryGetValue(f.Name, out var k) ? k : 0;
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, Plain(f.Name, parent, n));
            else if (f.FieldType == typeof(Text)) f.SetValue(script, Plain(f.Name, parent).GetComponent<Text>());
            else if (f.FieldType == typeof(ParticleSystem)) f.SetValue(script, Plain(f.Name, parent).GetComponent<ParticleSystem>());
        }
    }

    static void Splash()
    {
        var canvas = Obj("Canvas");
        var splash = Obj("Splash", canvas).AddComponent<Splash>();
        Fill(splash, canvas);
        Cam("MainCamera", null, new Vector3(0, 1, -10), Vector3.zero);
    }

    static void MainMenuScene()
    {
        var canvas = Obj("Canvas");
        Cam("MainCamera", null, new Vector3(0, 1, -10), Vector3.zero);
        var menu = Obj("MainMenu", canvas).AddComponent<MainMenu>();
        // Admob is set before Fill, so Fill does not replace it with a plain object.
        menu.Admob = Obj("Admob", canvas);
        menu.Admob.AddComponent<AppodealDemo>();
        foreach (var name in new[] { "Rate", "MoreApps", "Play", "ButtonsMoveSound" }) Plain(name, canvas);
        Fill(menu, canvas, new Dictionary<string, int> { ["ChestReward"] = 2, ["RewardCollectTeller"] = 1 });
        // Plain children start inactive, so child 0 is switched on here. Its parent is hidden on
        // the next step and shows it once the parent is shown.
        menu.RewardCollectTeller.transform.GetChild(0).gameObject.SetActive(true);
        // These are hidden only after Fill, because Fill creates its objects active.
        foreach (var hidden in new[] { menu.QuitDialouge, menu.Loading, menu.SettingBOff, menu.ChestReward, menu.RewardCollectTeller }) hidden.SetActive(false);
        var ui = Obj("UIManager", canvas).AddComponent<UIManager>();
        // UIManager is given the menu's own ChestReward, MenuDogCam and RewardCollectTeller before
        // its Fill, so both scripts drive the same objects rather than copies.
        ui.dailyRewardController = Obj("DailyRewardController", canvas).AddComponent<DailyRewardController>();
        ui.ChestReward = menu.ChestReward;
        ui.MenuDogCam = menu.MenuDogCam;
        ui.RewardCollect = menu.RewardCollectTeller;
        Fill(ui, canvas);
    }

    /// <summary>Where things stand in GamePlay: the lobby rig in the middle, the ten dog areas in a row
    /// to the north, the training course, tracking field and task rooms to the south.</summary>
    static Vector3 AreaCentre(int i) => new Vector3(200 + i * 16, 0, 260);

    static void GamePlay()
    {
        var canvas = Obj("Canvas");
        var ui = canvas.AddComponent<GameUI>();
        var world = Obj("World");

        // The lobby rig: MainCamMove pans it; child 0 is the main camera (its CamFunctionality takes
        // taps on the dog areas), child 1 the lobby view it eases to, child 2 what TaskCompleteClose
        // shows.
        var rig = Obj("MainCamTouch", world, new Vector3(260, 0, 170));
        rig.transform.rotation = Quaternion.Euler(90, 0, 0);
        rig.AddComponent<MainCamMove>();
        // The camera starts 30 up and 30 south of the rig, looking down at (260,0,200).
        var mainCam = Cam("MainCamera", rig, new Vector3(260, 30, 140), new Vector3(260, 0, 200));
        mainCam.gameObject.AddComponent<CamFunctionality>();
        ui.MainCam = mainCam.gameObject;
        // There are thirteen slots: 0 to 9 for the area cameras, 10 and 11 plain, and 12 the lobby
        // view.
        ui.DogAreaCamObj = new GameObject[13];
        // LobbyView copies the main camera's starting pose, so easing back to it restores the
        // opening view.
        ui.DogAreaCamObj[12] = Obj("LobbyView", rig, mainCam.transform.position);
        ui.DogAreaCamObj[12].transform.rotation = mainCam.transform.rotation;
        Plain("NightSky", rig, active: false);
        ui.TutorialCam = Obj("TutorialCam", world, new Vector3(190, 8, 235));
        ui.TutorialCam.transform.rotation = Quaternion.LookRotation(new Vector3(10, -6, 20));
        ui.TutorialCam.AddComponent<Camera>();
        ui.TutorialCam.AddComponent<TouchCamera>();

        // Dog prefabs and the pet used for grooming.
        var particle = Engine.MakeAsset(Plain("HurdleParticle"));
        // The first ten points lie 12 north of each area, for example point 3 at (248,0,272).
        // Points 10 to 16 form a row at z 300 from x 220 to 244.
        var entertainPoints = Enumerable.Range(0, 17).Select(i => Obj("EntertainWayPoint" + i, world, i < 10 ? AreaCentre(i) + new Vector3(0, 0, 12) : new Vector3(180 + i * 4, 0, 300))).ToArray();
        // All three dog prefabs share the same hurdle particle and entertainment points.
        ui.MyCharacters = new[] { "Beagle", "Husky", "Pug" }.Select(n => Engine.MakeAsset(Dog(n, particle, entertainPoints))).ToArray();
        ui.GroomingCat = Engine.MakeAsset(GroomingCat());

        // The ten dog areas; only area 0 is open at first.
        ui.AreaObj = new GameObject[10]; ui.AreaCheckObj = new GameObject[10]; ui.FoodObj = new GameObject[10];
        ui.WaterObj = new GameObject[10]; ui.Beds = new GameObject[10]; ui.CharactersInstanceObj = new GameObject[10]; ui.WayPoints = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            Vector3 c = AreaCentre(i);
            bool open = i == 0;
            var area = ui.AreaObj[i] = Obj("Area" + i, world, c, active: open);
            // The area's children in order are a plain point, MidPoint 2 to the north, another
            // plain point, and then the three dirt patches.
            Obj("Area" + i + ".0", area, c);
            Obj("MidPoint" + i, area, c + new Vector3(0, 0, 2));
            Obj("Area" + i + ".2", area, c);
            // The dirt patches lie 3 south of the centre at x offsets -2, 0 and 2, tagged "Dirt".
            for (int d = 1; d <= 3; d++) Box(Obj("Dirt" + d, area, c + new Vector3(-4 + d * 2, 0, -3), "Dirt"), new Vector3(1, 0.2f, 1));
            // The area's trigger lies flat under the floor, so taps on the bowls and dirt reach them;
            // the dog eats and drinks behind its bowls, as seen from the area's camera.
            var check = ui.AreaCheckObj[i] = Box(Obj("AreaCheck" + i, world, c + new Vector3(0, -0.5f, 0), active: open), new Vector3(14, 0.2f, 14), true);
            // Every CharacterCheck gets the same array object, so areas filled in later passes of
            // this loop are seen too.
            check.AddComponent<CharacterCheck>().Areas = ui.AreaObj;
            // The bowl is tagged "food" and is active only for the open area; the water bowl
            // mirrors it 6 to the east.
            var food = ui.FoodObj[i] = Box(Obj("Food" + i, world, c + new Vector3(-3, 0, 4), "food", open), new Vector3(1, 0.5f, 1));
            Obj("FoodBowl" + i, food, food.transform.position);
            Obj("FoodSpill" + i, food, food.transform.position);
            // The contents start hidden. The waypoint and the eat point stand 1.5 and 1.2 north of
            // the bowl.
            Obj("FoodContent" + i, food, food.transform.position, active: false);
            Obj("FoodWayPoint" + i, food, food.transform.position + new Vector3(0, 0, 1.5f));
            Obj("FoodEatPoint" + i, food, food.transform.position + new Vector3(0, 0, 1.2f));
            var water = ui.WaterObj[i] = Box(Obj("Water" + i, world, c + new Vector3(3, 0, 4), "water", open), new Vector3(1, 0.5f, 1));
            Obj("WaterContent" + i, water, water.transform.position, active: false);
            Obj("WaterSpill" + i, water, water.transform.position);
            Obj("WaterWayPoint" + i, water, water.transform.position + new Vector3(0, 0, 1.5f));
            Obj("WaterDrinkPoint" + i, water, water.transform.position + new Vector3(0, 0, 1.2f));
            // The bed is created inactive and BedCheck is added before activation, so its OnEnable
            // writes the flag only at SetActive(true). At load, only "BedDetected0" is set to 1.
            ui.Beds[i] = Obj("BedDetected" + i, world, c + new Vector3(0, 0, 5), active: false);
            ui.Beds[i].AddComponent<BedCheck>();
            ui.Beds[i].SetActive(open);
            ui.CharactersInstanceObj[i] = Obj("CharacterInstance" + i, world, c);
            // Each exit point lies due south of its area at z 150.
            ui.WayPoints[i] = Obj("ExitWayPoint" + i, world, new Vector3(c.x, 0, 150));
            ui.DogAreaCamObj[i] = Obj("AreaCam" + i, world, c + new Vector3(0, 6, -3));
            // The area camera sits 6 up and 3 south of the centre and looks down and north into
            // the area.
            ui.DogAreaCamObj[i].transform.rotation = Quaternion.LookRotation(new Vector3(0, -6, 8));
            foreach (var door in new[] { "DoorR", "DoorL", "BackDoor" }) Plain(door + i, world);
        }
        // Slots 10 and 11 are plain objects at the origin.
        ui.DogAreaCamObj[10] = Obj("AreaCam10", world); ui.DogAreaCamObj[11] = Obj("AreaCam11", world);
        ui.InstanceParentObj = Obj("Characters", world);
        ui.ParentInstance = Obj("TrackingCharacter", world, new Vector3(330, 0, 122));

        // The tutorial path from the gate to area 0, and the guide girl who walks in with the dog.
        ui.TutorialWayPoint = Obj("TutorialWayPoint", world);
        // The tutorial path runs north along x 200 from z 200 to 240, and the girl's path runs 2
        // to the east of it.
        Obj("TutorialStart", ui.TutorialWayPoint, new Vector3(200, 0, 200));
        Obj("TutorialMeet", ui.TutorialWayPoint, new Vector3(200, 0, 220));
        Obj("TutorialGate", ui.TutorialWayPoint, new Vector3(200, 0, 240));
        ui.GirlWayPoint = new[] { new Vector3(202, 0, 200), new Vector3(202, 0, 219), new Vector3(202, 0, 235) }.Select((p, i) => Obj("GirlWayPoint" + i, world, p)).ToArray();
        ui.TutorialGirl = Engine.MakeAsset(Plain("TutorialGirl"));

        // Task rooms.
        ui.BathObjInstance = Obj("BathObjInstance", world, new Vector3(200, 0, 60));
        ui.BathCameraObj = Obj("BathCameraObj", world, new Vector3(200, 4, 54));
        ui.BathCameraObj.transform.rotation = Quaternion.LookRotation(new Vector3(0, -4, 6));
        // The tub's floor reaches past the dog's side, where the shower is aimed.
        Box(Obj("BathArea", world, new Vector3(202, 0, 60), "BathArea"), new Vector3(6, 0.5f, 4));
        ui.smashObjInstance = Obj("smashObjInstance", world, new Vector3(240, 0, 60));
        ui.smashCameraObj = Obj("smashCameraObj", world, new Vector3(240, 4, 52));
        ui.smashCameraObj.transform.rotation = Quaternion.LookRotation(new Vector3(0, -4, 8));
        // The broken pieces stand on show in the smash room; the pet reacts to them.
        ui.smashobjs = Enumerable.Range(1, 8).Select(i => Plain("Smashed" + i, world, position: new Vector3(236 + i, 0, 70))).ToArray();
        ui.FoodParticleObj = Engine.MakeAsset(Plain("FoodParticle"));
        ui.WaterParticleObj = Engine.MakeAsset(Plain("WaterParticle"));
        ui.DirtParticle = Engine.MakeAsset(Plain("DirtParticle"));
        // The drop points line up with the pieces, 6 to the south at z 64.
        ui.objpoints = Enumerable.Range(1, 8).Select(i => Obj("objpoint" + i, world, new Vector3(236 + i, 0, 64)).transform).ToArray();
        // The targets stand at x 234 to 248 in steps of 2 and are tagged "smashobj1" to
        // "smashobj8", matching the piece of the same number.
        for (int i = 1; i <= 8; i++) Box(Obj("SmashTarget" + i, world, new Vector3(232 + i * 2, 1, 64), "smashobj" + i), new Vector3(1.5f, 2, 1));
        ui.groomObjInstance = Obj("groomObjInstance", world, new Vector3(280, 0, 60));
        ui.groomCameraObj = Obj("groomCameraObj", world, new Vector3(280, 3, 54));
        ui.groomCameraObj.transform.rotation = Quaternion.LookRotation(new Vector3(0, -3, 6));
        ui.playObjInstance = Obj("playObjInstance", world, new Vector3(320, 0, 60));
        ui.playCameraObj = Obj("playCameraObj", world, new Vector3(320, 6, 48));
        ui.playCameraObj.transform.rotation = Quaternion.LookRotation(new Vector3(0, -6, 12));
        ui.ballPos = Obj("ballPos", world, new Vector3(320, 0.5f, 68));
        // There are six materials; the three balls take materials 0 to 2.
        ui.BallColorMaterial = Enumerable.Range(0, 6).Select(i => new Material("BallColor" + i)).ToArray();
        ui.ball = Enumerable.Range(0, 3).Select(i =>
        {
            var b = Plain("Ball" + i);
            b.AddComponent<Renderer>().material = ui.BallColorMaterial[i];
            return Engine.MakeAsset(b);
        }).ToArray();

        // Training: the waypoint course with its control, the hurdles and the follow camera.
        var training = ui.TrainingOBJ = Obj("TrainingWayPoint", world, new Vector3(400, 0, 100), active: false);
        for (int i = 0; i < 10; i++) { var wp = Obj("TrainingPoint" + i, training, new Vector3(400, 0, 110 + i * 10)); Obj("Mark" + i, wp); Obj("Marker" + i, wp); }
        var trainingCharacter = Obj("TrainingCharacterInstance", training, new Vector3(400, 0, 100));
        var spawn = Obj("TrainingCharacterSpawn", training, new Vector3(400, 0, 100)).AddComponent<CharacterInstanceTraining>();
        spawn.Characters = ui.MyCharacters;
        spawn.ParentInstance = trainingCharacter;
        // The training camera starts inactive and follows the training character. It carries a
        // small trigger box, and a larger trigger, CameraCollide, stands 2 ahead of it.
        ui.TrainingAreaCam = Cam("TrainingCam", world, new Vector3(400, 3, 94), new Vector3(400, 0, 100), false);
        ui.TrainingAreaCam.gameObject.AddComponent<SmoothFollow>().target = trainingCharacter.transform;
        Box(ui.TrainingAreaCam.gameObject, new Vector3(0.2f, 0.2f, 0.2f), true);
        Box(Obj("CameraCollide", world, new Vector3(400, 3, 96)), new Vector3(4, 4, 2), true).AddComponent<CameraCollideDetect>();
        var hurdles = ui.TrainingHurdleOBJ = Obj("TrainingHurdles", world, active: false);
        var random = hurdles.AddComponent<RandomHurdleInstance>();
        // The three hurdle kinds come first and the finish comes last.
        random.Hurdles = new[] { Hurdle("Jump"), Hurdle("Walk"), Hurdle("Crawling"), Finish() };
        random.HurdlesObj = Enumerable.Range(0, 11).Select(i => Obj("HurdlePoint" + i, world, new Vector3(400, 0, 110 + i * 10))).ToArray();
        // Points 0 to 9 match the training points at z 110 to 200; point 10 is moved off the line
        // to (398,0,208).
        random.HurdlesObj[10].transform.position = new Vector3(398, 0, 208);
        random.ParentObj = hurdles;
        Plain("HurdlesSound", world);

        // Tracking: the camera that runs the stages, the trail and the dig button.
        var tracking = ui.TrackingAreaCam = Cam("TrackingAreaCam", world, new Vector3(330, 12, 120), new Vector3(330, 0, 140), false);
        var track = tracking.gameObject.AddComponent<TrackingCamera>();
        track.MainScriptObj = canvas;
        // The four follow boxes run north from z 130 to 154 in steps of 8. The trail starts at the
        // first box, hidden, and shares the same array as its Points.
        track.FollowObj = Enumerable.Range(0, 4).Select(i => Box(Obj("FollowObj" + i, world, new Vector3(330, 0, 130 + i * 8)), new Vector3(3, 0.2f, 3))).ToArray();
        track.TrackingTrail = Obj("TrackingTrail", world, track.FollowObj[0].transform.position, active: false);
        track.TrackingTrail.AddComponent<TrailRenderer>();
        track.TrackingTrail.AddComponent<TrackTrail>().Points = track.FollowObj;
        // FollowObj and TrackingTrail are set before Fill, so Fill keeps them; the DiggingButton
        // it creates is then hidden.
        Fill(track, world);
        track.DiggingButton.SetActive(false);
        // Each checkpoint trigger stands 3 east of the follow box with the same number.
        for (int i = 0; i < 4; i++) Box(Obj("CheckPoint" + i, world, new Vector3(333, 0, 130 + i * 8)), new Vector3(1, 2, 1), true).AddComponent<CheckPointsCheck>();

        // The walkers that leave and come back with each task, and the placed effects.
        var guy = Plain("Guy", world);
        var guyWalk = guy.AddComponent<GuyMovement>();
        // Each walker has five points running north from z 170 to 194, the guy at x 180 and the
        // cat at x 185.
        guyWalk.WayPoints = Enumerable.Range(0, 5).Select(i => Obj("GuyWayPoint" + i, world, new Vector3(180, 0, 170 + i * 6))).ToArray();
        guyWalk.Target = guy;
        var cat = Plain("Cat", world);
        var catWalk = cat.AddComponent<CatMovement>();
        catWalk.WayPoints = Enumerable.Range(0, 5).Select(i => Obj("CatWayPoint" + i, world, new Vector3(185, 0, 170 + i * 6))).ToArray();
        catWalk.Target = cat;
        Plain("FountainSound", world).AddComponent<ChangeAudioVolume>();
        // DogRun starts inactive and shares the dog prefabs; its start and end trigger is at
        // (360,0,300).
        var dogRun = Obj("DogRun", world, active: false).AddComponent<DogRun>();
        dogRun.Characters = ui.MyCharacters;
        dogRun.StartandEndPoint = Box(Obj("StartandEndPoint", world, new Vector3(360, 0, 300)), Vector3.one, true);

        // The interface: named buttons and the panels GameUI drives.
        foreach (var name in new[] { "Train", "BathB", "Back", "TopBanner", "NightButton", "MainMenu", "Tracking", "TotalScoreBG" }) Plain(name, canvas);
        Plain("DaynNameObj", canvas, 2);
        Plain("DaynName", canvas);
        // DogTrainPanel is set before Fill, so Fill keeps it; the panel has four inactive
        // children.
        ui.DogTrainPanel = Plain("DogTrain", canvas, 4, false);
        // Each number is how many inactive children, each with three of its own, the field's
        // object gets; for example, StatsCanvas gets 14.
        Fill(ui, canvas, new Dictionary<string, int>
        {
            ["BottomBar"] = 6, ["CoinsText"] = 2, ["Drinking"] = 2, ["Eating"] = 2, ["EnergySlider"] = 3, ["ExperienceSlider"] = 4,
            ["Guide"] = 1, ["Khaarish"] = 2, ["LobbyButtons"] = 6, ["Shower"] = 2, ["Shower2"] = 2, ["Soap"] = 2, ["StatsButton"] = 1,
            ["StatsCanvas"] = 14, ["TaskCompletedObj"] = 4, ["TaskSlideBar"] = 7, ["TaskSlider"] = 3, ["TaskSliderStats"] = 2, ["Towel"] = 2,
            ["TutorialPanel"] = 1, ["UpgradesPanel"] = 1, ["NewDayAndLock"] = 1, ["dressbtn"] = 2, ["glassesbtn"] = 2, ["sheobtn"] = 2, ["indicators"] = 8,
            ["obj1"] = 1, ["obj2"] = 1, ["obj3"] = 1, ["obj4"] = 1, ["obj5"] = 1, ["obj6"] = 1, ["obj7"] = 1, ["obj8"] = 1, ["BathingPanel"] = 0,
        });
        // Plain children start inactive, so the child each script shows first is switched on while
        // its parent is still active.
        ui.Guide.transform.GetChild(0).gameObject.SetActive(true);
        ui.TutorialPanel.transform.GetChild(0).gameObject.SetActive(true);
        ui.NewDayAndLock.transform.GetChild(0).gameObject.SetActive(true);
        ui.TaskSlideBar.transform.GetChild(1).gameObject.SetActive(true);
        ui.TaskSlider.transform.GetChild(1).gameObject.SetActive(true);
        ui.TaskSliderStats.transform.GetChild(1).gameObject.SetActive(true);
        // The bars start empty.
        ui.TaskSlideBar.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount = 0;
        ui.TaskCompleteBar.GetComponent<Image>().fillAmount = 0;
        ui.Admob.AddComponent<AppodealDemo>();
        ui.DialougesTask = new[] { Plain("TrainPopUp", canvas, active: false), Plain("BathPopUp", canvas, active: false) };
        ui.TaskButtons = new GameObject[0];
        ui.points = new Transform[0];
        // These are hidden after Fill and after their children were switched on, so each shows its
        // prepared child once opened.
        foreach (var hidden in new[] { ui.Guide, ui.TutorialPanel, ui.StatsCanvas, ui.BathingPanel, ui.TouchScrubbing, ui.TaskSlideBar, ui.UpgradesPanel, ui.OverallStats,
            ui.TaskCompletedObj, ui.NewDayAndLock, ui.NewDayAndLockPanel, ui.RewardCollectDialogue, ui.RewardCollectPanel, ui.SkipButtonTutorial, ui.ShowerParticles,
            ui.RecordingController, ui.RecordingPanel, ui.Hand, ui.ScrubRotateDialogue })
            hidden.SetActive(false);
        ui.Towel.AddComponent<TowelRotate>();
        ui.NewDayAndLockPanel.AddComponent<PanelFadeIn>();
        ui.RecordingPanel.AddComponent<PanelFadeOut>();

        // The tub and drain number 1 alone start active, and each tub button gets one child. Fill
        // runs after these arrays are set.
        var bath = ui.BathingPanel.AddComponent<Bath>();
        bath.BathTub = Enumerable.Range(1, 3).Select(i => Plain("BathTub" + i, world, active: i == 1)).ToArray();
        bath.TubButtons = Enumerable.Range(1, 3).Select(i => Plain("TubButton" + i, ui.BathingPanel, 1)).ToArray();
        bath.BathTubDrain = Enumerable.Range(1, 3).Select(i => Plain("BathTubDrain" + i, world, 1, i == 1)).ToArray();
        Fill(bath, ui.BathingPanel, new Dictionary<string, int> { ["RotateDialogue"] = 1, ["DrainButton"] = 1 });
        bath.RotateDialogue.transform.GetChild(0).gameObject.SetActive(true);
        bath.UnlockTubPanel.SetActive(false);
        bath.RotateDialogue.SetActive(false);

        var upgrades = ui.UpgradesPanel.AddComponent<Upgradings>();
        // Lock 0 is hidden and locks 1 to 9 shown, matching area 0 alone being open.
        upgrades.AreaLockImg = Enumerable.Range(0, 10).Select(i => Plain("AreaLock" + i, canvas, active: i > 0)).ToArray();
        Fill(upgrades, ui.UpgradesPanel, new Dictionary<string, int> { ["DialogueUnlock"] = 3, ["LockTeller"] = 1 });
        upgrades.DialogueUnlock.transform.GetChild(2).gameObject.SetActive(true);
        upgrades.LockTeller.transform.GetChild(0).gameObject.SetActive(true);
        upgrades.DialogueUnlock.SetActive(false);

        Fill(ui.OverallStats.AddComponent<TotalStatsInfo>(), ui.OverallStats);

        var control = training.AddComponent<DogTrainingControl>();
        control.MainScriptObj = canvas;
        control.DogTrainPanel = ui.DogTrainPanel;
        // This Find succeeds only because TotalScoreBG is still active; it is hidden right after
        // being found.
        control.TrainCountingDialogue = GameObject.Find("TotalScoreBG");
        control.TrainCountingDialogue.SetActive(false);
        for (int i = 0; i < 2; i++) Plain("TotalScoreText" + i, control.TrainCountingDialogue);
        control.TrainingCharacterParentObj = trainingCharacter;
        control.TrainingParentObj = training;
        ui.countText.gameObject.SetActive(false);
    }

    /// <summary>A dog: children 0 to 13 as the scripts index them (9 holds two, 11 holds the joystick
    /// that drives this dog at child 1, 13 the particles), tagged CharacterPlayer.</summary>
    static GameObject Dog(string name, GameObject particle, GameObject[] entertainPoints)
    {
        // The dog gets fourteen inactive children, and child 9 gets two of its own.
        var dog = Box(Obj(name, tag: "CharacterPlayer"), new Vector3(1, 1, 2));
        for (int i = 0; i < 14; i++) Plain($"{name}.{i}", dog, i == 9 ? 2 : 0, false);
        dog.transform.GetChild(9).GetChild(0).gameObject.SetActive(false);
        dog.transform.GetChild(9).GetChild(1).gameObject.SetActive(false);
        // Child 11 has no children of its own, so JoystickBase becomes its child 0 and the
        // joystick its child 1.
        var joystickHolder = dog.transform.GetChild(11).gameObject;
        Obj("JoystickBase", joystickHolder);
        var joystick = Obj("Move_Turn_Joystick", joystickHolder).AddComponent<EasyJoystick>();
        joystick.drivenTransform = dog.transform;
        dog.AddComponent<Animation>(); dog.AddComponent<Animator>(); dog.AddComponent<Rigidbody>();
        // The CharacterController and the TrainingTrigger start disabled.
        dog.AddComponent<CharacterController>().enabled = false;
        dog.AddComponent<ObjectRotator>();
        var trigger = dog.AddComponent<TrainingTrigger>();
        trigger.HurdleParticle = particle;
        trigger.enabled = false;
        dog.AddComponent<JoystickEvent>().Joysticactive = joystick.gameObject;
        dog.AddComponent<Entertainment>().EntertainWayPoint = entertainPoints;
        return dog;
    }

    static GameObject GroomingCat()
    {
        var pet = Box(Obj("GroomingCat", tag: "CharacterPlayer"), new Vector3(1, 1, 2));
        pet.AddComponent<Animation>();
        string[] tags = { "Untagged", "FaceCollider", "F_Rfoot", "F_Lfoot", "B_Rfoot", "B_Lfoot", "particle1", "DogFace" };
        Vector3[] at = { Vector3.zero, new Vector3(0, 0.8f, 1.1f), new Vector3(0.7f, -0.3f, 0.8f), new Vector3(-0.7f, -0.3f, 0.8f), new Vector3(0.7f, -0.3f, -0.8f), new Vector3(-0.7f, -0.3f, -0.8f), Vector3.zero, new Vector3(0, 0.8f, 1.4f) };
        for (int i = 0; i < 14; i++)
        {
            // Parts 0 to 7 are active and 8 to 13 inactive, and parts 1 to 5 get one child each.
            // Positions are capped at index 7, so part 10 sits at (0,0.8,1.4) like part 7.
            var part = Plain($"GroomingCat.{i}", pet, i >= 1 && i <= 5 ? 1 : 0, i == 0 || i <= 7, at[Math.Min(i, 7)]);
            // Only parts 0 to 7 are tagged.
            if (i < tags.Length) part.tag = tags[i];
            // Colliders go on the face, the four feet and DogFace; part 6, "particle1", gets none.
            if (i >= 1 && i <= 5 || i == 7) Box(part, new Vector3(0.3f, 0.3f, 0.3f));
        }
        return pet;
    }

    static GameObject Hurdle(string kind)
    {
        // The hurdle trigger is tagged with its kind, and a "HurdleCount" trigger stands 3 north
        // of it.
        var h = Box(Obj(kind + "Hurdle", tag: kind), new Vector3(4, 2, 1), true);
        Box(Obj("HurdleCount", h, new Vector3(0, 0, 3), "HurdleCount"), new Vector3(4, 2, 1), true);
        return Engine.MakeAsset(h);
    }

    static GameObject Finish()
    {
        var f = Box(Obj("Finish", tag: "Finish"), new Vector3(6, 2, 1), true);
        // The finish carries three inactive effects.
        for (int i = 0; i < 3; i++) Plain("FinishEffect" + i, f, active: false);
        return Engine.MakeAsset(f);
    }
}
