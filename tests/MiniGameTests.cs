/*
 * Reaches the two minigames from the room and plays them by calling their buttons and card
 * handlers. The tests read the managers' statics, and Engine.components, to find what is on
 * screen. Each test ends by checking that the points earned land in GM and show in the room's
 * labels after the return to scene 4.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The minigames at day 21: the card game and the block game.
public class MiniGameTests
{
    [Fact]
    public void TheCardGameCountsPairsAndGivesFiveSensibilityEach()
    {
        Game game = Game.Room();
        // Day 21 offers the minigame popup. After the card game's 6-second start, scene 6 holds 16
        // active cards numbered 1 to 16.
        GM.data_Day = 21;
        game.Run("wait 0.1");
        Assert.Contains("_minegamePopObj", game.Run("show"));
        game.Run("call GamePlayMgr.GamsuMiniGame", "wait 2", "wait 4");
        Assert.Contains("scene 6", game.Output);
        CardObjMgr[] cards = Engine.components.OfType<CardObjMgr>().Where(c => c.gameObject.activeInHierarchy).ToArray();
        Assert.Equal(16, cards.Length);
        Assert.Equal(Enumerable.Range(1, 16), cards.Select(c => c.cardNum).OrderBy(n => n));

        // Card n pairs with card n + 8: for card 3 the partner is the card numbered 11, and for
        // card 11 it is the card numbered 3.
        int first = 0, pair = System.Array.FindIndex(cards, c => c.cardNum == (cards[0].cardNum > 8 ? cards[0].cardNum - 8 : cards[0].cardNum + 8));
        game.Run("call CardObjMgr[" + first + "].OnClick", "call CardObjMgr[" + pair + "].OnClick", "wait 0.1");
        Assert.Equal("1", game.Label("_goodText"));

        int[] rest = Enumerable.Range(0, 16).Where(i => i != first && i != pair).ToArray();
        // A card whose number modulo 8 differs from rest[0]'s, so the two cannot be a pair;
        // partners share the remainder, as 3 and 11 do.
        int other = rest.First(i => cards[i].cardNum % 8 != cards[rest[0]].cardNum % 8);
        game.Run("call CardObjMgr[" + rest[0] + "].OnClick", "call CardObjMgr[" + other + "].OnClick", "wait 0.5");
        Assert.Equal("1", game.Label("_goodText"));
        // While the failed pair is still being shown, a third click is ignored and cardCount stays
        // 2. After 1.1 seconds a click is taken again, and rest[0] becomes the selected card.
        game.Run("call CardObjMgr[" + rest[1] + "].OnClick");
        Assert.Equal(2, ArtMiniGameMgr.cardCount);
        game.Run("wait 1.1", "call CardObjMgr[" + rest[0] + "].OnClick");
        Assert.Equal(cards[rest[0]].cardNum, ArtMiniGameMgr.selectedNum);

        // When time runs out, the one pair found earns "+ 5" and GM.data_Gamsu becomes 5; closing
        // the result returns to the room, where the minigame popup is gone.
        game.Run("wait 30");
        Assert.Equal("+ 5", game.Label("_resultPopDapSu"));
        game.Run("wait 5");
        Assert.Equal(5, GM.data_Gamsu);
        game.Run("call ArtMiniGameMgr.ResultPopClose", "wait 2");
        Assert.Contains("scene 4", game.Output);
        Assert.Equal("5", game.Label("_GamsuText"));
        Assert.DoesNotContain("_minegamePopObj", game.Run("show"));
    }

    /// <summary>
    /// Number of the last block in BlockObjList; the button that breaks it is Btn(number + 1).
    /// </summary>
    static int Last()
    {
        return CharmMiniGameMgr.BlockObjList[CharmMiniGameMgr.BlockObjList.Count - 1].GetComponent<BlockObjMgr>().blockNum;
    }

    [Fact]
    public void TheBlockGameBreaksMatchingBlocksAndLocksOnAWrongPress()
    {
        Game game = Game.Room();
        // After an 8-second start there are 100 blocks, and the matching press removes the last
        // one.
        game.Run("call GamePlayMgr.CharmMiniGame", "wait 8");
        Assert.Equal(100, CharmMiniGameMgr.BlockObjList.Count);
        game.Run("call CharmMiniGameMgr.Btn" + (Last() + 1) + "Press");
        Assert.Equal(99, CharmMiniGameMgr.BlockObjList.Count);
        // (n + 1) % 4 + 1 picks a wrong button: for block 0 the right one is Btn1 and this gives
        // Btn2, and for block 3 the right one is Btn4 and this gives Btn1.
        game.Run("call CharmMiniGameMgr.Btn" + ((Last() + 1) % 4 + 1) + "Press", "wait 0.1");
        Assert.Equal("Nooooo", game.Label("_resultText"));
        // During the lock after a wrong press even the right button breaks nothing; 1.5 seconds
        // later it works again.
        game.Run("call CharmMiniGameMgr.Btn" + (Last() + 1) + "Press");
        Assert.Equal(99, CharmMiniGameMgr.BlockObjList.Count);
        game.Run("wait 1.5", "call CharmMiniGameMgr.Btn" + (Last() + 1) + "Press");
        Assert.Equal(98, CharmMiniGameMgr.BlockObjList.Count);

        // Once the timer reaches zero, presses break nothing, and the two blocks broken earn "+ 2"
        // charm.
        game.Run("wait 28", "call CharmMiniGameMgr.Btn" + (Last() + 1) + "Press");
        Assert.Equal("00 : 00", game.Label("_timerText"));
        Assert.Equal(98, CharmMiniGameMgr.BlockObjList.Count);
        game.Run("wait 2");
        Assert.Equal("+ 2", game.Label("_resultPopDapSu"));
        game.Run("wait 5", "call CharmMiniGameMgr.ResultPopClose", "wait 2");
        Assert.Equal("2", game.Label("_CharmText"));

        // In a second round, breaking all 100 blocks and then pressing on the empty list prints no
        // error, and _goodText counts 100.
        game.Run("call GamePlayMgr.CharmMiniGame", "wait 8");
        Assert.Equal(100, CharmMiniGameMgr.BlockObjList.Count);
        while (CharmMiniGameMgr.BlockObjList.Count > 0) game.Run("call CharmMiniGameMgr.Btn" + (Last() + 1) + "Press");
        Assert.DoesNotContain("error:", game.Run("call CharmMiniGameMgr.Btn1Press", "wait 0.1"));
        Assert.Equal("100", game.Label("_goodText"));
    }
}
