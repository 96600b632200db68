using Xunit;

public class StartTests
{
    [Fact]
    public void SplashLoadsTheMenuAndBadInputIsAnsweredWithoutStopping()
    {
        var game = new Game().Do("wait 6.5", "scene");
        Assert.Equal("scene Splash", game.Output[^1]);
        game.Do("wait 0.5", "scene", "fly away", "show NoSuchThing", "scene");
        Assert.Contains("scene MainMenu", game.Output);
        Assert.Contains("error: unknown command 'fly'", game.Output);
        Assert.Contains("error: no object named NoSuchThing", game.Output);
        Assert.Equal("scene MainMenu", game.Output[^1]);
    }
}
