/*
 * Drives the room through Game's command runner: each test starts fresh in the room, sets GM or
 * GamePlayMgr statics directly to a chosen state, issues call and wait commands, and checks
 * statics or the text that show prints. Life is read both as GM.data_Life and as the _lifeText
 * label, which prints the current value over the cap of 20, so a start of 100 reads "100 / 20".
 */
using UnityEngine.Purchasing;
using Xunit;

// The room: care, life, free life, the shop.
public class CareTests
{
    [Fact]
    public void FoodTakesFiveLifeAndLowersHungerWhileTheCellEats()
    {
        Game game = Game.Room();
        // The day's hunger is set high so that the fall is visible: after 2.5 more seconds of
        // eating, GM.data_Hungry must be at or below 30.
        GamePlayMgr.day_Hungry = 120;
        game.Run("call ActionMgr.FoodBtnPress", "wait 1");
        // One second in, the food has already taken 5 of the starting 100 life, but there is no
        // result icon yet; the icon and the _rePop1 popup appear only after the eating ends.
        Assert.Equal("95 / 20", game.Label("_lifeText"));
        Assert.Null(game.Label("resultIcon"));
        game.Run("wait 2.5");
        Assert.True(GM.data_Hungry <= 30);
        Assert.Contains("resultIcon = ui_1_2", game.Run("show"));
        Assert.Contains("_rePop1", game.Run("show"));
    }

    [Fact]
    public void EachCareIsOnceADay()
    {
        Game game = Game.Room();
        // Two sleeps on one day cost life once (100 to 95); after DayEndBtnPress a new day lets
        // sleep cost 5 again, leaving 90.
        game.Run("call ActionMgr.SleepBtnPress", "wait 4", "call ActionMgr.SleepBtnPress", "wait 4");
        Assert.Equal(95, GM.data_Life);
        game.Run("call ActionMgr.DayEndBtnPress", "wait 2", "call ActionMgr.SleepBtnPress", "wait 4");
        Assert.Equal(90, GM.data_Life);
    }

    [Fact]
    public void TooLittleLifeOpensTheLifePopup()
    {
        Game game = Game.Room();
        GM.data_Life = 6;
        // With 6 life the gym is refused: the life popup opens and no life is spent.
        game.Run("call ActionMgr.OuterBtnPress", "wait 2", "call ActionMgr.GymBtn", "wait 1");
        Assert.Contains("_lifeChargePop", game.Run("show"));
        Assert.Equal(6, GM.data_Life);
        // On a new day a wash still goes through with 6 life and leaves 1; with 3 it is refused
        // and the life popup opens again.
        game.Run("call GamePlayMgr.LifeChargePopClose", "call ActionMgr.DayEndBtnPress", "wait 2", "call ActionMgr.WashBtnPress");
        Assert.Equal(1, GM.data_Life);
        GM.data_Life = 3;
        game.Run("call ActionMgr.DayEndBtnPress", "wait 2", "call ActionMgr.WashBtnPress", "wait 1");
        Assert.Equal(4, GM.data_Life);
        Assert.Contains("_lifeChargePop", game.Run("show"));
    }

    [Fact]
    public void RestThroughAVideoLowersHungerStressAndDirt()
    {
        Game game = Game.Room();
        GamePlayMgr.day_Hungry = GamePlayMgr.day_Stress = GamePlayMgr.day_Dirty = 100;
        // Rest goes through a video, so no life is spent, while hunger, stress and dirt each drop
        // below half of the 100 set here.
        game.Run("call ActionMgr.RestBtnPress", "wait 3.5");
        Assert.Equal(100, GM.data_Life);
        Assert.True(GM.data_Hungry < 50 && GM.data_Stress < 50 && GM.data_Dirty < 50);
        Assert.Equal("- 15", game.Label("_result_text2"));
    }

    [Fact]
    public void LifeComesBackOneEach180SecondsUpTo20()
    {
        Game game = Game.Room();
        GM.data_Life = 12;
        // From 12, the food leaves 8, and the refill clock starts: 179 seconds after the press it
        // shows one second left, and one second later a point has come back.
        game.Run("call ActionMgr.FoodBtnPress", "wait 1");
        Assert.Equal(8, GM.data_Life);
        game.Run("wait 178");
        Assert.Equal(8, GM.data_Life);
        Assert.Equal("00 : 01", game.Label("_timeText"));
        game.Run("wait 2");
        Assert.Equal("9 / 20", game.Label("_lifeText"));
        // From 19, one refill reaches the cap of 20. Longer waits add nothing and the clock reads
        // Full, and a new start on the same save folder still has 20.
        GM.data_Life = 19;
        game.Run("wait 181");
        Assert.Equal(20, GM.data_Life);
        game.Run("wait 400");
        Assert.Equal(20, GM.data_Life);
        Assert.Equal("Full", game.Label("_timeText"));
        game.Quit();

        Game.Room("en_US", game.dir);
        Assert.Equal(20, GM.data_Life);
    }

    [Fact]
    public void FreeLifeGivesFiveThroughAVideo()
    {
        Game game = Game.Room();
        // Free life pays out after a video and adds 5 to the starting 100.
        game.Run("call GamePlayMgr.FreeLifeBtn", "wait 0.1");
        Assert.Equal("105 / 20", game.Label("_lifeText"));
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndNothingIsGranted()
    {
        Game game = Game.Room();
        // All four purchases are declined while the store answers unpaid, so life stays 100,
        // no-ads stays off, and the declined no_ads purchase is logged.
        game.Run("call GamePlayMgr.ChargeBtn", "wait 0.1");
        Assert.Contains("_ChargePop", game.Run("show"));
        game.Run("call GamePlayMgr.BuyCash_1", "call GamePlayMgr.BuyCash_2", "call GamePlayMgr.BuyCash_3", "call GamePlayMgr.BuyCash_4", "wait 0.1");
        Assert.Equal(100, GM.data_Life);
        Assert.False(GM.noAdsChk);
        Assert.Contains("log: OnPurchaseFailed: no_ads, PaymentDeclined", game.Output);

        // With paid answers, the two purchases together add 20 life and turn no-ads on.
        UnityPurchasing.AnswerPaid(true);
        game.Run("call GamePlayMgr.BuyCash_1", "call GamePlayMgr.BuyCash_4", "wait 0.1");
        // Set back to unpaid straight away, so that later purchases are declined again.
        UnityPurchasing.AnswerPaid(false);
        Assert.Equal(120, GM.data_Life);
        Assert.True(GM.noAdsChk);
        game.Run("call GamePlayMgr.ShopPopClose", "wait 0.1");
        Assert.DoesNotContain("_ChargePop", game.Run("show"));
    }
}
