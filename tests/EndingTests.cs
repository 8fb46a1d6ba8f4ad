/*
 * Plays endings by setting day 0 and the stats, then checks the chosen ending, the box item it
 * grants, the next generation, the album and the room's pictures through GM's tables and the
 * labels that show prints. PlayEnding is the shared route into scene 5. Each test picks its own
 * stats or marks endings as seen by setting their AMOUNT. Rewards are checked as life in
 * _lifeText.
 */
using System.Linq;
using Xunit;

// The ending, the album and the room's decoration.
public class EndingTests
{
    static void PlayEnding(Game game)
    {
        // At day 0 the room offers _endINBtn; after the transition, 60 seconds pass before the
        // caller reads the ending's labels.
        GM.data_Day = 0;
        game.Run("wait 0.1");
        Assert.Contains("_endINBtn", game.Run("show"));
        game.Run("call GamePlayMgr.EndingSceneTrance", "wait 60");
    }

    [Theory]
    [InlineData("NormalRestartBtn", 3)]
    [InlineData("AdsRestartBtn", 2)]
    public void AtDay0AnEndingAndABoxItemThenTheNextGeneration(string restart, int divisor)
    {
        Game game = Game.Room();
        GM.data_Power = 300; GM.data_Charm = 30; GM.data_Int = 60; GM.data_Gamsu = 9;
        PlayEnding(game);
        Assert.Contains("scene 5", game.Output);
        // With these stats the ending is 0 or 1, and its name and text labels come from EndDB
        // through Localization.
        int ending = GM.endingNum;
        Assert.Contains(ending, new[] { 0, 1 });
        Assert.Equal(Localization.Get(GM.EndDB[ending].NAME), game.Label("_endNameText"));
        Assert.Equal(Localization.Get(GM.EndDB[ending].ENDTEXT), game.Label("_endText"));

        // The box shows one item, whose AMOUNT becomes 1.
        game.Run("call EndMgr.BoxOpen", "wait 4");
        HouseItemInfo item = GM.HouseItemDB.Values.Single(i => Localization.Get(i.NAME) == game.Label("_itemName"));
        Assert.Equal(1, item.AMOUNT);
        // Either restart begins generation 2 at day 49, with the seen ending's AMOUNT at 1 and
        // life reading 150, to which free life adds 5.
        game.Run("wait 5", "call EndMgr." + restart, "wait 3");
        Assert.Contains("scene 4", game.Output);
        Assert.Equal("49", game.Label("_dayText"));
        Assert.Equal("2", game.Label("_genText"));
        // Each stat is integer-divided by the divisor: power 300 becomes 100 with the normal
        // restart and 150 with the ads one, and 9 becomes 3 or 4.
        Assert.Equal(new[] { 300 / divisor, 30 / divisor, 60 / divisor, 9 / divisor }, new[] { GM.data_Power, GM.data_Charm, GM.data_Int, GM.data_Gamsu });
        Assert.Equal(1, GM.EndDB[ending].AMOUNT);
        Assert.Equal("150 / 20", game.Label("_lifeText"));
        game.Run("call GamePlayMgr.FreeLifeBtn", "wait 0.1");
        Assert.Equal("155 / 20", game.Label("_lifeText"));
    }

    [Fact]
    public void TheEndingIsOneTheStatsReachAnUnseenOneFirst()
    {
        Game game = Game.Room();
        GM.data_Power = 300;
        // Ending 0 is already seen, so power 300 gives "Champion cell", an unseen ending the stats
        // reach; after a restart, power 0 gives "An ordinary cell".
        GM.EndDB[0].AMOUNT = 1;
        PlayEnding(game);
        Assert.Equal("Champion cell", game.Label("_endNameText"));

        game.Run("call EndMgr.BoxOpen", "wait 9", "call EndMgr.NormalRestartBtn", "wait 3");
        GM.data_Power = 0;
        PlayEnding(game);
        Assert.Equal("An ordinary cell", game.Label("_endNameText"));
    }

