/*
 * Drives the care modes end to end through helpers from GamePlayTests: every test starts from
 * Lobby, feeds Game.Do command strings (clicks, waits, points, drags, drops, releases) and then
 * checks PlayerPrefs values, which objects are active and the text Game.Show returns. Static
 * helpers such as Fed, Scrub, Stage, Smash and Groom build the longer flows, so a test can start
 * from a known state and assert only its own part. Tests that check rewards pass a starting Gold
 * to Lobby through Game.Prefs and read Gold back after clicking Back.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GamePlayTests;

/// <summary>The care modes, each from its button to Back.</summary>
public class CareTests
{
    /// <summary>
    /// GameObject.Find skips inactive objects, so the bar must be active or this throws a
    /// NullReferenceException.
    /// </summary>
    static float Fill(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Image>().fillAmount;
    /// <summary>
    /// Reports whether the first object of that name in Engine.Objects is active in the hierarchy,
    /// whether or not Find would see it. First throws when no object has the name, so a missing
    /// object fails the test instead of reading as inactive.
    /// </summary>
    static bool On(string name) => Engine.Objects.First(g => g.name == name).activeInHierarchy;
    static GameUI UI => Game.Find<GameUI>();

    /// <summary>Food, then water once the dog has eaten and gone back to the middle of its area.</summary>
    static Game Fed(string prefs = null)
    {
        var game = Lobby(prefs).Do("click GameUI.Breakfast", "wait 3", "point Food0", "wait 1").Do(Give("Food"));
        Assert.Equal(0.88f, PlayerPrefs.GetFloat("FoodTask0"), 3);
        Assert.NotNull(GameObject.Find("FoodParticle(Clone)"));
        // Timeline after the food lands: the FoodParticle clone is gone by 4.1 s, and 6 s later
        // the dog stands on FoodEatPoint0 playing Eating01. The Eating marker is on after 5 more
        // seconds, and water is given 4 s after that.
        game.Do("wait 4.1");
        Assert.Null(GameObject.Find("FoodParticle(Clone)"));
        game.Do("wait 6");
        var dog = GameObject.FindGameObjectWithTag("CharacterPlayer");
        // This is exact equality, so the dog must stand on the eat point itself, not merely near
        // it.
        Assert.Equal(GameObject.Find("FoodEatPoint0").transform.position, dog.transform.position);
        Assert.Contains("clip=Eating01", game.Show(dog.name));
        game.Do("wait 5");
        Assert.True(On("Eating.0"));
        game.Do("wait 4").Do(Give("Water")).Do("wait 14");
        // With food alone FoodTask0 was 0.88, so the water adds 0.13. A precision of 3 compares
        // both values rounded to three decimals.
        Assert.Equal(1.01f, PlayerPrefs.GetFloat("FoodTask0"), 3);
        Assert.True(On("Drinking.0"));
        return game;
    }

    [Fact]
    public void FeedingFillsTheFoodTaskAndTheDogEatsAndDrinks()
    {
        // Food and water alone earn nothing: a Gold of 0 stays 0 after Back. Back also turns the
        // Eating marker off and leaves Food0 at 0.
        Fed(Game.Prefs(("Gold", 0))).Do("click GameUI.Back");
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
        Assert.False(On("Eating.0"));
        Assert.Equal(0, PlayerPrefs.GetInt("Food0"));
    }

    /// <summary>Water given right after the food: the dog eats, then drinks, and stays in its area.</summary>
    [Fact]
    public void FoodAndWaterGivenTogetherAreTakenOneAfterTheOther()
    {
        Lobby().Do("click GameUI.Breakfast", "wait 3", "point Food0", "wait 1").Do(Give("Food")).Do(Give("Water")).Do("wait 30");
        Assert.True(On("Eating.0"));
        Assert.True(On("Drinking.0"));
        Assert.Equal(1, PlayerPrefs.GetInt("AreaCheck0"));
    }

    /// <summary>A bowl of another area, or no bowl, takes nothing.</summary>
    [Fact]
    public void FoodDroppedBesideTheBowlIsTakenBack()
    {
        // The food is dragged onto Dirt1 after pointing at Water0. FoodTask0 stays at 0.75, below
        // the 0.88 Fed sees once food is taken, and Food0 stays 0.
        Lobby().Do("click GameUI.Breakfast", "wait 3", "point Water0", "wait 1", "point Dirt1", "drag Food 0.3", "drop Food", "wait 3");
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("FoodTask0"), 3);
        Assert.Equal(0, PlayerPrefs.GetInt("Food0"));
    }

    /// <summary>The Scrubber dropped on the dog, then the brush kept on it (the view turns as it scrubs).</summary>
    static Game Scrub(Game game)
    {
        string dog = GameObject.FindGameObjectWithTag("CharacterPlayer").name;
        // After the drop, Scrubbing is 1 and the dog's ObjectRotator is off;
        // ScrubbingFillsTheBarOverTheDogUntilDone later sees it back on.
        game.Do($"point {dog}", "wait 0.1", "drag Scrubber 0.1", "drop Scrubber");
        Assert.Equal(1, PlayerPrefs.GetInt("Scrubbing"));
        Assert.True(On("TouchScrubbing"));
        Assert.False(GameObject.Find(dog).GetComponent<ObjectRotator>().enabled);
        // A 0.2 s drag of TouchScrub over the dog brings TaskSlideBar.1.0 to 0.05. The eight 0.5 s
        // drags that follow are what the callers expect to finish scrubbing, leaving Scrubbing at
        // 0.
        game.Do($"point {dog}", "drag TouchScrub 0.2");
        Assert.Equal(0.05f, Fill("TaskSlideBar.1.0"), 3);
        for (int i = 0; i < 8; i++) game.Do($"point {dog}", "drag TouchScrub 0.5");
        return game;
    }
    /// <summary>
    /// Opens breakfast and points at Food0 as Fed does, but gives no food or water, so only the
    /// scrub takes place.
    /// </summary>
    static Game Scrubbed(string prefs = null) => Scrub(Lobby(prefs).Do("click GameUI.Breakfast", "wait 3", "point Food0", "wait 1"));

    [Fact]
    public void ScrubbingFillsTheBarOverTheDogUntilDone()
    {
        Scrubbed();
        Assert.Equal(0, PlayerPrefs.GetInt("Scrubbing"));
        Assert.True(On("Khaarish.0"));
        Assert.True(GameObject.FindGameObjectWithTag("CharacterPlayer").GetComponent<ObjectRotator>().enabled);
    }

    [Fact]
    public void BreakfastPaysOnlyWithFoodWaterAndScrubMarkers()
    {
        // Worked pay: a scrub alone leaves a Gold of 5 at 5, even after 3 s. Food, water and scrub
        // together take 5 to 45, so breakfast pays 40, and CoinsText shows the new total.
        Scrubbed(Game.Prefs(("Gold", 5))).Do("click GameUI.Back", "wait 3");
        Assert.Equal(5, PlayerPrefs.GetInt("Gold"));
        var game = Scrub(Fed(Game.Prefs(("Gold", 5)))).Do("click GameUI.Back");
        Assert.Equal(45, PlayerPrefs.GetInt("Gold"));
        Assert.Contains("text=\"45\"", game.Show("CoinsText"));
    }

    [Fact]
    public void CleanerDroppedOnDirtHidesIt()
    {
        // Only the dirt that was pointed at goes: Dirt2 turns off, Dirt1 stays on, and the
        // particle clone lasts less than 3.6 s.
        var game = Lobby().Do("click GameUI.Breakfast", "wait 3", "point Dirt2", "wait 1", "point Dirt2", "drop Cleaner");
        Assert.False(On("Dirt2"));
        Assert.True(On("Dirt1"));
        Assert.NotNull(GameObject.Find("DirtParticle(Clone)"));
        game.Do("wait 3.6");
        Assert.Null(GameObject.Find("DirtParticle(Clone)"));
    }

    static Game Bathing(string prefs = null) => Lobby(prefs).Do("click GameUI.Bathing", "wait 3", "point BathArea", "wait 1", "point BathArea");
    /// <summary>
    /// This is read on each use, so it names whatever character GameUI holds at that moment.
    /// </summary>
    static string BathDog => GameUI.Instance.InstantiatedCharacter.name;

    /// <summary>Each stage fills the shared bar from empty, with the rotate prompt at half.</summary>
    static void Stage(Game game, string tool, string aim)
    {
        // Worked fill: 2.05 s of dragging brings TaskCompleteBar to about 0.5, compared to one
        // decimal. Another 2.2 s finishes the stage, after which the bar is back at 0 for the next
        // tool.
        game.Do($"point {aim}", $"drag {tool} 2.05");
        Assert.Equal(0.5f, Fill("TaskCompleteBar"), 1);
        Assert.True(On("RotateDialogue"));
        Assert.Contains("Rotate Dog to", game.Show("RotateDialogue.0"));
        game.Do($"point {aim}", $"drag {tool} 2.2", $"drop {tool}", "wait 1.1");
        Assert.True(On(tool + ".0"));
        Assert.Equal(0f, Fill("TaskCompleteBar"));
    }

    [Fact]
    public void BathingRunsShowerSoapRinseDrainTowelAndPaysOnce()
    {
        var game = Bathing(Game.Prefs(("Gold", 0)));
        Assert.Equal(1, PlayerPrefs.GetInt("Bath"));
        Stage(game, "Shower", "BathArea");
        Stage(game, "Soap", BathDog);

        // Draining before the rinse only shows the toweling prompt and leaves DrainConfirm false.
        game.Do("click Bath.Draining");
        Assert.Contains("Drains before toweling", game.Show("RotateDialogue.0"));
        Assert.False(Bath.DrainConfirm);

        Stage(game, "Shower2", "BathArea");
        // Toweling before the drain is confirmed makes no progress: the bar stays at 0 and
        // DrainButton.0 is shown. Once the drain is confirmed, the same 2.05 s plus 2.2 s sets
        // BathSlideCompleted.
        game.Do($"point {BathDog}", "drag Towel 0.2");
        Assert.Equal(0f, Fill("TaskCompleteBar"));
        Assert.True(On("DrainButton.0"));
        game.Do("drop Towel", "click Bath.Draining");
        Assert.True(Bath.DrainConfirm);
        Assert.Contains("Draining=True", game.Show("BathTubDrain1"));
        game.Do($"point {BathDog}", "drag Towel 2.05", $"point {BathDog}", "drag Towel 2.2");
        Assert.Equal(1, PlayerPrefs.GetInt("BathSlideCompleted"));
        game.Do("drop Towel", "click GameUI.Back", "wait 2.1");
        Assert.Equal(40, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1.25f, PlayerPrefs.GetFloat("BathTask0"));
        Assert.True(GameUI.Instance.InstantiatedCharacter == null);
        // A second visit left with Back keeps Gold at 40 and BathTask0 at 1.25, so the bath pays
        // only once.
        game.Do("click GameUI.Bathing", "wait 2", "click GameUI.Back", "wait 2.1");
        Assert.Equal(40, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1.25f, PlayerPrefs.GetFloat("BathTask0"));
    }

    /// <summary>Tub 2 costs 500 gold and tub 3 1000; a bought tub is taken on the next press.</summary>
    [Fact]
    public void BathTubsAreUnlockedWithGoldAndChosen()
    {
        // A Gold of 700 lies between the two prices, so tub 2 can be bought and tub 3 cannot.
        // BathTubButtonsActive switches TubButton2's BathTubb flag on and then off again.
        var game = Bathing(Game.Prefs(("Gold", 700))).Do("click Bath.BathTubButtonsActive");
        Assert.Contains("BathTubb=True", game.Show("TubButton2"));
        game.Do("click Bath.BathTubButtonsActive");
        Assert.Contains("BathTubb=False", game.Show("TubButton2"));
        Assert.True(On("TubButton2.0"));

        game.Do("click Bath.BathTubBuy 3");
        Assert.True(On("UnlockTubPanel"));
        // Yes without enough gold shows the price in RotateDialogue, closes the panel and leaves
        // BathTub3 at 0. RotateDialogueFalse then clears the Rotates flag.
        game.Do("click Bath.Yes");
        Assert.Contains("1000 Gold required to unlock", game.Show("RotateDialogue.0"));
        Assert.Equal(0, PlayerPrefs.GetInt("BathTub3"));
        Assert.False(On("UnlockTubPanel"));
        game.Do("click Bath.RotateDialogueFalse");
        Assert.Contains("Rotates=False", game.Show("RotateDialogue"));

        game.Do("click Bath.BathTubBuy 2", "click Bath.No");
        Assert.False(On("UnlockTubPanel"));
        // Buying tub 2 sets BathTub2 but keeps tub 1 shown. Only the next press on tub 2 swaps the
        // tubs, hides TubButton2.0 and stores TubSelected as 2.
        game.Do("click Bath.BathTubBuy 2", "click Bath.Yes");
        Assert.Equal(1, PlayerPrefs.GetInt("BathTub2"));
        Assert.True(On("BathTub1"));
        game.Do("click Bath.BathTubBuy 2");
        Assert.True(On("BathTub2"));
        Assert.False(On("BathTub1"));
        Assert.False(On("TubButton2.0"));
        Assert.Equal(2, PlayerPrefs.GetInt("TubSelected"));
        game.Do("click Bath.BathTubBuy 1");
        Assert.Equal(1, PlayerPrefs.GetInt("TubSelected"));
    }

    static Game Smash(Game game, int from, int to)
    {
        // Each object i is dragged onto SmashTarget i for 0.1 s, and a single release follows the
        // whole loop.
        for (int i = from; i <= to; i++) game.Do($"point SmashTarget{i}", $"drag smashobj{i} 0.1");
        return game.Do("release");
    }

    /// <summary>The objects go in order: one that is dragged before the one before it is done does nothing.</summary>
    [Fact]
    public void SmashingGoesInOrderAndPaysWhenAllEightAreDone()
    {
        var game = Lobby(Game.Prefs(("Gold", 0))).Do("click GameUI.Smashing", "wait 3");
        Assert.True(On("indicators.0"));
        Assert.Contains("clip=A_smell", game.Show(GameUI.Instance.InstantiatedCharacter.name));
        Assert.Equal(1, GameUI.Instance.smashSound.GetComponent<AudioSource>().plays);
        // Object 3, dragged first, is out of order and stays. Objects 1 to 7 in order are then
        // done, seven of eight, each leaving one Smashed clone, and they pay nothing. The next
        // visit does all eight and pays 50.
        Smash(game, 3, 3);
        Assert.False(On("obj3.0"));
        Smash(game, 1, 7);
        Assert.Equal(7, Enumerable.Range(1, 8).Count(i => On($"obj{i}.0")));
        Assert.Equal(7, Engine.Objects.Count(g => g.name.StartsWith("Smashed") && g.name.EndsWith("(Clone)")));
        game.Do("click GameUI.Back", "wait 2.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));

        game.Do("click GameUI.Smashing", "wait 3");
        Smash(game, 1, 8).Do("click GameUI.Back", "wait 2.1");
        Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
        Assert.False(On("obj8.0"));
    }

    /// <summary>
    /// Points at the body part, drags the item onto it for 0.1 s and releases.
    /// </summary>
    static Game Groom(Game game, string item, string part) => game.Do($"point {part}", $"drag {item} 0.1", "release");

    [Fact]
    public void GroomingPaysForShoesAndGlasses()
    {
        var game = Lobby(Game.Prefs(("Gold", 0))).Do("click GameUI.Grooming", "wait 3");
        Groom(game, "Glasses", "GroomingCat.1");
        Assert.True(On("glassesbtn.0"));
        Assert.True(On("GroomingCat.1.0"));
        Groom(game, "Dress", "GroomingCat.0");
        Assert.True(On("dressbtn.0"));
        Assert.True(On("GroomingCat.13"));
        // Shoes on parts 2 to 4 make three, which does not light sheobtn.0. The second visit puts
        // them on parts 2 to 5 with glasses and no dress, and Back then pays 20 and destroys the
        // groom cat.
        for (int i = 2; i <= 4; i++) Groom(game, "Shoes", $"GroomingCat.{i}");
        Assert.False(On("sheobtn.0"));
        game.Do("click GameUI.Back", "wait 2.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));

        game.Do("click GameUI.Grooming", "wait 3");
        Groom(game, "Glasses", "GroomingCat.1");
        for (int i = 2; i <= 5; i++) Groom(game, "Shoes", $"GroomingCat.{i}");
        Assert.True(On("sheobtn.0"));
        game.Do("click GameUI.Back", "wait 2.1");
        Assert.Equal(20, PlayerPrefs.GetInt("Gold"));
        Assert.True(GameUI.Instance.InstantiatedGroomCat == null);
    }

    [Fact]
    public void PlayingBringsABallThePetChases()
    {
        var game = Lobby().Do("click GameUI.Playing", "wait 2");
        var ball = GameUI.Instance.Instantiatedball;
        var pet = GameUI.Instance.InstantiatedCharacter;
        Assert.NotNull(pet.GetComponent<PlayingCat>());
        // The ball's start position is kept to check that it has moved after 6 s, by which time
        // the hit sound has played at least once.
        Vector3 start = ball.transform.position;
        game.Do("wait 6");
        Assert.True(GameUI.Instance.hitballSound.GetComponent<AudioSource>().plays > 0);
        Assert.NotEqual(start, ball.transform.position);
        for (int i = 0; i <= 5; i++)
        {
            // Each button index from 0 to 5 gives the ball the material named BallColor followed
            // by that index.
            game.Do($"click GameUI.Ballcolors {i}");
            Assert.Equal("BallColor" + i, ball.GetComponent<Renderer>().material.name);
        }
        game.Do("click GameUI.Back", "wait 2.1");
        // Back only deactivates the ball but destroys the pet. The pet converts to bool through
        // Object's implicit operator, which is false once it is destroyed.
        Assert.False(ball.activeSelf);
        Assert.False(pet);
        Assert.Equal(0, PlayerPrefs.GetInt("play"));
    }
}
