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
}
