/*
 * Drives the lobby through Game command scripts and checks scene components by their visible
 * effect: walkers on waypoints, a looping trail, a wandering sound volume, a swinging towel,
 * fading panels, a touch camera, a collider flag, a dog spawner and a joystick. Every test starts
 * from GamePlayTests.Lobby, which the static using brings in. Each then alternates Do scripts with
 * asserts on transforms, components and static flags, reached by name through the helpers below.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GamePlayTests;

/// <summary>The components placed in the scenes, each seen acting.</summary>
public class ComponentTests
{
    /// <summary>
    /// Takes the first object in Engine.Objects with this exact name; First throws when there is no
    /// match, so a renamed object fails here rather than at an assert.
    /// </summary>
    static Transform Named(string name) => Engine.Objects.First(g => g.name == name).transform;
    /// <summary>The turn about z, in degrees.</summary>
    static float Roll(Transform t) { Vector3 up = t.localRotation * Vector3.up; return (float)(System.Math.Atan2(-up.x, up.y) * 180 / System.Math.PI); }
    /// <summary>
    /// Compares world positions, and less than one unit apart counts as arrived.
    /// </summary>
    static bool At(string walker, string point) => (Named(walker).position - Named(point).position).magnitude < 1;

    /// <summary>A task sends both walkers forward to waypoint 5, Back back to 1.</summary>
    [Fact]
    public void WalkersTurnAtTheEndsOfTheirPath()
    {
        var game = Lobby();
        game.Do("click GameUI.Breakfast", "wait 10");
        // Ten seconds after Breakfast both walkers stand at waypoint 4 with the guy's next index
        // already advanced to 5.
        Assert.True(At("Guy", "GuyWayPoint4") && At("Cat", "CatWayPoint4"));
        Assert.Equal(5, GuyMovement.wayPointnumber);
        Assert.Equal(76, Named("Guy").GetComponent<Animator>().GetInteger("randomint"));
        // One second after Back the guy's speed is 3 and the cat plays walk; nine seconds more
        // bring both to waypoint 0, with the cat's next index 1.
        game.Do("click GameUI.Back", "wait 1");
        Assert.Equal(3f, Named("Guy").GetComponent<Animator>().GetFloat("speed"));
        Assert.Contains("clip=walk", game.Show("Cat"));
        game.Do("wait 9");
        Assert.True(At("Guy", "GuyWayPoint0") && At("Cat", "CatWayPoint0"));
        Assert.Equal(1, CatMovement.wayPointnumber);
    }

    [Fact]
    public void TrackTrailLoopsAndRelightsAfterTheJumpBack()
    {
        // The full EnergyBar0 lets Tracking start, and 4.1 seconds covers its countdown until the
        // trail is on.
        var game = Lobby(Game.Prefs(("EnergyBar0", 1f))).Do("click GameUI.Tracking", "wait 4.1");
        var trail = Named("TrackingTrail");
        // Steps in 0.02-second waits until the trail renderer switches off, capped at 1000 steps
        // (20 seconds) so a trail that never stops ends the loop instead of hanging.
        int i = 0;
        while (trail.GetComponent<TrailRenderer>().enabled && i++ < 1000) game.Do("wait 0.02");
        // At the moment it switches off, the trail has jumped back onto FollowObj0; 1.1 seconds
        // later it must be lit again.
        Assert.Equal(Named("FollowObj0").position, trail.position);
        game.Do("wait 1.1");
        Assert.True(trail.GetComponent<TrailRenderer>().enabled);
    }

    [Fact]
    public void SoundVolumeWandersWithinRange()
    {
        var game = Lobby();
        var source = Named("FountainSound").GetComponent<AudioSource>();
        // Twenty samples 0.1 seconds apart; each must lie in 0..1, and more than three distinct
        // values shows the volume really changes.
        var seen = Enumerable.Range(0, 20).Select(_ => { game.Do("wait 0.1"); return source.volume; }).ToList();
        Assert.All(seen, v => Assert.InRange(v, 0f, 1f));
        Assert.True(seen.Distinct().Count() > 3);
    }

    [Fact]
    public void TowelSwingsAndPanelsFade()
    {
        var game = Lobby();
        var towel = Named("Towel");
        // Ten roll samples 0.3 seconds apart must stay within the ±40 degree arc, with a small
        // tolerance, and span more than 10 degrees so the towel is seen moving.
        var angles = Enumerable.Range(0, 10).Select(_ => { game.Do("wait 0.3"); return Roll(towel); }).ToList();
        Assert.All(angles, a => Assert.InRange(a, -40.01f, 40.01f));
        Assert.True(angles.Max() - angles.Min() > 10);

        // Lock button 2 tints the lock panel blue 1 and red 0; two seconds after Breakfast the
        // recording panel's alpha has reached 0.
        game.Do("click GameUI.LockBtnControl 2");
        Assert.Equal(1f, Named("NewDayAndLockPanel").GetComponent<Image>().color.b);
        Assert.Equal(0f, Named("NewDayAndLockPanel").GetComponent<Image>().color.r);
        game.Do("click GameUI.Breakfast", "wait 2");
        Assert.Equal(0f, Named("RecordingPanel").GetComponent<Image>().color.a);
    }

    [Fact]
    public void TouchCameraPansPinchesAndTurns()
    {
        var game = Lobby();
        var camera = Named("TutorialCam");
        Vector3 start = camera.position;
        // A one-finger drag from x 600 to x 500 must move the camera more than one unit.
        game.Do("touch 600 300", "touch 500 300", "release");
        Assert.True((camera.position - start).magnitude > 1);
        float size = camera.GetComponent<Camera>().orthographicSize;
        // Two fingers 200 pixels apart spread to 400, which halves the orthographic size, checked
        // to three decimals.
        game.Do("touch 540 360 740 360", "touch 440 360 840 360");
        Assert.Equal(size / 2, camera.GetComponent<Camera>().orthographicSize, 3);
        float before = Roll(camera);
        // Tilting the finger pair from horizontal to a 200-over-400 slope must turn the camera
        // more than 10 degrees.
        game.Do("touch 440 260 840 460", "release");
        Assert.True(System.Math.Abs(Roll(camera) - before) > 10);
    }

    [Fact]
    public void TrainingCameraMeetsItsCollider()
    {
        // The flag is set true first, so the false read afterwards shows the training run cleared
        // it while the joystick was held for three seconds.
        CameraCollideDetect.CamCollide = true;
        Lobby(Game.Prefs(("EnergyBar0", 1f))).Do("click GameUI.Training", "wait 5", "touch 160 280", "wait 3", "release");
        Assert.False(CameraCollideDetect.CamCollide);
    }

    [Fact]
    public void DogRunBringsADogWhileEnabled()
    {
        var game = Lobby();
        var run = Named("DogRun").gameObject;
        // Enabling DogRun must spawn exactly one tagged dog at StartandEndPoint (Single throws
        // otherwise) and switch that point's box collider off.
        run.SetActive(true);
        var dog = GameObject.FindGameObjectsWithTag("CharacterPlayer").Single(d => d.transform.position == Named("StartandEndPoint").position);
        Assert.False(Named("StartandEndPoint").GetComponent<BoxCollider>().enabled);
        run.SetActive(false);
        game.Do("wait 0.1");
        // Unity's overloaded bool turns false for a destroyed object, so this asserts that
        // disabling DogRun destroyed its dog.
        Assert.False(dog);
    }

    [Fact]
    public void JoystickPlaysRunWalkAndIdle()
    {
        var game = Lobby(Game.Prefs(("EnergyBar0", 1f))).Do("click GameUI.Training", "wait 4.5");
        var dog = GameObject.Find("TrainingCharacterInstance").transform.GetChild(0).gameObject;
        // Touch 160,280 plays run and sets the pressed flag.
        game.Do("touch 160 280");
        Assert.Equal("run", dog.GetComponent<Animation>().clip);
        Assert.True(JoystickEvent.joyStickPressed);
        // Moving the same finger to 160,60 switches the clip to walk; release gives idle and
        // clears the flag.
        game.Do("touch 160 60");
        Assert.Equal("walk", dog.GetComponent<Animation>().clip);
        game.Do("release");
        Assert.Equal("idle", dog.GetComponent<Animation>().clip);
        Assert.False(JoystickEvent.joyStickPressed);
    }
}
