/*
 * Covers options, Escape, quitting and saving. Where keeping state matters, a test quits and
 * starts a new Game on the same save folder, so GM's statics are read back from PlayerPrefs.json.
 * TheTimeAwayCountsTowardLife also edits that file directly: it decodes the BinaryFormatter
 * SaveInfo stored as base64 under TimeData, moves the last play time back, and writes the file
 * again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.Json;
using Xunit;

// Options, language, sound, Escape, quitting and saving.
public class OptionTests
{
    [Fact]
    public void SoundOffSilencesMusicAndEffectsUntilSoundOn()
    {
        Game game = Game.Room();
        // With sound off, the outing, entering and eating make no sound. Turning it on plays the
        // current music and the click, but does not replay an earlier result effect.
        string off = game.Run("call GamePlayMgr.OptionPopOpen", "call GamePlayMgr.SoundOffBtn", "call GamePlayMgr.OptionPopClose",
            "call ActionMgr.OuterBtnPress", "wait 2", "call ActionMgr.EnterBtnPress", "wait 2", "call ActionMgr.FoodBtnPress", "wait 5");
        Assert.DoesNotContain("sound:", off);
        string on = game.Run("call GamePlayMgr.SoundOnBtn", "wait 0.1");
        Assert.Contains("sound: _enterBgm", on);
        Assert.Contains("sound: _clickEft", on);
        Assert.DoesNotContain("sound: _resultEft", on);
    }

    [Fact]
    public void AChosenLanguageRetextsTheLabelsAndIsKept()
    {
        Game game = Game.Room();
        // The alert is read in English first; after Korean is chosen and confirmed, the same label
        // is retexted. A new start with LANG en_US still uses the Korean values, so the saved
        // choice wins over the system language.
        game.Run("call BgMgr.HouseBtnPrees", "call HouseItemMgr[0].UseBtnPress", "wait 0.1");
        Assert.Equal("Already in use.", game.Label("_alretTextObj"));
        game.Run("call BgMgr.CloseBtnPress", "call GamePlayMgr.OptionPopOpen", "call GamePlayMgr.LangPopOpen", "call GamePlayMgr.Language_ko_Btn");
        Assert.Contains("_languageChangePop", game.Run("show"));
        game.Run("call GamePlayMgr.LaChangeYes", "wait 0.1");
        Assert.Equal("이미 사용중입니다.", game.Label("_alretTextObj"));
        game.Quit();

        Game.Room("en_US", game.dir);
        Assert.Equal("Values_kr", Localization.language);
        Assert.Equal("일째", Localization.Get("day"));
    }

    [Theory]
    [InlineData("_optionPop", null, "OptionPopOpen")]
    [InlineData("_langPopObj", "_optionPop", "OptionPopOpen", "LangPopOpen")]
    [InlineData("_languageChangePop", "_langPopObj", "OptionPopOpen", "LangPopOpen", "Language_ko_Btn")]
    [InlineData("_ChargePop", null, "ChargeBtn")]
    [InlineData("_helpPop", "_optionPop", "OptionPopOpen", "HelpPopOpen")]
    [InlineData("_housePanObj", null, "BgMgr.HouseBtnPrees")]
    [InlineData("_albumPanObj", null, "AlbumBtn")]
    [InlineData("_endDetailPopObj", "_albumPanObj", "AlbumBtn", "EndObjMgr.OnClick")]
    public void EscapeClosesTheOpenPopup(string popup, string stays, params string[] opens)
    {
        // Each case opens its popups in order, where a name without a dot means GamePlayMgr.
        // Escape must close the last one without bringing up the quit prompt, and the popup
        // beneath it, if any, stays open.
        Game game = Game.Room();
        foreach (string open in opens) game.Run("call " + (open.Contains('.') ? open : "GamePlayMgr." + open), "wait 0.1");
        Assert.Contains(popup, game.Run("show").Split('\n'));
        string[] after = game.Run("key Escape", "show").Split('\n');
        Assert.DoesNotContain(popup, after);
        Assert.DoesNotContain("_QuitPop", after);
        if (stays != null) Assert.Contains(stays, after);
    }

    [Fact]
    public void EscapeInTheRoomAsksToQuit()
    {
        // With no popup open, Escape asks to quit. QuitNo closes the prompt, QuitYes prints quit,
        // and after that Program.Run returns false.
        Game game = Game.Room();
        Assert.Contains("_QuitPop", game.Run("key Escape", "show").Split('\n'));
        Assert.DoesNotContain("_QuitPop", game.Run("call GM.QuitNo", "show").Split('\n'));
        Assert.Contains("_QuitPop", game.Run("key Escape", "show").Split('\n'));
        Assert.Contains("quit", game.Run("call GM.QuitYes").Split('\n'));
        Assert.False(Program.Run("wait 1"));
    }

    [Fact]
    public void SupportMailAndTheDigCatLinkOpenTheirUrls()
    {
        Game game = Game.Room();
        // The support mail is a mailto URL whose subject and body are percent-encoded, with the
        // game version in the body.
        string mail = game.Run("call GamePlayMgr.SupportBtn");
        Assert.Contains("open: mailto:support@studio.example?subject=ThisCell2%20Bug%20Report%20%2F%20etc&body=Please%20fill%20in%20the%20information%20here.%0A", mail);
        Assert.Contains("Game%20Version%20%3A%20Ver%201.0.4", mail);
        Assert.Contains("open: market://details?id=com.example.DigCat", game.Run("call GamePlayMgr.LinkDigcatBtn"));
    }

    [Fact]
    public void ASecondStartComesBackAsTheFirstLeftIt()
    {
        // The fixed seed makes the gym day repeatable. Day, life, power, charm and hunger, the
        // sound setting, ending 1's AMOUNT and EVT (set by claiming its reward) and the wall
        // picture must all come back on a new start in the same folder.
        Game game = Game.Room(seed: 3);
        game.Run("call ActionMgr.OuterBtnPress", "wait 2", "call ActionMgr.GymBtn", "wait 30", "call ActionMgr.DayEndBtnPress", "wait 2");
        GM.EndDB[1].AMOUNT = 1;
        GM.HouseItemDB[8].AMOUNT = 1;
        game.Run("call GamePlayMgr.AlbumBtn", "wait 0.1", "call EndObjMgr[1].BtnPress", "call AlbumMgr.CloseBtnPress",
            "call BgMgr.HouseBtnPrees", "call HouseItemMgr[1].UseBtnPress", "call GamePlayMgr.OptionPopOpen", "call GamePlayMgr.SoundOffBtn", "wait 0.1");
        int[] stats = { GM.data_Day, GM.data_Life, GM.data_Power, GM.data_Charm, GamePlayMgr.day_Hungry };
        game.Quit();

        Game again = Game.Room("en_US", game.dir);
        Assert.Equal(stats, new[] { GM.data_Day, GM.data_Life, GM.data_Power, GM.data_Charm, GamePlayMgr.day_Hungry });
        Assert.False(GM.soundOnChk);
        Assert.Equal(new[] { 1, 1 }, new[] { GM.EndDB[1].AMOUNT, GM.EndDB[1].EVT });
        Assert.Contains("_bg1 = room1_2", again.Run("show"));
    }

    [Fact]
    public void TheTimeAwayCountsTowardLife()
    {
        Game game = Game.Room();
        GM.data_Life = 15;
        // From 15, the food leaves 11.
        game.Run("call ActionMgr.FoodBtnPress", "wait 4");
        Assert.Equal(11, GM.data_Life);
        game.Quit();

        // Makes it look as if the player had been away, by moving the saved last play time back by
        // the given seconds in the save file.
        void Away(int seconds)
        {
            string file = Path.Combine(game.dir, "PlayerPrefs.json");
            Dictionary<string, string> prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
            BinaryFormatter bf = new BinaryFormatter();
            SaveInfo info = (SaveInfo)bf.Deserialize(new MemoryStream(Convert.FromBase64String(prefs["TimeData"])));
            info.save_lastPlayTime = info.save_lastPlayTime.AddSeconds(-seconds);
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, info);
            prefs["TimeData"] = Convert.ToBase64String(ms.ToArray());
            File.WriteAllText(file, JsonSerializer.Serialize(prefs));
        }

        // Ten minutes away, at one point per 180 seconds, is 3 whole points, which brings 11 up to
        // 14.
        Away(600);
        Game.Room("en_US", game.dir).Quit();
        Assert.Equal(14, GM.data_Life);

        // Full again while away: the start keeps it.
        Away(1800);
        // 1800 seconds is worth 10 points, more than the 6 needed from 14, so life stops at 20,
        // and a further start with no edit still has 20.
        Game.Room("en_US", game.dir).Quit();
        Assert.Equal(20, GM.data_Life);
        Game.Room("en_US", game.dir);
        Assert.Equal(20, GM.data_Life);
    }
}
