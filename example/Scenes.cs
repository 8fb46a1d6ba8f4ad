// The scene table: what each of the game's scenes holds, as the Unity editor would have built it.
// Popups and clone templates start inactive.
using UnityEngine;

public static class Scenes
{
    public static void Build(int scene)
    {
        if (scene == 0)
        {
            Add<CiTrance>("CiTrance");
            Add<CiSound>("CiSound").gameObject.AddComponent<Animator>().AddEvent("entry", "CiSoundPlay", 0.5f);
            Add<FadeEffect>("FadeEffect", "_fadeoutBlack", "_fadeoutWhite", "_fadeinBlack", "_fadeinWhite");
            // 씬을 넘어 남는 것
            Add<GM>("GM", "_QuitPop");
            Add<DataManager>("DataManager");
            Add<EventDataParse>("EventDataParse");
            Add<EndingDataParse>("EndingDataParse");
            Add<HouseItemDataParse>("HouseItemDataParse");
        }
        else if (scene == 1 || scene == 4)
        {
            Add<EndDBMgr>("EndDBMgr");
            Add<HouseItemDBMgr>("HouseItemDBMgr");
            // One object: GamePlayMgr, ActionMgr and EventMgr share its cell panel and talk panel.
            Component room = Add<GamePlayMgr>("Room", "_optionPop", "_lifeChargePop", "_lifeChargeSeccesPop", "_ChargePop",
                "_helpPop", "_noAdsPop", "_langPopObj", "_languageChangePop", "_minegamePopObj");
            Off(room.gameObject.AddComponent<ActionMgr>(), "_foodBtnObj", "_sleepBtnObj", "_washBtnObj", "_restBtnObj",
                "_evtTesultPop", "_evtMsgPan", "_phWhiteBg", "_talkObj", "_EndBtn");
            Off(room.gameObject.AddComponent<EventMgr>(), "_startPopObj", "_eventImgPanObj");
            GameObject cell = room.GetComponent<ActionMgr>()._cellPanObj;
            Off(cell.AddComponent<CellMgr>(), "_rePop1", "_rePop2");
            Animator cellAnimator = cell.AddComponent<Animator>();
            cellAnimator.AddEvent("ani", "CellActionEnd", 3f);
            cellAnimator.AddEvent("stop", "CellStopEnd", 1f);
            Add<BgMgr>("BgMgr", "_housePanObj", "_houseItemObj", "_alretPopObj");
            Add<AlbumMgr>("AlbumMgr", "_albumPanObj", "_endObj", "_endDetailPopObj", "_AlretPopObj");
            Add<EftSoundMgr>("EftSoundMgr");
            Add<SoundMgr>("SoundMgr");
            Add<FadeEffect>("FadeEffect", "_fadeoutBlack", "_fadeoutWhite", "_fadeinBlack", "_fadeinWhite");
            Add<GoogleAds>("GoogleAds");
            Add<IAPManager>("IAPManager");
            Add<ChatInput>("ChatInput");
        }
        else if (scene == 5)
        {
            Add<EndDBMgr>("EndDBMgr");
            Add<HouseItemDBMgr>("HouseItemDBMgr");
            Add<EndMgr>("EndMgr", "_bonusPopObj", "_restartBtn1", "_restartBtn2");
            Add<EftSoundMgr>("EftSoundMgr");
            Add<SoundMgr>("SoundMgr");
            Add<GoogleAds>("GoogleAds");
            Add<FadeEffect>("FadeEffect", "_fadeoutBlack", "_fadeoutWhite", "_fadeinBlack", "_fadeinWhite");
        }
        else if (scene == 6)
        {
            MiniGameMgr mini = Add<MiniGameMgr>("MiniGameMgr");
            // The games wait, inactive, until MiniGameMgr shows one.
            mini._gamsuGameObj.SetActive(false);
            ArtMiniGameMgr cards = mini._gamsuGameObj.AddComponent<ArtMiniGameMgr>();
            Off(cards, "_resultPopObj", "_cardObj");
            cards._cardObj.AddComponent<CardObjMgr>();
            cards._cardObj.AddComponent<Animator>().AddEvent("front", "FrontEnd", 0.3f);
            mini._charmGameObj.SetActive(false);
            Off(mini._charmGameObj.AddComponent<CharmMiniGameMgr>(), "_resultPopObj", "_blockObj", "_blackPanObj");
            Add<EftSoundMgr>("EftSoundMgr");
            Add<SoundMgr>("SoundMgr");
            Add<FadeEffect>("FadeEffect", "_fadeoutBlack", "_fadeoutWhite", "_fadeinBlack", "_fadeinWhite");
        }
    }

    static T Add<T>(string name, params string[] inactive) where T : Component
    {
        T c = new GameObject(name).AddComponent<T>();
        Off(c, inactive);
        return c;
    }

    static void Off(Component c, params string[] fields)
    {
        foreach (string field in fields) ((GameObject)c.GetType().GetField(field).GetValue(c)).SetActive(false);
    }
}
