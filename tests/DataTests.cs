/*
 * Checks the tables GM fills at start from the shipped data files, and the language chosen from
 * LANG, by reading the statics right after Game.Room.
 */
using System.Linq;
using Xunit;

public class DataTests
{
    [Fact]
    public void TheStartFillsEventsEndingsAndRoomItemsFromTheShippedFiles()
    {
        Game.Room();
        // The checks are: at least five events of each type 1 to 4, an ending that needs no stats,
        // items 10 and 18 of type 3, and for each type 1 to 8, only the first item owned and in
        // use.
        for (int type = 1; type <= 4; type++) Assert.True(GM.EventDB.Values.Count(e => e.TYPE == type) >= 5);
        Assert.Contains(GM.EndDB.Values, e => e.POWER == 0 && e.CHARM == 0 && e.INT == 0 && e.GAMSU == 0);
        Assert.Equal(new[] { 3, 3 }, new[] { GM.HouseItemDB[10].TYPE, GM.HouseItemDB[18].TYPE });
        for (int type = 1; type <= 8; type++)
        {
            HouseItemInfo[] ofType = GM.HouseItemDB.Values.Where(i => i.TYPE == type).ToArray();
            Assert.Equal(1, ofType[0].USE * ofType[0].AMOUNT);
            Assert.All(ofType.Skip(1), i => Assert.Equal(0, i.USE + i.AMOUNT));
        }
        string[] keys = GM.EventDB.Values.SelectMany(e => new[] { e.EVT1_TEXT, e.EVT2_TEXT, e.EVT3_TEXT, e.EVT1_1_TEXT, e.EVT1_2_TEXT, e.EVT2_1_TEXT,
                e.EVT2_2_TEXT, e.EVT3_1_TEXT, e.EVT3_2_TEXT, e.EVT1_RESULT, e.EVT2_RESULT, e.EVT3_RESULT1, e.EVT3_RESULT2 })
            .Concat(GM.EndDB.Values.SelectMany(e => new[] { e.NAME, e.ENDTEXT })).Concat(GM.HouseItemDB.Values.Select(i => i.NAME)).ToArray();
        // Every text key in the tables must have a translation; a Localization.Get that returns
        // the key itself counts as missing.
        Assert.All(keys, k => Assert.NotEqual(k, Localization.Get(k)));
    }

    [Theory]
    [InlineData("ko_KR", 1, "일째")]
    [InlineData("en_US", 2, "day")]
    [InlineData("fr_FR", 12, "day")]
    public void TheSystemLanguagePicksTheTexts(string lang, int languageNum, string day)
    {
        // French gets language number 12, yet its day text is the same as the English one.
        Game.Room(lang);
        Assert.Equal(languageNum, GM.languageNum);
        Assert.Equal(day, Localization.Get("day"));
    }
}
