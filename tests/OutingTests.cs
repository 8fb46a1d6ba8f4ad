/*
 * Runs a scripted Game from the room onto the outing screen, presses one outing button and checks
 * the seven days that follow. The checks cover the chat lines, the stat gains, the day and life
 * labels and the phone event. Outside builds each game from a seed that decides whether the call
 * comes. Shown totals the gains the chat reports so they can be compared with the stats. Stats,
 * hunger and the event id are read through type names on GM, GamePlayMgr and EventMgr, so they are
 * static state rather than part of one Game.
 */
using System.Linq;
using Xunit;

// Going out: seven days, the chat, the phone event.
public class OutingTests
{
    const int NoEvent = 3, PhoneEvent = 1;   // seeds: no call on the third day, a call

    static Game Outside(int seed)
    {
        Game game = Game.Room(seed: seed);
        // The wait lets the press take effect before a test presses an outing button.
        game.Run("call ActionMgr.OuterBtnPress", "wait 2");
        return game;
    }

    // What the chat's "... up" lines add up to for one stat.
    static int Shown(string[] chat, string name)
    {
        // For "Power 3 Charm 2 up" and "Charm ", the text after the name is "2 up", and its first
        // word gives 2.
        return chat.Where(l => l.EndsWith(" up")).Sum(l => int.Parse(l.Substring(l.IndexOf(name) + name.Length).Split(' ')[0]));
    }

    [Fact]
    public void AGymOutingGoesSevenDaysRaisingPowerAndCharm()
    {
        Game game = Outside(NoEvent);
        game.Run("call ActionMgr.GymBtn", "wait 30");
        string[] chat = game.Chat();
        Assert.Equal(new[] { "1 day", "2 day", "3 day", "4 day", "5 day", "6 day", "7 day" }, chat.Where(l => l.EndsWith(" day")));
        Assert.Equal(7, chat.Count(l => l.StartsWith("Power ") && l.Contains(" Charm ") && l.EndsWith(" up")));
        Assert.True(GM.data_Power > 0 && GM.data_Charm > 0 && GM.data_Int == 0 && GM.data_Gamsu == 0);
        // Each stat must equal the sum of its chat gains, so every gain applied is also shown.
        Assert.Equal(new[] { GM.data_Power, GM.data_Charm }, new[] { Shown(chat, "Power "), Shown(chat, "Charm ") });
        // The day label falls from 49 to 42 over seven days, and life falls from 100 to 93, one
        // per day.
        Assert.Equal("42", game.Label("_dayText"));
        Assert.Equal("93 / 20", game.Label("_lifeText"));
        Assert.Contains("_dayEndBtn", game.Run("show"));
        // Ending the day clears the chat and puts the room background back.
        game.Run("call ActionMgr.DayEndBtnPress", "wait 2");
        Assert.Empty(game.Chat());
        Assert.Contains("_defaultBg = ui_back_1", game.Run("show"));
    }

    [Theory]
    [InlineData("StudyBtn", "Intellect ", "Sensibility ")]
    [InlineData("PlayBtn", "Sensibility ", "Power ")]
    [InlineData("CulturBtn", "Charm ", "Intellect ")]
    public void EachOutingRaisesItsOwnStats(string button, string first, string second)
    {
        Game game = Outside(NoEvent);
        game.Run("call ActionMgr." + button, "wait 30");
        string[] chat = game.Chat();
        Assert.Equal(7, chat.Count(l => l.StartsWith(first) && l.Contains(" " + second)));
        int[] stats = { GM.data_Power, GM.data_Int, GM.data_Charm, GM.data_Gamsu };
        string[] names = { "Power ", "Intellect ", "Charm ", "Sensibility " };
        // For StudyBtn, Intellect and Sensibility must match their chat totals, while Power and
        // Charm must stay 0.
        for (int i = 0; i < 4; i++) Assert.Equal(names[i] == first || names[i] == second ? Shown(chat, names[i]) : 0, stats[i]);
    }

    [Fact]
    public void AFullNeedSpoilsEveryDay()
    {
        Game game = Outside(PhoneEvent);
        // Hunger is set before the outing starts, so every one of the seven days is spoiled and
        // the day still reaches 42.
        GamePlayMgr.day_Hungry = 200;
        game.Run("call ActionMgr.GymBtn", "wait 30");
        Assert.Equal(7, game.Chat().Count(l => l == "Too worn out to do anything today..."));
        Assert.Equal(0, GM.data_Power + GM.data_Charm);
        Assert.Equal("42", game.Label("_dayText"));
    }

    static void Answer(Game game, string text, float wait)
    {
        // Button 1 is pressed only when its label matches the text; any other text is taken to be
        // on button 2.
        game.Run("call EventMgr.EventBtnSelect_" + (game.Label("_btn1_textObj") == text ? "1" : "2"), "wait " + wait);
    }

    [Theory]
    [InlineData(1, "Sorry. I am busy.")]
    [InlineData(2, "Sounds fun! Tell me more.", "That is enough for today.")]
    [InlineData(31, "Sounds fun! Tell me more.", "Okay! What next?", "Let us do it together!")]
    [InlineData(32, "Sounds fun! Tell me more.", "Okay! What next?", "I will do it my way.")]
    public void ThePhoneEventsAnswersDecideItsResultAndRewardThePower(int result, params string[] answers)
    {
        Game game = Outside(PhoneEvent);
        // The wait is shorter than the full outing, so the game is still in the call when the
        // alarm sound is checked.
        game.Run("call ActionMgr.GymBtn", "wait 20");
        Assert.Contains("sound: _alramEft", game.Output);
        EventInfo evt = GM.EventDB[EventMgr.eventId];
        Assert.Equal(1, evt.TYPE);
        Assert.Equal("Coach: Want to join the morning run?", game.Label("talkMsg"));
        int power = GM.data_Power;
        // Answers are given in order: one answer for result 1, two for result 2, and three for
        // results 31 and 32, which differ only in the last answer.
        foreach (string answer in answers) Answer(game, answer, 6f);

        // The result code picks the matching reward and result-text key from the event record.
        int reward = result == 1 ? evt.EVT1_REWARD : result == 2 ? evt.EVT2_REWARD : result == 31 ? evt.EVT3_1_REWARD : evt.EVT3_2_REWARD;
        string key = result == 1 ? evt.EVT1_RESULT : result == 2 ? evt.EVT2_RESULT : result == 31 ? evt.EVT3_RESULT1 : evt.EVT3_RESULT2;
        Assert.Equal(Localization.Get(key), game.Label("_evtResultText"));
        Assert.Equal("+ " + reward, game.Label("_bonusStat1"));
        Assert.Equal(power + reward, GM.data_Power);

        // Closing the event lets the outing finish, so the day still ends at 42.
        game.Run("call ActionMgr.EventEndBtn", "wait 16");
        Assert.Equal("42", game.Label("_dayText"));
        Assert.Contains("_dayEndBtn", game.Run("show"));
    }
}
