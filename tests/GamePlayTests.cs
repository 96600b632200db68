/*
 * Covers the main loop from arrival through the tutorial and the lobby to the night, scripting
 * play with Game.Do and reading results from PlayerPrefs, static state and the Show text of named
 * objects. Arrive and Lobby are the shared starting points for this and the other test classes.
 * Arrive starts a game from the given preferences and plays through the main menu, and Lobby
 * carries on to the tutorial step the other tests start from. Tap, Give and Feed return reusable
 * command sequences that tests splice into their own scripts. Some tests reopen a game with
 * Lobby(game.PrefsPath) to see that progress was stored.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Arrival, tutorial, lobby, stats, upgrades, night and new dogs.</summary>
public class GamePlayTests
{
    /// <summary>
    /// Waits seven seconds on the menu, presses Play, then waits 2.1 and 6 seconds for the scene
    /// change and the dog's arrival; prefs goes unchanged to the Game constructor.
    /// </summary>
    internal static Game Arrive(string prefs = null) => new Game(prefs).Do("wait 7", "click MainMenu.Play", "wait 2.1", "wait 6");
    /// <summary>The first dog walked into area 0 and the intro closed: the lobby at tutorial step 3.</summary>
    internal static Game Lobby(string prefs = null) => Arrive(prefs).Do("click GameUI.DialogAnimFalse", "wait 10", "click GameUI.CrossButton", "wait 1");
    /// <summary>
    /// Returns only active tagged objects, so a destroyed dog drops out of the count.
    /// </summary>
    static GameObject[] Dogs() => GameObject.FindGameObjectsWithTag("CharacterPlayer");
    /// <summary>A finger put down on the object and lifted where it was.</summary>
    internal static string[] Tap(string name) => new[] { $"point {name}", "wait 0.1", "release" };

    [Fact]
    public void FirstDogAndGuideArriveAndWalkIntoAreaZero()
    {
        // Right after arrival there is one dog and the guide, the welcome uses the stored name and
        // AreaCheck0 is still 0.
        var game = Arrive();
        var dog = Assert.Single(Dogs());
        Assert.NotNull(GameObject.Find("TutorialGirl(Clone)"));
        Assert.Contains($"text=\"Welcome {PlayerPrefs.GetString("CharactersName0")} in your Cat Hotel \"", game.Show("Guide.0"));
        Assert.Equal(0, PlayerPrefs.GetInt("AreaCheck0"));

        // Closing the first dialogue starts the walk; ten seconds later the guide is gone,
        // AreaCheck0 is 1 and the dog is within a unit of MidPoint0.
        game.Do("click GameUI.DialogAnimFalse");
        Assert.Contains("Dialouge=True", game.Show("TutorialPanel"));
        game.Do("wait 10");
        Assert.Null(GameObject.Find("TutorialGirl(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("AreaCheck0"));
        Assert.True((dog.transform.position - GameObject.Find("MidPoint0").transform.position).magnitude < 1);

        // The cross sets the step to 3 and shows the skip and night buttons.
        game.Do("click GameUI.CrossButton");
        Assert.Equal(3, PlayerPrefs.GetInt("TutorialPref"));
        Assert.Contains("active=True", game.Show("SkipButtonTutorial"));
        Assert.Contains("Night=True", game.Show("NightButton"));
    }

    [Fact]
    public void GuideStepsThroughTheTutorial()
    {
        var game = Lobby();
        // Three dialogue clicks take the step from 3 to 6, where the guide asks for the dog area;
        // skip leaves 6 alone, and only a tap on the area moves to 7 and sets Breakfast.
        game.Do("click GameUI.ActiveDialouge", "click GameUI.ActiveDialouge", "click GameUI.ActiveDialouge");
        Assert.Equal(6, PlayerPrefs.GetInt("TutorialPref"));
        Assert.Contains("Click On the Dog Area", game.Show("Guide.0"));
        game.Do("click GameUI.SkipTutorial");
        Assert.Equal(6, PlayerPrefs.GetInt("TutorialPref"));
        game.Do(Tap("AreaCheck0")).Do("wait 2");
        Assert.Equal(7, PlayerPrefs.GetInt("TutorialPref"));
        Assert.Equal(1, PlayerPrefs.GetInt("Breakfast"));
        game.Do("click GameUI.ActiveDialouge");
        Assert.Contains("Welcome To The Dog Enclosure", game.Show("Guide.0"));

        // From a fresh lobby at step 3, skip lands on 7, where a dialogue click alone does not
        // advance.
        game = Lobby().Do("click GameUI.SkipTutorial");
        Assert.Equal(7, PlayerPrefs.GetInt("TutorialPref"));
        game.Do("click GameUI.ActiveDialouge");
        Assert.Equal(7, PlayerPrefs.GetInt("TutorialPref"));
        // Breakfast unlocks the next clicks to reach 9, opening Stats moves to 10, and three
        // clicks after closing Stats jump to 30.
        game.Do("click GameUI.Breakfast", "click GameUI.ActiveDialouge", "click GameUI.ActiveDialouge");
        Assert.Equal(9, PlayerPrefs.GetInt("TutorialPref"));
        game.Do("click GameUI.Stats", "wait 1.1");
        Assert.Equal(10, PlayerPrefs.GetInt("TutorialPref"));
        Assert.Contains("Hunger needs to be fulfilled", game.Show("Guide.0"));
        game.Do("click GameUI.StatsClose", "click GameUI.ActiveDialouge", "click GameUI.ActiveDialouge", "click GameUI.ActiveDialouge");
        Assert.Equal(30, PlayerPrefs.GetInt("TutorialPref"));
        Assert.Contains("Have Fun with lovely dogs", game.Show("Guide.0"));
    }

    /// <summary>Below 6 goes to 7, 7 to 12 to 13, 14 to 17 to 25; 6, 13 and 18 on stay.</summary>
    [Fact]
    public void SkipTutorialJumpsByRange()
    {
        var game = Lobby();
        // Each case writes the step straight into PlayerPrefs before one skip click, so a single
        // lobby serves all cases, both ends of each range included.
        foreach (var (from, to) in new[] { (0, 7), (5, 7), (6, 6), (7, 13), (12, 13), (13, 13), (14, 25), (17, 25), (18, 18), (30, 30) })
        {
            PlayerPrefs.SetInt("TutorialPref", from);
            game.Do("click GameUI.SkipTutorial");
            Assert.Equal(to, PlayerPrefs.GetInt("TutorialPref"));
        }
        // Back from step 18 moves to 25, where skip would leave it.
        PlayerPrefs.SetInt("TutorialPref", 18);
        game.Do("click GameUI.Back");
        Assert.Equal(25, PlayerPrefs.GetInt("TutorialPref"));
    }

    [Fact]
    public void LobbyShowsCoinsCountsPlayTimeAndPansWithinBounds()
    {
        // After three seconds the main camera is within half a unit of LobbyView, coins show the
        // seeded 75 and play time has risen from 100 to between 103.5 and 104.5.
        var game = Lobby(Game.Prefs(("Gold", 75), ("TotalTimePlay", 100f)));
        game.Do("wait 3");
        Assert.True((GameObject.Find("MainCamera").transform.position - GameObject.Find("LobbyView").transform.position).magnitude < 0.5f);
        Assert.Contains("text=\"75\"", game.Show("CoinsText"));
        Assert.InRange(PlayerPrefs.GetFloat("TotalTimePlay"), 103.5f, 104.5f);

        var rig = GameObject.Find("MainCamTouch").transform;
        Vector3 start = rig.position;
        game.Do("touch 700 300", "touch 600 300");
        // A 100-pixel drag to the left moves the rig right by 100 × 5 × 3 / 720 × 2 ≈ 4.17 on x,
        // checked to two decimals.
        Assert.Equal(start.x + 100 * 5 * 3 / 720f * 2, rig.position.x, 2);
        // Six long diagonal drags one way push the rig onto one corner of its bounds, x 350 and z
        // 238.5; six the other way reach x 177 and z 105.
        for (int i = 0; i < 6; i++) game.Do("release", "touch 1200 700", "touch 100 100");
        Assert.Equal(350, rig.position.x, 2);
        Assert.Equal(238.5f, rig.position.z, 2);
        for (int i = 0; i < 6; i++) game.Do("release", "touch 100 100", "touch 1200 700");
        Assert.Equal(177, rig.position.x, 2);
        Assert.Equal(105, rig.position.z, 2);
    }

    [Fact]
    public void StatsPanelShowsTheDog()
    {
        // Both name labels show dog 0's stored name, food fills 0.75 and training 1.
        var game = Lobby().Do("click GameUI.Stats");
        string name = PlayerPrefs.GetString("CharactersName0");
        Assert.Contains($"text=\"{name}\"", game.Show("StatsCanvas.13"));
        Assert.Contains($"text=\"{name}\"", game.Show("DaynName"));
        Assert.Contains("fill=0.75", game.Show("FoodSlider"));
        Assert.Contains("fill=1", game.Show("TrainSlider"));
        Assert.Contains("Stats=True", game.Show("StatsCanvas"));
        // StatsClose turns the panel's Stats flag from true to false.
        game.Do("click GameUI.StatsClose");
        Assert.Contains("Stats=False", game.Show("StatsCanvas"));
    }

    [Fact]
    public void OverallStatsAndUpgradePanelsOpen()
    {
        // The seeded level, days, gold total and XP appear as text, and TimeText has the form
        // 00H:00M: with two digits of seconds.
        var game = Lobby(Game.Prefs(("CurrentLvl", 2), ("DaysCount", 3), ("TotalGold", 900), ("CurrentTotalXP", 1200)));
        game.Do("click GameUI.TotalStatsButtonOn", "wait 0.1");
        Assert.Contains("text=\"1200\"", game.Show("XPText"));
        Assert.Equal("2", Game.Find<TotalStatsInfo>().LevelText.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Contains("text=\"3\"", game.Show("DaysPlayedText"));
        Assert.Contains("text=\"900\"", game.Show("GoldCollectedText"));
        Assert.Matches("text=\"00H:00M:[0-9]{2}S\"", game.Show("TimeText"));
        // Opening upgrades hides the overall stats; the first upgrade label shows 1 here, and 2
        // once an enclosure has been bought.
        game.Do("click GameUI.UpgradeButtonOn");
        Assert.Contains("active=False", game.Show("OverallStats"));
        Assert.Contains("text=\"1\"", game.Show("UpgradesPanel.0.0"));
    }

    [Fact]
    public void EnclosuresAreBoughtInOrderAndKept()
    {
        // With 1200 gold, enclosure 1 costs 500; Yes activates area 1's objects, hides its lock,
        // leaves 700 gold and stores BedDetected1.
        var game = Lobby(Game.Prefs(("Gold", 1200))).Do("click GameUI.LockBtnControl 1", "click GameUI.CloseNewDay", "click GameUI.UpgradeButtonOn", "click Upgradings.ButtonController Enclosure");
        Assert.Contains("text=\"Unlock Enclosure 1\"", game.Show("DialogueUnlock.2"));
        Assert.Contains("text=\"500\"", game.Show("CostText"));
        Assert.Contains("active=False", game.Show("LockTeller"));
        game.Do("click Upgradings.Yes");
        foreach (var name in new[] { "Area1", "AreaCheck1", "Food1", "Water1", "BedDetected1" }) Assert.Contains("active=True", game.Show(name));
        Assert.Contains("active=False", game.Show("AreaLock1"));
        Assert.Equal(700, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("BedDetected1"));

        // A second purchase is not made: gold stays 700, the counter reads 2, the dialogue closes
        // and Area2 stays inactive.
        game.Do("click Upgradings.ButtonController Enclosure", "click Upgradings.Yes");
        Assert.Equal(700, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(2, PlayerPrefs.GetInt("EnclosureUnlock"));
        Assert.Contains("UpgradeDialogue=False", game.Show("DialogueUnlock"));
        Assert.Contains("active=False", game.Show("Area2"));

        // Reopening a game from the stored preferences shows enclosure level 2 and the same 700
        // gold.
        var next = Lobby(game.PrefsPath).Do("click GameUI.UpgradeButtonOn");
        Assert.Contains("text=\"2\"", next.Show("UpgradesPanel.0.0"));
        Assert.Equal(700, PlayerPrefs.GetInt("Gold"));
    }

    [Fact]
    public void ExperienceGatedUpgradesAndNo()
    {
        // At 3 XP, the attempts leave the bathroom and garden levels at 1.
        var game = Lobby(Game.Prefs(("CurrentXP", 3f))).Do("click GameUI.UpgradeButtonOn");
        foreach (var name in new[] { "Bathroom", "Garden", "Obstacles" })
            game.Do($"click Upgradings.ButtonController {name}", "click Upgradings.Yes");
        Assert.Equal(1, PlayerPrefs.GetInt("BathroomUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("GardenUnlock"));
        // Writing the XP straight into PlayerPrefs is picked up on the next clicks: at 4 XP all
        // three reach 2, the obstacles stored as ObstacleUnlock.
        PlayerPrefs.SetFloat("CurrentXP", 4f);
        foreach (var name in new[] { "Bathroom", "Garden", "Obstacles" })
            game.Do($"click Upgradings.ButtonController {name}", "click Upgradings.Yes");
        Assert.Equal(2, PlayerPrefs.GetInt("BathroomUnlock"));
        Assert.Equal(2, PlayerPrefs.GetInt("GardenUnlock"));
        Assert.Equal(2, PlayerPrefs.GetInt("ObstacleUnlock"));
        Assert.Contains("UpgradeDialogue=False", game.Show("DialogueUnlock"));
        // No closes the bathroom 3 offer without buying; asking again and pressing Yes then buys
        // it.
        game.Do("click Upgradings.ButtonController Bathroom");
        Assert.Contains("text=\"Unlock Bathroom 3\"", game.Show("DialogueUnlock.2"));
        game.Do("click Upgradings.No");
        Assert.Contains("UpgradeDialogue=False", game.Show("DialogueUnlock"));
        game.Do("click Upgradings.ButtonController Bathroom", "click Upgradings.Yes");
        Assert.Equal(3, PlayerPrefs.GetInt("BathroomUnlock"));
    }

    /// <summary>The lobby upgrade reads the level as the night stores it, the int "CurrentLvl", and
    /// raises the lobby for 200 of any larger amount of gold, leaving the enclosures as they were.</summary>
    [Fact]
    public void LobbyUpgradeNeedsLevelFour()
    {
        // At level 3 the lobby upgrade is refused and LobbyUnlock stays 2.
        var game = Lobby(Game.Prefs(("CurrentLvl", 3), ("LobbyUnlock", 2), ("Gold", 300), ("EnclosureUnlock", 1)))
            .Do("click GameUI.UpgradeButtonOn", "click Upgradings.ButtonController Lobby", "click Upgradings.Yes");
        Assert.Equal(2, PlayerPrefs.GetInt("LobbyUnlock"));
        // The new level is written without reloading and is read on the next click, which offers
        // Lobby 3 and leaves 100 of 300 gold.
        PlayerPrefs.SetInt("CurrentLvl", 4);
        game.Do("click Upgradings.ButtonController Lobby");
        Assert.Contains("text=\"Unlock Lobby 3\"", game.Show("DialogueUnlock.2"));
        game.Do("click Upgradings.Yes");
        Assert.Equal(3, PlayerPrefs.GetInt("LobbyUnlock"));
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("EnclosureUnlock"));
        Assert.Contains("UpgradeDialogue=False", game.Show("DialogueUnlock"));
    }

    [Fact]
    public void AreaLockButtonsTellTheirPricesAndDialoguesClose()
    {
        var game = Lobby();
        // Prices for lock buttons 1 to 9, read as prices[i - 1]; LockCheck ends at 9, the last
        // button pressed.
        int[] prices = { 500, 1000, 1500, 1800, 2200, 2500, 2800, 3000, 3500 };
        for (int i = 1; i <= 9; i++)
        {
            game.Do($"click GameUI.LockBtnControl {i}");
            Assert.Contains($"text=\"You Can unlock this area with {prices[i - 1]} Gold \"", game.Show("NewDayAndLock.0"));
        }
        Assert.Equal(9, GameUI.LockCheck);
        // Closing sets Morning false at once and deactivates the dialogue and its panel 1.1
        // seconds later.
        game.Do("click GameUI.CloseNewDay");
        Assert.Contains("Morning=False", game.Show("NewDayAndLock"));
        game.Do("wait 1.1");
        Assert.Contains("active=False", game.Show("NewDayAndLock"));
        Assert.Contains("active=False", game.Show("NewDayAndLockPanel"));
        // The video reward close hides the reward dialogue.
        game.Do("click GameUI.VideoRewardClose");
        Assert.Contains("active=False", game.Show("RewardCollectDialogue"));
    }

    [Fact]
    public void NightWithNothingDoneAsksForTasks()
    {
        // With no task done, the night only shows the guide and counts no day.
        var game = Lobby().Do("click GameUI.NightButton");
        Assert.Contains("Do Some Tasks to Consume Energy", game.Show("Guide.0"));
        Assert.Equal(0, PlayerPrefs.GetInt("DaysCount"));
    }

    /// <summary>The item dragged from the bar and dropped on this area's bowl.</summary>
    internal static string[] Give(string item, int area = 0) => new[] { $"point {item}{area}", $"drag {item} 0.3", $"drop {item}" };
    /// <summary>Food and water for the dog in area 0; the area's camera zooms in once the finger is on a bowl.</summary>
    internal static Game Feed(Game game) => game.Do("click GameUI.Breakfast", "wait 3", "point Food0", "wait 1")
        .Do(Give("Food")).Do("wait 3").Do(Give("Water")).Do("wait 3");

    [Fact]
    public void NightAfterAFinishedDogPaysLevelsUpAndTheDogLeaves()
    {
        // Feeding dog 0 and going back completes its tasks; the night pays 250 on top of 10 gold,
        // raises the level from 1 to 2 with 100 total XP and counts one day.
        var game = Feed(Lobby(Game.Prefs(("Gold", 10), ("CurrentLvl", 1)))).Do("click GameUI.Back", "wait 3");
        var dog = Assert.Single(Dogs());
        game.Do("click GameUI.NightButton");
        Assert.Contains("Complete=True", game.Show("TaskCompletedObj"));
        Assert.Contains("text=\"250\"", game.Show("TaskCompletedObj.1"));
        Assert.Equal(260, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLvl"));
        Assert.Equal(100, PlayerPrefs.GetInt("CurrentTotalXP"));
        Assert.Equal(1, PlayerPrefs.GetInt("DaysCount"));
        // Thirty seconds later the dog has left and area 0 is free again.
        game.Do("wait 30");
        Assert.False(dog);
        Assert.Equal(0, PlayerPrefs.GetInt("AreaCheck0"));
        // The scene command logs the current scene last, and a GamePlay load line after the last
        // click line shows a reload happened.
        game.Do("click GameUI.TaskCompleteClose", "wait 3.1", "scene");
        Assert.Equal("scene GamePlay", game.Output.Last());
        Assert.Contains("[scene] GamePlay", game.Output.Skip(game.Output.LastIndexOf("click") + 1));
    }

    [Fact]
    public void NightForAnUnfinishedDogRestoresEnergyAndReloads()
    {
        // Sixteen seconds of held tracking finish the trail and cost a quarter, leaving 0.75.
        var game = Lobby(Game.Prefs(("EnergyBar0", 1f))).Do("click GameUI.Tracking", "wait 4.1", "point FollowObj0", "wait 16", "release", "click GameUI.Back", "wait 2.1");
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("EnergyBar0"));
        // The night for an unfinished dog restores energy to 1, counts one day and sets FoodTask0
        // between 0.25 and 1.
        game.Do("click GameUI.NightButton");
        Assert.Equal(1f, PlayerPrefs.GetFloat("EnergyBar0"));
        Assert.Equal(1, PlayerPrefs.GetInt("DaysCount"));
        Assert.InRange(PlayerPrefs.GetFloat("FoodTask0"), 0.25f, 1f);
        // 3.1 seconds later GamePlay loads once more, and the day count stays 1.
        int loads = game.Output.Count(l => l == "[scene] GamePlay");
        game.Do("wait 3.1");
        Assert.Equal(loads + 1, game.Output.Count(l => l == "[scene] GamePlay"));
        Assert.Equal(1, PlayerPrefs.GetInt("DaysCount"));
    }

    /// <summary>A saved game past the tutorial comes back as it was: its step, its dogs and their
    /// tasks, the chosen area's bars and the main game; a night is one day however many dogs there are.</summary>
    [Fact]
    public void SavedGameComesBackPastTheTutorial()
    {
        // Two dogs' beds and areas are seeded past the tutorial; dog 1 also has CharacterTracking1
        // set.
        var game = Arrive(Game.Prefs(("TutorialPref", 30), ("BedDetected0", 1), ("BedDetected1", 1), ("AreaCheck0", 1), ("AreaCheck1", 1),
            ("CharacterTracking1", 1), ("FoodTask0", 0.8f), ("FoodTask1", 0.3f), ("EnergyBar0", 0.5f), ("EnergyBar1", 0.5f)));
        Assert.Equal(30, PlayerPrefs.GetInt("TutorialPref"));
        Assert.Equal(2, Dogs().Length);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("FoodTask0"));
        // The trailing space keeps fill=0.8 from also matching a longer value such as 0.85.
        Assert.Contains("fill=0.8 ", game.Show("FoodSlider"));
        float played = PlayerPrefs.GetFloat("TotalTimePlay");
        game.Do("wait 1");
        Assert.True(PlayerPrefs.GetFloat("TotalTimePlay") > played);
        // One night with two dogs adds a single day and both dogs remain.
        game.Do("click GameUI.NightButton", "wait 3.1");
        Assert.Equal(1, PlayerPrefs.GetInt("DaysCount"));
        Assert.Equal(2, Dogs().Length);
    }

    [Fact]
    public void NewDogArrivesInTheFirstFreeAreaOnceItsBedIsOn()
    {
        // Before the purchase only the first dog is present.
        var game = Lobby(Game.Prefs(("Gold", 600))).Do("click GameUI.ActiveDialouge", "click GameUI.CrossButton");
        Assert.Single(Dogs());
        // Buying enclosure 1 with 600 gold brings a second dog to CharacterInstance1, announced by
        // its stored name, with full energy; AreaCheck1 is set a second later.
        game.Do("click GameUI.UpgradeButtonOn", "click Upgradings.ButtonController Enclosure", "click Upgradings.Yes", "click GameUI.CrossButton");
        Assert.Equal(2, Dogs().Length);
        Assert.Contains("A new dog has arrived", game.Show("TutorialPanel.0.1"));
        Assert.Contains($"text=\"{PlayerPrefs.GetString("CharactersName1")}\"", game.Show("TutorialPanel.0.2"));
        Assert.True((Dogs()[1].transform.position - GameObject.Find("CharacterInstance1").transform.position).magnitude < 0.1f);
        Assert.Equal(1f, PlayerPrefs.GetFloat("EnergyBar1"));
        game.Do("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("AreaCheck1"));
        // Closing the announcement keeps both dogs.
        game.Do("click GameUI.CrossButton");
        Assert.Equal(2, Dogs().Length);
    }

    /// <summary>A tap on an area in the lobby enters it only where a dog is; its stats, bowls and
    /// Back then serve that dog, and the lobby shows the stored level.</summary>
    [Fact]
    public void TappingADogAreaChoosesAndEntersIt()
    {
        // Buying enclosure 1 gives area 1 its dog; the new-dog panel is still open after the
        // purchase.
        var game = Lobby(Game.Prefs(("Gold", 600), ("CurrentLvl", 3))).Do("click GameUI.ActiveDialouge", "click GameUI.CrossButton",
            "click GameUI.UpgradeButtonOn", "click Upgradings.ButtonController Enclosure", "click Upgradings.Yes");
        // A tap made while that panel is open does not enter: DogArea stays 0 and the camera does
        // not move.
        game.Do(Tap("AreaCheck1")).Do("wait 2");
        Assert.Equal(0, PlayerPrefs.GetInt("DogArea"));
        Assert.False(CamFunctionality.CamMove);

        // After the cross, the same tap enters area 1, sets Breakfast and brings the camera within
        // 6 units of AreaCam1.
        game.Do("click GameUI.CrossButton", "wait 1").Do(Tap("AreaCheck1")).Do("wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("DogArea"));
        Assert.Equal(1, PlayerPrefs.GetInt("Breakfast"));
        Assert.True((GameObject.Find("MainCamera").transform.position - GameObject.Find("AreaCam1").transform.position).magnitude < 6);
        game.Do("click GameUI.Stats");
        Assert.Contains($"text=\"{PlayerPrefs.GetString("CharactersName1")}\"", game.Show("StatsCanvas.13"));
        // Giving area 1 its food raises FoodTask1 by 0.13 within twelve seconds, with the dog
        // standing exactly on FoodEatPoint1.
        float food = PlayerPrefs.GetFloat("FoodTask1");
        game.Do("click GameUI.StatsClose", "point Food1", "wait 1").Do(Give("Food", 1)).Do("wait 12");
        Assert.Equal(food + 0.13f, PlayerPrefs.GetFloat("FoodTask1"), 3);
        Assert.Equal(GameObject.Find("FoodEatPoint1").transform.position, Dogs()[1].transform.position);

        // The first Back leaves the area and clears Breakfast; the second reaches the view whose
        // LevelText shows the stored level 3.
        game.Do("click GameUI.Back", "wait 2");
        Assert.False(CamFunctionality.CamMove);
        Assert.Equal(0, PlayerPrefs.GetInt("Breakfast"));
        game.Do("click GameUI.Back");
        Assert.Equal("3", Game.Find<GameUI>().LevelText.text);
    }

    /// <summary>Back takes the food away; the dog still eats what it was given, and on the next visit
    /// the random prompt asks only for a task of this area that is not done.</summary>
    [Fact]
    public void TaskPromptsAreHeldOffForTasksAlreadyDone()
    {
        // Water is given, then food, then Back right after the food drop; the next visit eight
        // seconds later shows neither the train nor the bath prompt.
        var game = Lobby().Do("click GameUI.Breakfast", "wait 3", "point Water0", "wait 1");
        game.Do(Give("Water")).Do("wait 3").Do(Give("Food")).Do("click GameUI.Back", "wait 8", "click GameUI.Breakfast", "wait 0.5");
        Assert.Contains("active=False", game.Show("TrainPopUp"));
        Assert.Contains("active=False", game.Show("BathPopUp"));

        // Marking train and bath unfinished at 0.5 makes the next visit show at least one of the
        // two prompts.
        PlayerPrefs.SetFloat("TrainTask0", 0.5f);
        PlayerPrefs.SetFloat("BathTask0", 0.5f);
        game.Do("wait 2").Do(Give("Food")).Do("click GameUI.Back", "wait 8", "click GameUI.Breakfast", "wait 0.5");
        Assert.Contains(new[] { "TrainPopUp", "BathPopUp" }, n => game.Show(n).Contains("active=True"));
    }

    [Fact]
    public void LearningAndMainMenuButtons()
    {
        // Learning without energy gets the day-off guide; with a full bar the Train flag is false.
        var game = Lobby().Do("click GameUI.Learning");
        Assert.Contains("text=\"Call it A Day Off \"", game.Show("Guide.0"));
        game = Lobby(Game.Prefs(("EnergyBar0", 1f))).Do("click GameUI.Learning");
        Assert.Contains("Train=False", game.Show("Train"));
        // Main menu switches scenes, and a banner call must be logged at or after the last
        // interstitial line.
        game.Do("click GameUI.MainMenu", "scene");
        Assert.Equal("scene MainMenu", game.Output.Last());
        Assert.Contains("[ad] ShowBanner", game.Output.Skip(game.Output.LastIndexOf("[ad] showInterstitial")));
    }
}
