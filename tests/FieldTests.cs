/*
 * Plays the three field activities reached from the lobby: training over hurdles, tracking along a
 * chain of stage points, and entertainment. Each test then checks rewards, energy, camera views
 * and what is torn down afterwards. Trained and Tracking are shared setups: each seeds a full
 * energy bar, asserts the countdown's visible numbers and returns the game at the moment play
 * starts, Trained with the joystick already held. Results are read back from PlayerPrefs, static
 * flags on the game's classes and the Show text of named objects.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;
using static GamePlayTests;

/// <summary>Training, tracking and entertainment.</summary>
public class FieldTests
{
    /// <summary>
    /// Seeds a full EnergyBar0 and the given gold; without the energy, Entertainment and Learning
    /// only show the day-off guide.
    /// </summary>
    static string Energetic(int gold = 0) => Game.Prefs(("EnergyBar0", 1f), ("Gold", gold));
    /// <summary>
    /// GameObject.Find sees only active objects, so this is read only while a training run is live.
    /// </summary>
    static Transform TrainingDog => GameObject.Find("TrainingCharacterInstance").transform.GetChild(0);
    /// <summary>
    /// Searches Engine.Objects, which holds inactive objects too, so an object switched off reads
    /// false instead of throwing.
    /// </summary>
    static bool On(string name) => Engine.Objects.First(g => g.name == name).activeInHierarchy;

    /// <summary>The joystick pushed forward from the countdown's end; the seed picks the hurdles.</summary>
    static Game Trained(int seed)
    {
        var game = Lobby(Energetic());
        // The seed is set before the Training click, so each seed gives a repeatable course.
        UnityEngine.Random.InitState(seed);
        // Countdown timing: 3 shows two seconds in, GO at four, and half a second later the text
        // is off, DogTrain is on and there are eleven hurdle children, the last named 10.
        game.Do("click GameUI.Training", "wait 2");
        Assert.Contains("text=\"3\"", game.Show("countText"));
        game.Do("wait 2");
        Assert.Contains("text=\"GO\"", game.Show("countText"));
        game.Do("wait 0.5");
        Assert.False(On("countText"));
        Assert.True(On("DogTrain"));
        Assert.Equal(11, GameObject.Find("TrainingHurdles").transform.childCount);
        Assert.Equal("10", GameObject.Find("TrainingHurdles").transform.GetChild(10).name);
        // Touch 160,280 is the joystick point used in every training test; the finger stays down
        // until a later release.
        return game.Do("touch 160 280");
    }

    [Fact]
    public void TrainingThroughTenHurdlesPaysAtTheFinish()
    {
        // With seed 1, four seconds of running plays run and keeps the camera more than 3 units
        // behind the dog on z.
        var game = Trained(1).Do("wait 4");
        Assert.Contains("clip=run", game.Show(TrainingDog.name));
        Assert.True(GameObject.Find("TrainingCam").transform.position.z < TrainingDog.position.z - 3);
        // Each pose button raises its own static flag; all three must be cleared once the run ends
        // and the stick is released.
        game.Do("click GameUI.JumpButton", "click GameUI.WalkButton", "click GameUI.DuckWalk");
        Assert.True(GameUI.SwipeUp && GameUI.Tap && GameUI.SwipeDown);
        // The finish needs about 24 seconds of holding; afterwards the score reads 10 / 10, the
        // camera switches to front view ahead of the dog on z and the joystick under the dog is
        // deactivated.
        game.Do("wait 24", "release", "wait 2.1");
        Assert.False(GameUI.SwipeUp || GameUI.Tap || GameUI.SwipeDown);
        Assert.Equal(10, DogTrainingControl.CountingHurdles);
        Assert.True(DogTrainingControl.TaskCompleted);
        Assert.Contains("text=\"10 / 10\"", game.Show("TotalScoreText0"));
        Assert.True(SmoothFollow.FrontView);
        Assert.True(GameObject.Find("TrainingCam").transform.position.z > TrainingDog.position.z);
        Assert.False(TrainingDog.GetChild(11).GetChild(1).GetComponent<EasyJoystick>().isActivated);

        // Paying happens only when the result is closed: gold goes from 0 to 100, energy drops a
        // quarter to 0.75 and TrainTask0 reads 1.25.
        game.Do("click GameUI.CountingDialogueClose", "wait 2.1");
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("EnergyBar0"));
        Assert.Equal(1.25f, PlayerPrefs.GetFloat("TrainTask0"));
        Assert.False(On("TrainingWayPoint"));
        // Asserts that TrainingHurdles is no longer found among active objects.
        Assert.Equal(0, GameObject.Find("TrainingHurdles") == null ? 0 : 1);
        Assert.True(On("MainCamera"));
        // The holder is still among all objects but has lost its dog child.
        Assert.Equal(0, Engine.Objects.First(g => g.name == "TrainingCharacterInstance").transform.childCount);

        // The finish's front view does not carry over: a second run is filmed from behind again.
        game.Do("click GameUI.Training", "wait 4.5", "touch 160 280", "wait 4");
        Assert.True(GameObject.Find("TrainingCam").transform.position.z < TrainingDog.position.z - 3);
    }

    /// <summary>Leaving a hurdle's marker counts it; the finish with fewer than ten asks for all.</summary>
    [Fact]
    public void FinishWithFewerThanTenHurdlesAsksForAll()
    {
        // With seed 2, 5.1 seconds clears two hurdles, each leaving one particle clone, and the
        // camera is in left view.
        var game = Trained(2).Do("wait 5.1");
        Assert.Equal(2, DogTrainingControl.CountingHurdles);
        Assert.True(SmoothFollow.LeftView);
        Assert.Equal(2, Engine.Objects.Count(g => g.name == "HurdleParticle(Clone)"));
        // Carrying the dog far off the course stops further counting, so the total lies in 2..9
        // and the result text repeats that count.
        TrainingDog.position = new Vector3(400, 0, 200);
        game.Do("wait 3", "release");
        Assert.Contains("text=\"Complete all obstacles to Finish\"", game.Show("TotalScoreText0"));
        Assert.InRange(DogTrainingControl.CountingHurdles, 2, 9);
        Assert.Contains($"You Have Completed {DogTrainingControl.CountingHurdles}/10 Obsatcles", game.Show("TotalScoreText1"));
        // Closing this result pays nothing, and Back afterwards removes the waypoints without
        // charging energy, which stays at 1.
        game.Do("click GameUI.CountingDialogueClose", "wait 2.1");
        Assert.Contains("Counting=False", game.Show("TotalScoreBG"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
        game.Do("click GameUI.Back", "wait 2.1");
        Assert.False(On("TrainingWayPoint"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("EnergyBar0"));
    }

    /// <summary>Each hurdle sets its pose flag and "Swipe"; a crawl is handled by Duck.</summary>
    [Fact]
    public void HurdlesSetPosesOnEntry()
    {
        var game = Trained(7);
        var control = Game.Find<DogTrainingControl>();
        // Swipe values 1, 2 and 3 index this table to the tags Walk, Jump and Crawling; 0 means no
        // hurdle and has no entry.
        string[] tags = { null, "Walk", "Jump", "Crawling" };
        var seen = new System.Collections.Generic.HashSet<string>();
        // Polls every 0.02 seconds for up to 30 seconds until all three poses have been seen.
        for (int i = 0; i < 1500 && seen.Count < 3; i++)
        {
            game.Do("wait 0.02");
            int swipe = PlayerPrefs.GetInt("Swipe");
            // Only the first sighting of each pose is checked: the current hurdle's tag must
            // match, and ActionControl must be scheduled.
            if (swipe == 0 || !seen.Add(tags[swipe])) continue;
            Assert.Equal(tags[swipe], GameObject.Find(DogTrainingControl.HurdleCheck).tag);
            Assert.True(control.IsInvoking("ActionControl"));
        }
        Assert.Equal(3, seen.Count);
    }

    static Game Tracking()
    {
        // The Tracking countdown shows 2 at 1.3 seconds, is gone 1.1 seconds later, and the trail
        // is on at 4.1 seconds in all.
        var game = Lobby(Energetic()).Do("click GameUI.Tracking", "wait 1.3");
        Assert.Contains("text=\"2\"", game.Show("countText"));
        game.Do("wait 1.1");
        Assert.False(On("countText"));
        game.Do("wait 1.7");
        Assert.True(On("TrackingTrail"));
        return game;
    }

    [Fact]
    public void TrackingFollowsTheStagesWhileTheFingerIsHeld()
    {
        var game = Tracking();
        var dog = GameUI.Instance.InstantiatedCharacter.transform;
        Vector3 start = dog.position;
        // With no finger down the dog stays exactly where it spawned.
        game.Do("wait 2");
        Assert.Equal(start, dog.position);
        // Holding a finger on FollowObj0 walks the dog more than 8 units forward on z in four
        // seconds; release drops it to idle.
        game.Do("point FollowObj0", "wait 4");
        Assert.Contains("clip=walk", game.Show(dog.name));
        Assert.True(dog.position.z > start.z + 8);
        game.Do("release", "wait 1");
        Assert.Contains("clip=idle", game.Show(dog.name));
        // Twelve more seconds of holding finish the trail: the digging button shows, the trail is
        // off and energy is down to 0.75.
        game.Do("point FollowObj0", "wait 12");
        Assert.True(On("DiggingButton"));
        Assert.False(On("TrackingTrail"));
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("EnergyBar0"));
        // Back destroys the dog and swaps the tracking camera for the main one.
        game.Do("release", "click GameUI.Back");
        Assert.False(dog);
        Assert.True(On("MainCamera"));
        Assert.False(On("TrackingAreaCam"));
    }

    /// <summary>Straying 12 to 15 units from the stage idles the dog, costs a quarter and ends the trail.</summary>
    [Fact]
    public void StrayingFromTheTrailCostsEnergyAndStops()
    {
        var game = Tracking();
        var dog = GameUI.Instance.InstantiatedCharacter.transform;
        // 13 units behind the first stage lies inside the 12 to 15 band, so the very first touch
        // already shows the fill at 0.75 and the dog idle.
        dog.position = GameObject.Find("FollowObj0").transform.position + new Vector3(0, 0, -13);
        game.Do("point FollowObj0");
        Assert.Contains("fill=0.75", game.Show("EnergyFill"));
        Assert.Contains("clip=idle", game.Show(dog.name));
        Vector3 stopped = dog.position;
        // The dog then stays put for three seconds and the digging button never appears.
        game.Do("wait 3");
        Assert.Equal(stopped, dog.position);
        Assert.False(On("DiggingButton"));

        // The same at the last stage, reached by carrying the dog onto each point in turn.
        game = Tracking();
        dog = GameUI.Instance.InstantiatedCharacter.transform;
        game.Do("point FollowObj0");
        // Each placement with a short wait moves the current stage on, so the stray check below
        // runs against FollowObj3.
        for (int i = 0; i < 3; i++) { dog.position = GameObject.Find("FollowObj" + i).transform.position; game.Do("wait 0.1"); }
        dog.position = GameObject.Find("FollowObj3").transform.position + new Vector3(0, 0, -13);
        game.Do("wait 0.1");
        Assert.Contains("fill=0.75", game.Show("EnergyFill"));
        Assert.Contains("clip=idle", game.Show(dog.name));
        game.Do("wait 6");
        Assert.False(On("DiggingButton"));
    }

    [Fact]
    public void EntertainmentSendsThePetToItsPlayWaypoint()
    {
        // Without the seeded energy, Entertainment shows the day-off guide and leaves Entertain at
        // 0.
        var game = Lobby().Do("click GameUI.Entertainment");
        Assert.Contains("text=\"Call it A Day Off \"", game.Show("Guide.0"));
        Assert.Equal(0, PlayerPrefs.GetInt("Entertain"));

        // With energy the back door flag is set and the pet runs within 1.5 units of its play
        // point by five seconds, then is more than 5 units away eight seconds later.
        game = Lobby(Energetic()).Do("click GameUI.Entertainment");
        Assert.Contains("B0=True", game.Show("BackDoor0"));
        var dog = GameObject.FindGameObjectWithTag("CharacterPlayer").transform;
        game.Do("wait 1");
        Assert.Contains("clip=run", game.Show(dog.name));
        Vector3 point = GameObject.Find("EntertainWayPoint0").transform.position;
        game.Do("wait 4");
        Assert.True((dog.position - point).magnitude < 1.5f);
        game.Do("wait 8");
        Assert.True((dog.position - point).magnitude > 5);
        // Back resets Entertain to 0 and shows the top banner again.
        game.Do("click GameUI.Back");
        Assert.Equal(0, PlayerPrefs.GetInt("Entertain"));
        Assert.Contains("Bar=True", game.Show("TopBanner"));
    }
}