    [Fact]
    public void TheAlbumShowsSeenEndingsAndTheirRewardOnce()
    {
        Game game = Game.Room();
        // Only ending 1 is seen, so it is the only one named; every other ending shows the ?
        // placeholder, and exactly one reward button exists.
        GM.EndDB[1].AMOUNT = 1;
        game.Run("call GamePlayMgr.AlbumBtn", "wait 0.1");
        string show = game.Run("show");
        Assert.Contains("_nameObj: Champion cell", show);
        Assert.Equal(GM.EndDB.Count - 1, show.Split('\n').Count(l => l == "_QusObj: ?"));
        Assert.Single(show.Split('\n'), l => l == "_rewardBtn");

        game.Run("call EndObjMgr[1].OnClick", "wait 0.1");
        Assert.Equal("Its strength won every match in the cell world.", game.Label("_endText"));
        // Claiming the reward adds 20 life, and once the album is reopened the reward button is
        // gone.
        game.Run("call EndObjMgr[1].BtnPress", "wait 0.1");
        Assert.Equal("120 / 20", game.Label("_lifeText"));
        game.Run("call AlbumMgr.DetailPopClose", "call AlbumMgr.CloseBtnPress", "call GamePlayMgr.AlbumBtn", "wait 0.1");
        Assert.DoesNotContain("_rewardBtn", game.Run("show").Split('\n'));
    }

    [Fact]
    public void APhotoHangsOnlyWhenAPhotoFrameIsInUse()
    {
        Game game = Game.Room();
        GM.EndDB[1].AMOUNT = 1;
        game.Run("call GamePlayMgr.AlbumBtn", "wait 0.1", "call EndObjMgr[1].OnClick", "wait 0.1");
        // The photo of ending 1 needs item 2, the photo frame, in use. With USE 0 an alert refuses
        // it; with USE 1 the room's _ending picture becomes ending1 and EndDB[1].PHOTO is set to
        // 1.
        GM.HouseItemDB[2].USE = 0;
        game.Run("call AlbumMgr.PhotoSet1", "wait 0.3");
        Assert.Equal("There is no photo frame in the room.", game.Label("_alretText"));
        GM.HouseItemDB[2].USE = 1;
        game.Run("call AlbumMgr.PhotoSet1", "wait 0.3");
        Assert.Equal("The photo hangs in the room!", game.Label("_alretText"));
        Assert.Contains("_ending = ending1", game.Run("show"));
        Assert.Equal(1, GM.EndDB[1].PHOTO);
    }

    [Fact]
    public void OneItemOfATypeIsInUseAndItsPictureIsTheRooms()
    {
        Game game = Game.Room();
        // At start the wall picture is room1_1, and the house panel names Plain wall, with two
        // entries not owned yet.
        Assert.Contains("_bg1 = room1_1", game.Run("show"));
        game.Run("call BgMgr.HouseBtnPrees");
        string show = game.Run("show");
        Assert.Contains("_nameObj: Plain wall", show);
        Assert.Equal(2, show.Split('\n').Count(l => l == "_nameObj: Not owned yet"));

        // Using item 8 leaves it the only one in use among items 0, 8 and 16, switches the wall to
        // room1_2 and writes 8,1,1 into HouseItemData in PlayerPrefs; pressing use again only
        // alerts.
        GM.HouseItemDB[8].AMOUNT = 1;
        game.Run("call BgMgr.HouseItem_1_Press", "call HouseItemMgr[1].UseBtnPress", "wait 0.1");
        Assert.Equal("Now in use!", game.Label("_alretTextObj"));
        Assert.Contains("_bg1 = room1_2", game.Run("show"));
        Assert.Equal(new[] { 0, 1, 0 }, new[] { GM.HouseItemDB[0].USE, GM.HouseItemDB[8].USE, GM.HouseItemDB[16].USE });
        Assert.Contains("8,1,1", UnityEngine.PlayerPrefs.GetString("HouseItemData"));

        game.Run("call HouseItemMgr[1].UseBtnPress", "wait 0.1");
        Assert.Equal("Already in use.", game.Label("_alretTextObj"));
    }
}
