/*
 * Checks that a new game reaches the room at day 49, and that bad commands are reported without
 * stopping the game.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void NewGameReachesTheRoomAtDay49()
    {
        Game game = new Game();
        game.Run("wait 3");
        Assert.Contains("scene 0", game.Output);
        Assert.Contains("scene 1", game.Output);
        Assert.Equal("49", game.Label("_dayText"));
        Assert.Equal("100 / 20", game.Label("_lifeText"));
        Assert.DoesNotContain("error:", game.Output);
    }

    [Fact]
    public void AMistypedCommandIsToldAndTheGameGoesOn()
    {
        Game game = Game.Room();
        // Each bad command is reported and skipped, so the later Escape still opens the quit
        // popup.
        string said = game.Run("wait", "key Esc", "call GM[x].QuitNo", "key Escape");
        Assert.Contains("unknown command: wait", said);
        Assert.Contains("unknown command: key Esc", said);
        Assert.Contains("error: nothing to call for GM[x].QuitNo", said);
        Assert.Contains("_QuitPop", game.Run("show"));
    }
}
