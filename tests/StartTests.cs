/*
 * Checks that bad commands, missing objects, inactive components and unknown methods each give one
 * error line while later commands still run.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void BadCommandsAreAnsweredOnOneLineAndTheRunGoesOn()
    {
        var game = new Game().Do("wait 8", "fly away", "show NoSuchThing", "click GameUI.Back", "click MainMenu.Fly", "scene");
        Assert.Equal(new[] { "error: unknown command 'fly'", "error: no object named NoSuchThing", "error: no active GameUI",
            "error: no public MainMenu.Fly taking nothing", "scene MainMenu" }, game.Output.GetRange(game.Output.Count - 5, 5));
    }
}
