/*
 * Drives a scripted Game through command strings such as wait, click, key, prefs and scene, then
 * checks the lines added to game.Output and the state text returned by Show. Each test starts a
 * fresh Game, optionally seeded with stored values from Game.Prefs. One test seeds a new Game from
 * an earlier game's PrefsPath to check that values persist across runs. Most tests go through
 * Menu, which waits until the main menu has loaded.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The splash and the main menu, played from the start.</summary>
public class MenuTests
{
    /// <summary>
    /// Seven seconds passes the splash-to-menu switch, which the first test places between 6.5 and
    /// 6.8 seconds; null prefs starts with nothing stored.
    /// </summary>
    static Game Menu(string prefs = null) => new Game(prefs).Do("wait 7");

    [Fact]
    public void SplashAnimatesTheDogUntilTheMenuLoads()
    {
        // At 6.5 seconds the splash is still the last scene logged, and the dog animation has
        // already been triggered.
        var game = new Game().Do("wait 6.5");
        Assert.Contains("runLoad=trigger", game.Show("DogAnimate"));
        Assert.Equal("[scene] Splash", game.Output.Last(l => l.StartsWith("[scene]")));
        game.Do("wait 0.3");
        Assert.Equal("[scene] MainMenu", game.Output.Last(l => l.StartsWith("[scene]")));
    }

    [Fact]
    public void MenuOpensWithStoredCoinsSoundAndMusic()
    {
        // Under the opposite encodings, Sound 0 and Music 1 both mean off, so both the button and
        // camera audio are expected muted.
        var game = Menu(Game.Prefs(("Gold", 120), ("Sound", 0), ("Music", 1)));
        Assert.Contains("text=\"120\"", game.Show("CoinText"));
        Assert.Contains("mute=True", game.Show("ButtonSound"));
        Assert.Contains("active=False", game.Show("SoundButtonActive"));
        Assert.Contains("active=True", game.Show("SoundButtonDeActive"));
        Assert.Contains("mute=True", game.Show("MainCamera"));
        Assert.Contains("active=True", game.Show("MusicDeActive"));
    }

    /// <summary>"Sound" stores 1 for on, "Music" 0 for on; both outlive the run.</summary>
    [Fact]
    public void SoundAndMusicSwitchesAreStoredWithOppositeEncodingsAndKept()
    {
        var game = Menu(Game.Prefs(("Sound", 1), ("Music", 0)));
        // Both switches are flipped, and prefs prints each key's stored value, which the next
        // assertion reads as the last two lines, Music first.
        game.Do("click MainMenu.SoundActive", "click MainMenu.MusicActivate", "prefs Sound Music");
        Assert.Equal(new[] { "Music = 1", "Sound = 0" }, game.Output.TakeLast(2));
        Assert.Contains("mute=True", game.Show("ButtonSound"));
        Assert.Contains("mute=True", game.Show("MainCamera"));

        // A new Game built from the first game's PrefsPath must come up muted, proving the
        // switched values were written out, not just held in memory.
        var next = Menu(game.PrefsPath);
        Assert.Contains("mute=True", next.Show("ButtonSound"));
        Assert.Contains("mute=True", next.Show("MainCamera"));
        next.Do("click MainMenu.SoundDeActive", "click MainMenu.MusicDeActivate", "prefs Sound Music");
        Assert.Equal(new[] { "Music = 0", "Sound = 1" }, next.Output.TakeLast(2));
        Assert.Contains("mute=False", next.Show("ButtonSound"));
        Assert.Contains("mute=False", next.Show("MainCamera"));
        Assert.Contains("active=True", next.Show("SoundButtonActive"));
        Assert.Contains("active=True", next.Show("MusicActive"));
    }

    [Fact]
    public void SettingsOpenAndClose()
    {
        // Opening settings swaps which of the two settings buttons is active and sets Music on
        // MusicActive; closing reverses both.
        var game = Menu().Do("click MainMenu.SettingButtonOn");
        Assert.Contains("active=True", game.Show("SettingBOff"));
        Assert.Contains("active=False", game.Show("SettingBOn"));
        Assert.Contains("Music=True", game.Show("MusicActive"));
        game.Do("click MainMenu.SettingButtonOff");
        Assert.Contains("active=True", game.Show("SettingBOn"));
        Assert.Contains("Music=False", game.Show("MusicActive"));
    }

    [Fact]
    public void PlayShowsLoadingAndLoadsGamePlayTwoSecondsLater()
    {
        // 1.9 seconds is just short of the load delay, so the scene is still MainMenu with the
        // loading panel up.
        var game = Menu().Do("click MainMenu.Play", "wait 1.9", "scene");
        Assert.Equal("scene MainMenu", game.Output.Last());
        Assert.Contains("active=True", game.Show("Loading"));
        Assert.Contains("Noads=False", game.Show("NoAdsButton"));
        Assert.Contains("Play=False", game.Show("Play"));
        // After 0.2 more seconds, 2.1 in all, GamePlay is loaded and an interstitial request has
        // been logged.
        game.Do("wait 0.2", "scene");
        Assert.Equal("scene GamePlay", game.Output.Last());
        Assert.Contains("[ad] showInterstitial", game.Output);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var game = Menu().Do("click MainMenu.MoreGames", "click MainMenu.Rate", "click MainMenu.PrivacyPolicy");
        // Each of the three link buttons logs exactly one url line.
        Assert.Equal(3, game.Output.Count(l => l.StartsWith("[url] http")));
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.petgame", game.Output);
    }

    [Fact]
    public void EscapeAsksToQuitAndTheAnswerIsFollowed()
    {
        // Escape only opens the dialog; No must close it without logging a quit, and only Yes logs
        // it and sets Engine.QuitRequested.
        var game = Menu().Do("key Escape");
        Assert.Contains("quit=True", game.Show("QuitDialouge"));
        game.Do("click MainMenu.QuitNo");
        Assert.Contains("quit=False", game.Show("QuitDialouge"));
        Assert.DoesNotContain("[quit]", game.Output);
        game.Do("click MainMenu.QuitYes");
        Assert.Contains("[quit]", game.Output);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void DailyRewardPaysAMultipleOfFiveOnceThenCountsDown()
    {
        // The extra 0.1 seconds lets the reward button text settle before it is read.
        var game = Menu(Game.Prefs(("Gold", 100), ("TotalGold", 300))).Do("wait 0.1");
        Assert.Contains("text=\"GRAB YOUR REWARD!\"", game.Show("dailyRewardBtnText"));
        game.Do("click UIManager.GrabDailyReward", "prefs Gold TotalGold");
        // The reward is read back from the stored Gold, for example "Gold = 135" gives 35, so
        // TotalGold must then read 335.
        int reward = int.Parse(game.Output[^2].Split(" = ")[1]) - 100;
        Assert.Equal($"TotalGold = {300 + reward}", game.Output[^1]);
        var controller = Game.Find<SgLib.DailyRewardController>();
        Assert.InRange(reward, controller.minRewardValue, controller.maxRewardValue);
        Assert.Equal(0, reward % 5);
        Assert.Contains("active=True", game.Show("ChestReward"));
        // After a claim the button counts down, with the hours field required to be 05 or 06.
        Assert.Matches(new Regex("text=\"REWARD IN 0[56]:[0-5][0-9]:[0-5][0-9]\""), game.Show("dailyRewardBtnText"));

        // A second grab during the countdown must leave Gold unchanged.
        game.Do("click UIManager.GrabDailyReward", "prefs Gold");
        Assert.Equal($"Gold = {100 + reward}", game.Output[^1]);

        // The collect message is still hidden at 2.4 seconds and shown by 2.6 seconds.
        game.Do("click UIManager.RewardOpen", "wait 2.4");
        Assert.Contains("active=False", game.Show("RewardCollectTeller"));
        game.Do("wait 0.2");
        Assert.Contains($"You have earned {reward} Coins", game.Show("RewardCollectTeller.0"));
        game.Do("click MainMenu.RewardGrab");
        Assert.Contains("active=False", game.Show("RewardCollectTeller"));
        Assert.Contains($"text=\"{100 + reward}\"", game.Show("CoinText"));
    }

    [Fact]
    public void NoAdsButtonDoesNothingWhileNothingIsBought()
    {
        var game = Menu();
        // With nothing bought, the no-ads click must add no output line at all.
        int lines = game.Output.Count;
        game.Do("click MainMenu.NoAdsFunctionality");
        Assert.Equal(lines, game.Output.Count);
    }
}
