/*
 * Runs a screen's daily actions and event chats by reading and writing public statics shared with
 * GM, GamePlayMgr, ChatInput, EftSoundMgr, FadeEffect, SoundMgr and EventMgr. In-house buttons
 * (ActionStat 1 to 4) and outing buttons (ActionStat 11 to 14) spend GM.data_Life, raise
 * GamePlayMgr flags and redraw the character through CellMgr's bg, body1 and body2 sprites and the
 * Animator's ani, idle and stop bools. Other scripts post requests by setting static flags, and
 * Update turns each flag into one handler call. Moves between the indoor and outdoor layouts fade
 * to black first and rebuild the layout one second later through Invoke. An event conversation is
 * a chain of Invoke calls that adds chat bubbles to TalkList, pauses at each choice until
 * sendMsgCount carries the answer, and ends by adding a stat reward. EventEndBtn and EventEnd2
 * then tear the conversation down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Meant for one scene object. Cross-script traffic goes through the public static fields, so any
/// script can set a flag here and this instance acts on it in its next Update.
/// </summary>
public class ActionMgr : MonoBehaviour
{
    public GameObject _btnPan;
    /// <summary>
    /// Indicator objects for the four in-house actions. Each one is activated when its action
    /// starts, and all four are deactivated by DayEndBtnPress and ResetBtn.
    /// </summary>
    public GameObject _foodBtnObj;
    public GameObject _sleepBtnObj;
    public GameObject _washBtnObj;
    public GameObject _restBtnObj;

    /// <summary>
    /// The indoor and outdoor button panels. The layout-change methods show exactly one of them,
    /// and the outing buttons hide both while a round is drawn.
    /// </summary>
    public GameObject _enterBtnPan;
    public GameObject _outterBtnPan;

    /// <summary>
    /// Carries the CellMgr whose bg, body1 and body2 sprites draw the scene and character, plus the
    /// Animator whose ani, idle and stop bools are set as a trio by every method that redraws the
    /// character.
    /// </summary>
    public GameObject _cellPanObj;
    /// <summary>
    /// Cleared by OutActionReady at the start of each outing round.
    /// </summary>
    public UILabel _expText;
    public GameObject _talkPanObj;
    /// <summary>
    /// _EndBtn is shown when GM.data_Day is 0 and _dayEndBtn otherwise. Update chooses between them
    /// only when dayActEndChk is raised.
    /// </summary>
    public GameObject _dayEndBtn;
    public GameObject _EndBtn;
    public GameObject _expPanObj;

    public GameObject _talkBgObj;
    /// <summary>
    /// Parent of every chat bubble. Its UIPanel clip region switches between the full conversation
    /// view and a shorter view that leaves room for the choice panel _evtMsgPan.
    /// </summary>
    public UIScrollView _talkScrObj;

    public GameObject _bgPanObj;
    public GameObject _phoneBgObj;
    /// <summary>
    /// Shown and hidden together with _evtMsgPan whenever a choice opens or closes.
    /// </summary>
    public GameObject _phWhiteBg;

    public GameObject _resultPan;

    public UITextList textList;
    public GameObject _resultTextObj;

    public GameObject _dayTextObj;
    /// <summary>
    /// Same data_Day == 0 split as _EndBtn/_dayEndBtn, but refreshed every frame while inhouseChk
    /// is true.
    /// </summary>
    public GameObject _endINBtn;
    public GameObject _endOutBtn;

    /// <summary>
    /// _talkObj is the bubble template cloned by NGUITools.AddChild for each line of an event.
    /// _talkBlackPan is always toggled together with _talkPanObj.
    /// </summary>
    public GameObject _talkObj;
    public GameObject _evtMsgPan;
    public GameObject _talkBlackPan;

    /// <summary>
    /// Start fills these labels with action costs: UseLife1 to UseLife3 show the in-house cost and
    /// UseLife11 to UseLife44 the outing cost.
    /// </summary>
    public UILabel UseLife1;
    public UILabel UseLife2;
    public UILabel UseLife3;
    public UILabel UseLife11;
    public UILabel UseLife22;
    public UILabel UseLife33;
    public UILabel UseLife44;

    /// <summary>
    /// Used for their UILocalize keys. The code writes a key and then reads it back through
    /// Localization.Get to build chat text.
    /// </summary>
    public GameObject _talkRe_Lo;
    public GameObject _talkRe_Lo2;

    /// <summary>
    /// Event reward popup. _evtspr and _evtResultText show the outcome, and _bonus1spr and
    /// _bonusStat1 show the stat icon and the amount gained.
    /// </summary>
    public GameObject _evtTesultPop;
    public UISprite _evtspr;
    public GameObject _evtResultText;
    public UISprite _bonus1spr;
    public UILabel _bonusStat1;

    /// <summary>
    /// Shared background, switched between ui_back_1 indoors and ui_back_2 outdoors.
    /// </summary>
    public UISprite _defaultBg;

    /// <summary>
    /// Outcome of the current outing round. It is 0 to 4 from the random roll, or 5 when a need
    /// stat is at 100. Both the pose and the chat key are chosen from it.
    /// </summary>
    public static int outActionRanNum;

    /// <summary>
    /// One-shot request polled by Update. It starts another outing round through OutActionReady
    /// without the life cost the buttons charge.
    /// </summary>
    public static bool outterActionStartChk;

    /// <summary>
    /// One-shot request polled by Update to show the correct end-of-day button.
    /// </summary>
    public static bool dayActEndChk;

    /// <summary>
    /// Set when an in-house action starts. While true it refuses every in-house action and
    /// OuterBtnPress; DayEndBtnPress clears it.
    /// </summary>
    public static bool actionChk;
    public static bool expPanChk;

    string textStr;

    /// <summary>
    /// Bubbles of the current event conversation in creation order. Index i here pairs with index i
    /// in TalkHeightList, so the two lists are always appended and cleared together.
    /// </summary>
    List<GameObject> TalkList=new List<GameObject>();
    /// <summary>
    /// Height used when stacking each bubble: 100 for a text bubble, 190 for an image bubble.
    /// </summary>
    List<int> TalkHeightList=new List<int>();

    /// <summary>
    /// Stat words that TalkAdd places on the second line of an outing result. This class only reads
    /// them.
    /// </summary>
    public static string talkStr_power;
    public static string talkStr_int;
    public static string talkStr_charm;
    public static string talkStr_gamsu;

    /// <summary>
    /// One-shot request polled by Update to add the current outing round's result to the chat.
    /// </summary>
    public static bool talkChk;
    int messageHeight;

    /// <summary>
    /// One-shot request polled by Update to start an event conversation.
    /// </summary>
    public static bool evtStartChk;
    /// <summary>
    /// The player's answer text, shown in the right-side reply bubble after each choice.
    /// </summary>
    public static string selectMsgText;
    /// <summary>
    /// Answer code for the open choice. The tens digit is the question and the units digit is the
    /// branch. Update resets it to 0 after acting on 11, 12, 21, 22, 31 or 32.
    /// </summary>
    public static int sendMsgCount;

    /// <summary>
    /// Update runs RestAction when this is set. RestBtnPress only requests a video and never starts
    /// the rest action itself.
    /// </summary>
    public static bool restChk;
    /// <summary>
    /// True while the indoor layout is shown. Update uses it to keep the indoor end buttons in step
    /// with GM.data_Day.
    /// </summary>
    public static bool inhouseChk;

    // Use this for initialization
    void Start()
    {
        // Statics keep their values across scene loads, so every flag is reset here before the
        // first Update reads them.
        restChk = false;
        inhouseChk = true;
        sendMsgCount = 0;
        evtStartChk = false;
        // Opens directly in the indoor layout without the fade-out the buttons use, though it
        // still raises fadeIn_black and the indoor music.
        OutterToEnterChange();

        dayActEndChk = false;
        actionChk=false;
        expPanChk=false;
        talkChk=false;

        // Each label reads "- " plus the cost. For example, an in-house cost of 10 shows "- 10".
        UseLife1.text="- " + GM.inHouseActionLife.ToString();
        UseLife2.text="- " + GM.inHouseActionLife.ToString();
        UseLife3.text="- " + GM.inHouseActionLife.ToString();
        UseLife11.text="- " + GM.outHouseActionLife.ToString();
        UseLife22.text="- " + GM.outHouseActionLife.ToString();
        UseLife33.text="- " + GM.outHouseActionLife.ToString();
        UseLife44.text="- " + GM.outHouseActionLife.ToString();
        // Overrides the "0" background that OutterToEnterChange has just assigned, so the first
        // screen starts with an empty background sprite name.
        _cellPanObj.GetComponent<CellMgr>().bg.spriteName=string.Empty;
    }
    /// <summary>
    /// Dispatcher for requests posted through the static flags. Each flag is cleared before its
    /// handler runs, so a request is handled once even if the handler raises a flag again.
    /// </summary>
    void Update()
    {
        // Checked every frame while indoors so the end button follows GM.data_Day as it changes.
        if(inhouseChk)
        {
            if(GM.data_Day==0)
            {
                _endINBtn.SetActive(true);
                _endOutBtn.SetActive(false);
            }
            else
            {
                _endINBtn.SetActive(false);
                _endOutBtn.SetActive(true);
            }
        }
        
        // RestAction still applies its own restActChk and actionChk guards, so a rest request
        // during another action is dropped.
        if (restChk)
        {
            restChk = false;
            RestAction();
        }
        if(dayActEndChk)
        {
            dayActEndChk=false;

            // On day 0 the final _EndBtn replaces the ordinary day-end button.
            if(GM.data_Day==0)
            {
                _EndBtn.SetActive(true);
                _dayEndBtn.SetActive(false);
            }
            else
            {
                _EndBtn.SetActive(false);
                _dayEndBtn.SetActive(true);
            }

        }
        // OutActionReady rolls a fresh outActionRanNum on every request, so each round can draw a
        // different pose.
        if(outterActionStartChk)
        {
            outterActionStartChk=false;
            OutActionReady();
        }
        if(talkChk)
        {
            talkChk=false;
            TalkAdd();
        }
        // Starts the conversation. The following steps run on Invoke timers, except the choices,
        // which wait for sendMsgCount.
        if(evtStartChk)
        {
            evtStartChk=false;
            EventTalk_CellCall();
            
        }
        // 11 and 21 continue to the next question; 12 and 22 end with that question's reward; 31
        // and 32 choose one of the third question's two rewards. Any other value is ignored and
        // left unchanged.
        if(sendMsgCount==11)
        {
            sendMsgCount=0;
            EventTalk_1_Selected();
        }
        else if(sendMsgCount==12)
        {
            sendMsgCount=0;
            EventTalk_1_Result_Text();
        }
        else if(sendMsgCount==21)
        {
            sendMsgCount=0;
            EventTalk_2_Selected();
        }
        else if(sendMsgCount==22)
        {
            sendMsgCount=0;
            EventTalk_2_Result_Text();
        }
        else if(sendMsgCount==31)
        {
            sendMsgCount=0;
            EventTalk_3_Result1_Text();
        }
        else if(sendMsgCount==32)
        {
            sendMsgCount=0;
            EventTalk_3_Result2_Text();
        }
    }
    /// <summary>
    /// Closes the day. It hides the action indicators and clears GamePlayMgr's per-action flags, so
    /// each in-house action can be used once more. It then asks ChatInput to reset its text and
    /// DataManager to save before fading to black.
    /// </summary>
    public void DayEndBtnPress()
    {
        _foodBtnObj.SetActive(false);
        _sleepBtnObj.SetActive(false);
        _washBtnObj.SetActive(false);
        _restBtnObj.SetActive(false);
        
        GamePlayMgr.foodActChk=false;
        GamePlayMgr.sleepActChk=false;
        GamePlayMgr.washActChk=false;
        GamePlayMgr.restActChk=false;

        // Clearing actionChk also lets OuterBtnPress work again.
        actionChk=false;

        ChatInput.textResetChk=true;

        DataManager.saveData=true;

        FadeEffect.fadeOut_black=true;

        EftSoundMgr.clickSound=true;

        // The indoor layout is rebuilt one second later so the swap happens behind the fade-out.
        // OutterToEnterChange then raises fadeIn_black itself.
        Invoke("OutterToEnterChange",1f);
    }
    /// <summary>
    /// Returns indoors with the same one-second fade as DayEndBtnPress, but leaves action flags,
    /// chat text and saving untouched.
    /// </summary>
    public void EnterBtnPress()
    {
        EftSoundMgr.clickSound=true;
        FadeEffect.fadeOut_black=true;
        Invoke("OutterToEnterChange",1f);
    }
    public void OuterBtnPress()
    {
        // Leaving is refused while an in-house action is running. The click sound plays either
        // way.
        if(!actionChk)
        {
            FadeEffect.fadeOut_black=true;
            Invoke("EnterToOutterChange",1f);
        }
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Builds the outdoor layout: hides the indoor background panel, shows the outdoor buttons,
    /// closes any talk panel and puts the character on the outside background. It then requests a
    /// save and fades in.
    /// </summary>
    void EnterToOutterChange()
    {
        _defaultBg.spriteName=("ui_back_2");
        inhouseChk=false;
        SoundMgr.outerBgmOn=true;
        _bgPanObj.SetActive(false);
        _expPanObj.SetActive(true);
        _enterBtnPan.SetActive(false);
        _outterBtnPan.SetActive(true);
        _talkPanObj.SetActive(false);
        _talkBlackPan.SetActive(false);
        _cellPanObj.GetComponent<CellMgr>().bg.spriteName="outside_bg";
        _cellPanObj.GetComponent<CellMgr>().body1.spriteName="outside1_1";
        _cellPanObj.GetComponent<CellMgr>().body2.spriteName="outside1_2";
        // MakePixelPerfect sizes each sprite to its new image, so it must come after the
        // spriteName assignments.
        _cellPanObj.GetComponent<CellMgr>().bg.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body1.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body2.MakePixelPerfect();
        // Only the position is set here, so the 1.5 scale applied indoors carries over.
        _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(60f,-20f, 0f);
        _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(60f,-20f, 0f);
        // ani off with idle on gives the resting animation.
        _cellPanObj.GetComponent<Animator>().SetBool("ani",false);
        _cellPanObj.GetComponent<Animator>().SetBool("idle",true);
        _cellPanObj.GetComponent<Animator>().SetBool("stop",false);
        DataManager.saveData=true;
        FadeEffect.fadeIn_black=true;
    }

    /// <summary>
    /// Builds the indoor layout. Start and every Invoke that returns indoors use it.
    /// </summary>
    void OutterToEnterChange()
    {
        _defaultBg.spriteName=("ui_back_1");
        inhouseChk=true;
        SoundMgr.enterBgmOn=true;

        // Destroys bubbles left over from an event so the next conversation starts from empty
        // lists.
        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            Destroy(TalkList[_i].gameObject);
        }
        TalkList.Clear();
        TalkHeightList.Clear();

        _expPanObj.SetActive(true);
        // The day-end button stays hidden indoors until a dayActEndChk request shows it again.
        _dayEndBtn.SetActive(false);
        _enterBtnPan.SetActive(true);
        _outterBtnPan.SetActive(false);
        _talkPanObj.SetActive(false);
        _talkBlackPan.SetActive(false);
        _bgPanObj.SetActive(true);
        _resultPan.SetActive(false);

        _cellPanObj.GetComponent<CellMgr>().bg.spriteName="0";
        // Any of hunger, dirt or stress above 80 selects the cell7 pose. For example,
        // GM.data_Hungry 81 picks cell7, while 80 with the others low keeps cell1.
        if(GM.data_Hungry>80||GM.data_Dirty>80||GM.data_Stress>80)
        {
            _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell7_1";
            _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell7_2";
        }
        else
        {
            _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell1_1";
            _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell1_2";
        }
        _cellPanObj.GetComponent<CellMgr>().bg.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body1.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body2.MakePixelPerfect();
        // Indoors the character is drawn at 1.5 scale and lowered to y -100.
        _cellPanObj.GetComponent<CellMgr>().body1.transform.localScale=new Vector3(1.5f,1.5f, 1.5f);
        _cellPanObj.GetComponent<CellMgr>().body2.transform.localScale=new Vector3(1.5f,1.5f, 1.5f);
        _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-100f, 0f);
        _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-100f, 0f);
        _cellPanObj.GetComponent<Animator>().SetBool("ani",false);
        _cellPanObj.GetComponent<Animator>().SetBool("idle",true);
        _cellPanObj.GetComponent<Animator>().SetBool("stop",false);
        FadeEffect.fadeIn_black=true;
    }
    
    /// <summary>
    /// Starts the food action. It is refused while GamePlayMgr.foodActChk is set (DayEndBtnPress
    /// clears it) or while any in-house action runs.
    /// </summary>
    public void FoodBtnPress()
    {
        if(!GamePlayMgr.foodActChk && !actionChk)
        {
            // Costs GM.inHouseActionLife. With life 25 and cost 10, life drops to 15, which is
            // under 20, so GM.lifeChargeChk is raised. With life 8, nothing is spent and
            // GamePlayMgr.lifeChargeChk is raised instead.
            if (GM.data_Life >= GM.inHouseActionLife)
            {
                GM.data_Life-=GM.inHouseActionLife;
                // ActionStat is set before EnterActionStart because that method reads it to pick
                // the pose.
                GamePlayMgr.ActionStat=1;
                GamePlayMgr.ActionStartChk = true;
                GamePlayMgr.foodActChk = true;
                _foodBtnObj.SetActive(true);
                EnterActionStart();
                // From here on, the other in-house buttons, RestAction and OuterBtnPress do
                // nothing until actionChk is cleared.
                actionChk = true;
                GamePlayMgr.statResetChk = true;

                if (GM.data_Life<20)
                {
                    GM.lifeChargeChk = true;
                }
            }
            else
            {
                GamePlayMgr.lifeChargeChk = true;
            }
        }
        // The click sound also plays when the press is refused.
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Same flow as FoodBtnPress with ActionStat 2, sleepActChk and _sleepBtnObj.
    /// </summary>
    public void SleepBtnPress()
    {
        if(!GamePlayMgr.sleepActChk && !actionChk)
        {
            if (GM.data_Life >=GM.inHouseActionLife )
            {
                GM.data_Life-=GM.inHouseActionLife;
                GamePlayMgr.ActionStat=2;
                GamePlayMgr.ActionStartChk = true;
                GamePlayMgr.sleepActChk = true;
                _sleepBtnObj.SetActive(true);
                EnterActionStart();
                actionChk = true;
                GamePlayMgr.statResetChk = true;

                if (GM.data_Life<20)
                {
                    GM.lifeChargeChk = true;
                }
            }
            else
            {
                GamePlayMgr.lifeChargeChk = true;
            }
        }
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Same flow as FoodBtnPress with ActionStat 3, washActChk and _washBtnObj.
    /// </summary>
    public void WashBtnPress()
    {
        if(!GamePlayMgr.washActChk && !actionChk)
        {
            if(GM.data_Life >= GM.inHouseActionLife)
            {
                GM.data_Life-=GM.inHouseActionLife;
                GamePlayMgr.ActionStat=3;
                GamePlayMgr.ActionStartChk = true;
                GamePlayMgr.washActChk = true;
                _washBtnObj.SetActive(true);
                EnterActionStart();
                actionChk = true;
                GamePlayMgr.statResetChk = true;

                if (GM.data_Life<20)
                {
                    GM.lifeChargeChk = true;
                }
            }
            else
            {
                GamePlayMgr.lifeChargeChk = true;
            }
        }
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Spends no life and starts nothing. It asks GoogleAds to show a rewarded video with AdsNum 2,
    /// and the rest action begins only when restChk is later raised.
    /// </summary>
    public void RestBtnPress()
    {

        GoogleAds.AdsNum = 2;
        GoogleAds.googleRewardVideoShow = true;
        EftSoundMgr.clickSound=true;
    }

    /// <summary>
    /// Rest uses ActionStat 4. Unlike the other in-house actions it spends no life and raises no
    /// statResetChk.
    /// </summary>
    void RestAction()
    {
        if(!GamePlayMgr.restActChk && !actionChk)
        {
            GamePlayMgr.ActionStat=4;
            GamePlayMgr.ActionStartChk = true;
            GamePlayMgr.restActChk = true;
            _restBtnObj.SetActive(true);
            EnterActionStart();
            actionChk = true;
        }       
    }

    /// <summary>
    /// Hides the four indicators without clearing GamePlayMgr's action flags or actionChk.
    /// </summary>
    void ResetBtn()
    {
        _foodBtnObj.SetActive(false);
        _sleepBtnObj.SetActive(false);
        _washBtnObj.SetActive(false);
        _restBtnObj.SetActive(false);
    }
    /// <summary>
    /// Starts an outing with ActionStat 11 for GM.outHouseActionLife. There is no actionChk or
    /// per-action flag check here; both button panels are hidden instead.
    /// </summary>
    public void GymBtn()
    {
        if(GM.data_Life >= GM.outHouseActionLife)
        {
            GM.data_Life-=GM.outHouseActionLife;
            GamePlayMgr.ActionStat=11;
            // outActionCount restarts at 0, so OutterActionStart labels the first round as day 1.
            GamePlayMgr.outActionCount=0;
            GamePlayMgr.ActionStartChk = true;

            _enterBtnPan.SetActive(false);
            _outterBtnPan.SetActive(false);

            // OutActionReady runs 0.1 s later to roll and draw the round.
            Invoke("OutActionReady",0.1f);
            GamePlayMgr.statResetChk = true;

            if (GM.data_Life<20)
            {
                GM.lifeChargeChk = true;
            }
        }
        else
        {
            GamePlayMgr.lifeChargeChk = true;
        }
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Same flow as GymBtn with ActionStat 12.
    /// </summary>
    public void StudyBtn()
    {
        if(GM.data_Life >= GM.outHouseActionLife)
        {
            GM.data_Life-=GM.outHouseActionLife;
            GamePlayMgr.ActionStat=12;
            GamePlayMgr.outActionCount=0;
            GamePlayMgr.ActionStartChk = true;

            _enterBtnPan.SetActive(false);
            _outterBtnPan.SetActive(false);

            Invoke("OutActionReady",0.1f);
            GamePlayMgr.statResetChk = true;

            if (GM.data_Life < 20)
            {
                GM.lifeChargeChk = true;
            }
        }
        else
        {
            GamePlayMgr.lifeChargeChk = true;
        }
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Same flow as GymBtn with ActionStat 13.
    /// </summary>
    public void PlayBtn()
    {
        if(GM.data_Life >= GM.outHouseActionLife)
        {
            GM.data_Life-=GM.outHouseActionLife;
            GamePlayMgr.ActionStat=13;
            GamePlayMgr.outActionCount=0;
            GamePlayMgr.ActionStartChk = true;

            _enterBtnPan.SetActive(false);
            _outterBtnPan.SetActive(false);

            Invoke("OutActionReady",0.1f);
            GamePlayMgr.statResetChk = true;

            if (GM.data_Life < 20)
            {
                GM.lifeChargeChk = true;
            }
        }
        else
        {
            GamePlayMgr.lifeChargeChk = true;
        }
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Same flow as GymBtn with ActionStat 14.
    /// </summary>
    public void CulturBtn()
    {
        if(GM.data_Life >= GM.outHouseActionLife)
        {
            GM.data_Life-=GM.outHouseActionLife;
            GamePlayMgr.ActionStat=14;
            GamePlayMgr.outActionCount=0;
            GamePlayMgr.ActionStartChk = true;

            _enterBtnPan.SetActive(false);
            _outterBtnPan.SetActive(false);

            Invoke("OutActionReady",0.1f);
            GamePlayMgr.statResetChk = true;

            if (GM.data_Life < 20)
            {
                GM.lifeChargeChk = true;
            }
        }
        else
        {
            GamePlayMgr.lifeChargeChk = true;
        }
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Switches the character to the pose for in-house ActionStat 1 to 4 and starts its animation.
    /// Any other value keeps the current sprites but still gets the resize, scale and animator
    /// changes.
    /// </summary>
    void EnterActionStart()
    {
        if(GamePlayMgr.ActionStat == 1)
        {
            _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell2_1";
            _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell2_2";
        }
        else if(GamePlayMgr.ActionStat == 2)
        {
            _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell4_1";
            _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell4_2";
        }
        else if(GamePlayMgr.ActionStat == 3)
        {
            _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell3_1";
            _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell3_2";
        }
        else if(GamePlayMgr.ActionStat == 4)
        {
            _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell6_1";
            _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell6_2";
        }
        _cellPanObj.GetComponent<CellMgr>().body1.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body2.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body1.transform.localScale=new Vector3(1.5f,1.5f, 1.5f);
        _cellPanObj.GetComponent<CellMgr>().body2.transform.localScale=new Vector3(1.5f,1.5f, 1.5f);
        // ani on and idle off plays the action animation instead of the resting pose.
        _cellPanObj.GetComponent<Animator>().SetBool("ani",true);
        _cellPanObj.GetComponent<Animator>().SetBool("idle",false);
        _cellPanObj.GetComponent<Animator>().SetBool("stop",false);
    }

    /// <summary>
    /// Rolls one outing round. If hunger, dirt or stress is exactly 100, the round is forced to 5,
    /// which draws the cell8 pose and the miss text. Otherwise the integer Random.Range(0, 5)
    /// excludes its upper bound and returns 0 to 4.
    /// </summary>
    void OutActionReady()
    {
        if (GM.data_Hungry == 100||GM.data_Dirty == 100||GM.data_Stress == 100)
        {
            outActionRanNum = 5;
        }
        else
        {
            outActionRanNum = UnityEngine.Random.Range(0, 5);
        }
        _expText.text=string.Empty;
        OutterActionStart();
    }
    /// <summary>
    /// Draws one outing round. It swaps _expPanObj for _resultPan, appends a day header to the
    /// chat, then picks the background and pose from ActionStat (11 to 14) and outActionRanNum (0
    /// to 5).
    /// </summary>
    void OutterActionStart()
    {
        _expPanObj.SetActive(false);
        _resultPan.SetActive(true);

        // The header is a newline, the one-based round number and the localized day word. With
        // outActionCount 0 it is "\n1 " followed by Localization.Get("day").
        int _dayTextInt=GamePlayMgr.outActionCount + 1;
        _dayTextObj.GetComponent<UILocalize>().key = "day";
        ChatInput.outActionText= "\n" + _dayTextInt.ToString() + " " + Localization.Get(_dayTextObj.GetComponent<UILocalize>().key);
        ChatInput.textUpdate=true;
        // Each ActionStat has its own background for all six cases, and case 5 puts the cell8 pose
        // on it. An ActionStat outside 11 to 14 changes no sprite but is still resized and
        // animated below.
        if(GamePlayMgr.ActionStat == 11)
        {
            if(outActionRanNum == 0)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="gym1_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="gym1_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="gym_bg";
            }
            else if(outActionRanNum == 1)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="gym2_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="gym2_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="gym_bg";
            }
            else if(outActionRanNum == 2)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="gym3_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="gym3_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="gym_bg";
            }
            else if(outActionRanNum == 3)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="gym4_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="gym4_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="gym_bg";
            }
            else if(outActionRanNum == 4)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="gym5_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="gym5_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="gym_bg";
            }
            else if(outActionRanNum == 5)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell8_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell8_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="gym_bg";
            }
            // All gym poses, case 5 included, share this one position. The other actions set a
            // position inside each case.
            _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
            _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f);
        }
        else if(GamePlayMgr.ActionStat == 12)
        {
            if(outActionRanNum == 0)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="study1_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="study1_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="study_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(20f,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(20f,-60f, 0f);
            }
            else if(outActionRanNum == 1)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="study2_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="study2_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="study_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(20f,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(29.3f,-57.1f, 0f);
            }
            else if(outActionRanNum == 2)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="study3_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="study3_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="study_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(20f,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(20f,-60f, 0f);
            }
            else if(outActionRanNum == 3)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="study4_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="study4_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="study_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(20f,0f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(20f,0f, 0f);
            }
            else if(outActionRanNum == 4)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="study5_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="study5_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="study_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(-80f,-20f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(-80f,-20f, 0f);
            }
            else if(outActionRanNum == 5)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell8_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell8_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="study_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f);
            }

        }
        else if(GamePlayMgr.ActionStat == 13)
        {
            if(outActionRanNum == 0)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="play1_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="play1_2";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f); 
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="play_bg";
            }
            else if(outActionRanNum == 1)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="play2_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="play2_2";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f); 
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="play_bg";
            }
            else if(outActionRanNum == 2)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="play3_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="play3_2";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f); 
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="play_bg";
            }
            else if(outActionRanNum == 3)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="play4_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="play4_2";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f); 
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="play_bg";
            }
            else if(outActionRanNum == 4)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="play5_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="play5_2";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(15.8f,-38f, 0f); 
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="play_bg";
            }
            else if(outActionRanNum == 5)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell8_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell8_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="play_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f);
            }

        }
        else if(GamePlayMgr.ActionStat == 14)
        {
            if(outActionRanNum == 0)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="art1_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="art1_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="art_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-10f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-10f, 0f);                
            }
            else if(outActionRanNum == 1)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="art2_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="art2_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="art_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-80f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-80f, 0f);                
            }
            else if(outActionRanNum == 2)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="art3_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="art3_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="art_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f);                
            }
            else if(outActionRanNum == 3)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="art4_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="art4_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="art_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-80f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-80f, 0f);                
            }
            else if(outActionRanNum == 4)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="art5_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="art5_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="art_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-40f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-40f, 0f);                
            }
            else if(outActionRanNum == 5)
            {
                _cellPanObj.GetComponent<CellMgr>().body1.spriteName="cell8_1";
                _cellPanObj.GetComponent<CellMgr>().body2.spriteName="cell8_2";
                _cellPanObj.GetComponent<CellMgr>().bg.spriteName="art_bg";
                _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
                _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(0,-60f, 0f);
            }

        }
        // Resized only after every sprite swap, then the action animation plays.
        _cellPanObj.GetComponent<CellMgr>().body1.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body2.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().bg.MakePixelPerfect();
        _cellPanObj.GetComponent<Animator>().SetBool("ani",true);
        _cellPanObj.GetComponent<Animator>().SetBool("idle",false);
        _cellPanObj.GetComponent<Animator>().SetBool("stop",false);

    }

    /// <summary>
    /// Writes the result of the current outing round to ChatInput. The first line is localized text
    /// chosen by ActionStat and outActionRanNum; the second lists two talkStr_* words and the
    /// localized "incre" word.
    /// </summary>
    void TalkAdd()
    {
        if(GamePlayMgr.ActionStat==11)
        {
            // Case 5 uses the shared miss key for every outing type. Cases 0 to 4 each have their
            // own key.
            if(outActionRanNum==0)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "gym1";
            }
            else if(outActionRanNum==1)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "gym2";
            }
            else if(outActionRanNum==2)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "gym3";
            }
            else if(outActionRanNum==3)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "gym4";
            }
            else if(outActionRanNum==4)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "gym5";
            }
            else if(outActionRanNum==5)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "miss";
            }
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            if(outActionRanNum==0)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "std1";
            }
            else if(outActionRanNum==1)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "std2";
            }
            else if(outActionRanNum==2)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "std3";
            }
            else if(outActionRanNum==3)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "std4";
            }
            else if(outActionRanNum==4)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "std5";
            }
            else if(outActionRanNum==5)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "miss";
            }
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            if(outActionRanNum==0)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "play1";
            }
            else if(outActionRanNum==1)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "play2";
            }
            else if(outActionRanNum==2)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "play3";
            }
            else if(outActionRanNum==3)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "play4";
            }
            else if(outActionRanNum==4)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "play5";
            }
            else if(outActionRanNum==5)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "miss";
            }
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            if(outActionRanNum==0)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "cul1";
            }
            else if(outActionRanNum==1)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "cul2";
            }
            else if(outActionRanNum==2)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "cul3";
            }
            else if(outActionRanNum==3)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "cul4";
            }
            else if(outActionRanNum==4)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "cul5";
            }
            else if(outActionRanNum==5)
            {
                _talkRe_Lo.GetComponent<UILocalize>().key= "miss";
            }
        }

        // The trailing word is looked up from this second key.
        _talkRe_Lo2.GetComponent<UILocalize>().key= "incre";

        // Each outing reports two stats: 11 power and charm, 12 int and gamsu, 13 gamsu and power,
        // 14 charm and int. For any other ActionStat, outActionText keeps its last value, but
        // textUpdate is still raised.
        if(GamePlayMgr.ActionStat==11)
        {
            ChatInput.outActionText= Localization.Get(_talkRe_Lo.GetComponent<UILocalize>().key) + "\n" + talkStr_power + " " + talkStr_charm + " " + Localization.Get(_talkRe_Lo2.GetComponent<UILocalize>().key);
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            ChatInput.outActionText= Localization.Get(_talkRe_Lo.GetComponent<UILocalize>().key) + "\n" + talkStr_int + " " + talkStr_gamsu + " " + Localization.Get(_talkRe_Lo2.GetComponent<UILocalize>().key);
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            ChatInput.outActionText= Localization.Get(_talkRe_Lo.GetComponent<UILocalize>().key) + "\n" + talkStr_gamsu + " " + talkStr_power + " " + Localization.Get(_talkRe_Lo2.GetComponent<UILocalize>().key);
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            ChatInput.outActionText= Localization.Get(_talkRe_Lo.GetComponent<UILocalize>().key) + "\n" + talkStr_charm + " " + talkStr_int + " " + Localization.Get(_talkRe_Lo2.GetComponent<UILocalize>().key);
        }
        ChatInput.textUpdate=true;
        EftSoundMgr.countSound=true;
    }

    /// <summary>
    /// First step of an event. It plays the alarm, shows the katoc pose in idle, and three seconds
    /// later opens the talk panel.
    /// </summary>
    void EventTalk_CellCall()
    {
        EftSoundMgr.alramSound=true;
        _cellPanObj.GetComponent<CellMgr>().body1.spriteName="katoc_1";
        _cellPanObj.GetComponent<CellMgr>().body2.spriteName="katoc_2";
        _cellPanObj.GetComponent<CellMgr>().body1.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body2.MakePixelPerfect();
        _cellPanObj.GetComponent<CellMgr>().body1.transform.localPosition=new Vector3(0,-60f, 0f);
        _cellPanObj.GetComponent<CellMgr>().body2.transform.localPosition=new Vector3(25f,-60f, 0f);
        _cellPanObj.GetComponent<Animator>().SetBool("ani",false);
        _cellPanObj.GetComponent<Animator>().SetBool("idle",true);
        _cellPanObj.GetComponent<Animator>().SetBool("stop",false);

        Invoke("EventTalk_TalkPanUpgrade",3f);
    }
    /// <summary>
    /// Switches to the event music and slides the talk panel in from x 940 to 0. ResetToBeginning
    /// puts the tween back at its start so PlayForward runs the whole slide again after an earlier
    /// event reversed it.
    /// </summary>
    public void EventTalk_TalkPanUpgrade()
    {
        SoundMgr.eventBgmOn=true;
        _talkPanObj.SetActive(true);
        _talkBlackPan.SetActive(true);
        _talkPanObj.GetComponent<TweenPosition>().ResetToBeginning();
        _talkPanObj.GetComponent<TweenPosition>().from.x=940f;
        _talkPanObj.GetComponent<TweenPosition>().to.x=0f;
        _talkPanObj.GetComponent<TweenPosition>().PlayForward();
        // The first message arrives 1.5 s after the slide starts.
        Invoke("EventTalk_1",1.5f);
    }

    /// <summary>
    /// Adds the first incoming message. It restores the full 682 by 850 clip and scroll position,
    /// then clones a left-side bubble with the face for the current ActionStat and the localized
    /// EVT1_TEXT of GM.EventDB[EventMgr.eventId].
    /// </summary>
    void EventTalk_1()
    {
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.GetComponent<UIPanel>().clipOffset = new Vector2(0f,0f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(-9f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(-10f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(-235f,-345f, 0f);

        if(GamePlayMgr.ActionStat==11)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_8";

        }

        _newMsg.GetComponent<TalkMgr>().faceImg.transform.localPosition=new Vector3(-290f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        // The key is stored on localObj1 and read back for Localization.Get, so the label text is
        // set once here.
        _newMsg.GetComponent<TalkMgr>().localObj1.GetComponent<UILocalize>().key=GM.EventDB[EventMgr.eventId].EVT1_TEXT;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=Localization.Get(_newMsg.GetComponent<TalkMgr>().localObj1.GetComponent<UILocalize>().key);

        // Height is pushed in step with the bubble so both lists stay index-aligned.
        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        // Stacking: the newest bubble goes to the origin, and every older bubble moves up by the
        // newest bubble's height plus 30. Example: text, text, then image; the first bubble goes
        // 0, 130, 350, the second 0, 220, and the image stays at 0.
        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        // The choice panel opens three seconds later.
        Invoke("EventTalk_1_Select",3f);
    }
    /// <summary>
    /// Opens the first choice. The scroll view moves up 120 and the clip shrinks to 752 high,
    /// centred 40 lower, keeping the bubbles visible above _evtMsgPan. The chain stops here until
    /// sendMsgCount is 11 or 12.
    /// </summary>
    void EventTalk_1_Select()
    {
        _talkScrObj.transform.localPosition=new Vector3(0,120f, 0f);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,-40f, 682f, 752f);
        _evtMsgPan.SetActive(true);
        _phWhiteBg.SetActive(true);
    }
    /// <summary>
    /// Branch 11 closes the choice panel, restores the full clip and adds the player's reply as a
    /// right-side bubble. After two seconds it moves on to the second question.
    /// </summary>
    void EventTalk_1_Selected()
    {
        _evtMsgPan.SetActive(false);
        _phWhiteBg.SetActive(false);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox_1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox_2";
        // Reply bubbles sit at x 80 with the arrow on the right at x 305, mirroring the incoming
        // layout at x -10 and -235.
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(80f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(80f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(305f,-350f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=selectMsgText;
        _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="0";

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_2",2f);
    }

    /// <summary>
    /// Branch 12 adds the same reply bubble as branch 11, but then goes to the first question's
    /// image and reward instead of a second question.
    /// </summary>
    void EventTalk_1_Result_Text()
    {
        _evtMsgPan.SetActive(false);
        _phWhiteBg.SetActive(false);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox_1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox_2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(80f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(80f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(305f,-350f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=selectMsgText;
        _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="0";

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_1_TalkImg",2f);
    }

    /// <summary>
    /// Adds an image bubble. Background and arrow sprites are set to "0", the face is raised to y
    /// -250, and _resultImg shows EVT1_TALK_IMG. It counts 190 high when stacking.
    /// </summary>
    void EventTalk_1_TalkImg()
    {
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="0";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="0";

        if(GamePlayMgr.ActionStat==11)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_8";
        }

        _newMsg.GetComponent<TalkMgr>().faceImg.transform.localPosition=new Vector3(-290f,-250f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=GM.EventDB[EventMgr.eventId].EVT1_TALK_IMG;

        TalkList.Add(_newMsg);
        TalkHeightList.Add(190);

        // talkMsg gets no text in this method, so the arrow height comes from the label as cloned,
        // minus 20.
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(-7f,_newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().height-20f, 0f);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_1_Result",2f);
    }

    /// <summary>
    /// Shows the reward popup for the first question and adds EVT1_REWARD to one stat chosen by
    /// ActionStat: 11 power, 12 int, 13 charm, 14 gamsu. Nothing further is scheduled; EventEndBtn
    /// closes the conversation.
    /// </summary>
    void EventTalk_1_Result()
    {
        EftSoundMgr.getSound=true;
        _evtTesultPop.SetActive(true);
        // Reset before PlayForward so the scale-in replays on every result.
        _evtTesultPop.GetComponent<TweenScale>().ResetToBeginning();
        _evtTesultPop.GetComponent<TweenScale>().PlayForward();

        _evtspr.spriteName=GM.EventDB[EventMgr.eventId].EVT1_RESULT_IMG;
        // Sized after the sprite is assigned, as elsewhere.
        _evtspr.MakePixelPerfect();

        _evtResultText.GetComponent<UILocalize>().key=GM.EventDB[EventMgr.eventId].EVT1_RESULT;
        _evtResultText.GetComponent<UILabel>().text=Localization.Get(_evtResultText.GetComponent<UILocalize>().key);

        if(GamePlayMgr.ActionStat==11)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "po1";
            GM.data_Power+=GM.EventDB[EventMgr.eventId].EVT1_REWARD;
            _bonus1spr.spriteName="ui_1_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "int1";
            GM.data_Int+=GM.EventDB[EventMgr.eventId].EVT1_REWARD;
            _bonus1spr.spriteName="ui_1_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ch1";
            GM.data_Charm+=GM.EventDB[EventMgr.eventId].EVT1_REWARD;
            _bonus1spr.spriteName="ui_1_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ga1";
             GM.data_Gamsu+=GM.EventDB[EventMgr.eventId].EVT1_REWARD;
            _bonus1spr.spriteName="ui_1_8";
        }
        // A reward of 5 shows "+ 5".
        _bonusStat1.text="+ " + GM.EventDB[EventMgr.eventId].EVT1_REWARD;
        // Raised after each stat change here, as the action buttons also do.
        GamePlayMgr.statResetChk=true;
    }
    /// <summary>
    /// Second incoming message, laid out like EventTalk_1 but with EVT2_TEXT. It leads to the
    /// second choice.
    /// </summary>
    void EventTalk_2()
    {
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(-9f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(-10f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(-235f,-345f, 0f);

        if(GamePlayMgr.ActionStat==11)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_8";

        }

        _newMsg.GetComponent<TalkMgr>().faceImg.transform.localPosition=new Vector3(-290f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().localObj1.GetComponent<UILocalize>().key=GM.EventDB[EventMgr.eventId].EVT2_TEXT;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=Localization.Get(_newMsg.GetComponent<TalkMgr>().localObj1.GetComponent<UILocalize>().key);

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }
        Invoke("EventTalk_2_Select",3f);
    }
    /// <summary>
    /// Second choice, same clip change as the first. It waits for sendMsgCount 21 (continue) or 22
    /// (reward).
    /// </summary>
    void EventTalk_2_Select()
    {
        _talkScrObj.transform.localPosition=new Vector3(0,120f, 0f);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,-40f, 682f, 752f);
        _evtMsgPan.SetActive(true);
        _phWhiteBg.SetActive(true);
    }
    /// <summary>
    /// Branch 21 adds the reply bubble and, two seconds later, the third question.
    /// </summary>
    void EventTalk_2_Selected()
    {
        _evtMsgPan.SetActive(false);
        _phWhiteBg.SetActive(false);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox_1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox_2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(80f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(80f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(305f,-350f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=selectMsgText;
        _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="0";

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_3",2f);
    }

    /// <summary>
    /// Branch 22 adds the reply bubble, then the EVT2_TALK_IMG image and the EVT2 reward.
    /// </summary>
    void EventTalk_2_Result_Text()
    {
        _evtMsgPan.SetActive(false);
        _phWhiteBg.SetActive(false);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox_1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox_2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(80f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(80f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(305f,-350f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=selectMsgText;
        _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="0";

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_2_TalkImg",2f);
    }

    /// <summary>
    /// Image bubble for the second question's result, laid out like EventTalk_1_TalkImg.
    /// </summary>
    void EventTalk_2_TalkImg()
    {
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="0";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="0";

        if(GamePlayMgr.ActionStat==11)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_8";

        }

        _newMsg.GetComponent<TalkMgr>().faceImg.transform.localPosition=new Vector3(-290f,-250f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=GM.EventDB[EventMgr.eventId].EVT2_TALK_IMG;

        TalkList.Add(_newMsg);
        TalkHeightList.Add(190);

        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(-7f,_newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().height-20f, 0f);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }
        Invoke("EventTalk_2_Result",2f);
    }

    /// <summary>
    /// Reward popup for the second question, using the EVT2 image, text and reward with the same
    /// ActionStat-to-stat mapping.
    /// </summary>
    void EventTalk_2_Result()
    {
        EftSoundMgr.getSound=true;
        _evtTesultPop.SetActive(true);
        _evtTesultPop.GetComponent<TweenScale>().ResetToBeginning();
        _evtTesultPop.GetComponent<TweenScale>().PlayForward();

        _evtspr.spriteName=GM.EventDB[EventMgr.eventId].EVT2_RESULT_IMG;
        _evtspr.MakePixelPerfect();

        _evtResultText.GetComponent<UILocalize>().key=GM.EventDB[EventMgr.eventId].EVT2_RESULT;
        _evtResultText.GetComponent<UILabel>().text=Localization.Get(_evtResultText.GetComponent<UILocalize>().key);

        if(GamePlayMgr.ActionStat==11)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "po1";
            GM.data_Power+=GM.EventDB[EventMgr.eventId].EVT2_REWARD;
            _bonus1spr.spriteName="ui_1_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "int1";
            GM.data_Int+=GM.EventDB[EventMgr.eventId].EVT2_REWARD;
            _bonus1spr.spriteName="ui_1_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ch1";
            GM.data_Charm+=GM.EventDB[EventMgr.eventId].EVT2_REWARD;
            _bonus1spr.spriteName="ui_1_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ga1";
            GM.data_Gamsu+=GM.EventDB[EventMgr.eventId].EVT2_REWARD;
            _bonus1spr.spriteName="ui_1_8";
        }
        _bonusStat1.text="+ " + GM.EventDB[EventMgr.eventId].EVT2_REWARD;
        GamePlayMgr.statResetChk=true;
    }

    /// <summary>
    /// Third incoming message with EVT3_TEXT. Its choice has no continue branch, so both answers
    /// end in a reward.
    /// </summary>
    void EventTalk_3()
    {
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(-9f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(-10f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(-235f,-345f, 0f);

        if(GamePlayMgr.ActionStat==11)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_8";

        }

        _newMsg.GetComponent<TalkMgr>().faceImg.transform.localPosition=new Vector3(-290f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().localObj1.GetComponent<UILocalize>().key=GM.EventDB[EventMgr.eventId].EVT3_TEXT;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=Localization.Get(_newMsg.GetComponent<TalkMgr>().localObj1.GetComponent<UILocalize>().key);

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }
        Invoke("EventTalk_3_Select",3f);
    }
    /// <summary>
    /// Third choice. It waits for sendMsgCount 31 or 32.
    /// </summary>
    void EventTalk_3_Select()
    {
        _talkScrObj.transform.localPosition=new Vector3(0,120f, 0f);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,-40f, 682f, 752f);
        _evtMsgPan.SetActive(true);
        _phWhiteBg.SetActive(true);
    }

    /// <summary>
    /// Branch 31 adds the reply bubble, then the EVT3_TALK_IMG image and the EVT3_RESULT1 reward.
    /// </summary>
    void EventTalk_3_Result1_Text()
    {
        _evtMsgPan.SetActive(false);
        _phWhiteBg.SetActive(false);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox_1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox_2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(80f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(80f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(305f,-350f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=selectMsgText;
        _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="0";

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_3_1_TalkImg",2f);
    }

    /// <summary>
    /// Branch 32 adds the reply bubble, then the EVT4_TALK_IMG image and the EVT3_RESULT2 reward.
    /// </summary>
    void EventTalk_3_Result2_Text()
    {
        _evtMsgPan.SetActive(false);
        _phWhiteBg.SetActive(false);
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="ui_talkbox_1";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="ui_talkbox_2";
        _newMsg.GetComponent<TalkMgr>().talkMsg.transform.localPosition=new Vector3(80f,-360f, 0f);
        _newMsg.GetComponent<TalkMgr>()._bg.transform.localPosition=new Vector3(80f,-400f, 0f);
        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(305f,-350f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=string.Empty;
        _newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().text=selectMsgText;
        _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="0";

        TalkList.Add(_newMsg);
        TalkHeightList.Add(100);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_3_2_TalkImg",2f);
    }

    /// <summary>
    /// Image bubble for branch 31, laid out like the other image bubbles.
    /// </summary>
    void EventTalk_3_1_TalkImg()
    {
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="0";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="0";

        if(GamePlayMgr.ActionStat==11)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_8";
        }

        _newMsg.GetComponent<TalkMgr>().faceImg.transform.localPosition=new Vector3(-290f,-250f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=GM.EventDB[EventMgr.eventId].EVT3_TALK_IMG;

        TalkList.Add(_newMsg);
        TalkHeightList.Add(190);

        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(-7f,_newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().height-20f, 0f);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                // Logs each older bubble's y before it moves up.
                UnityEngine.Debug.Log(TalkList[_i].transform.localPosition.y);
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_3_Result1",2f);
    }
    /// <summary>
    /// Same as EventTalk_3_1_TalkImg, but shows EVT4_TALK_IMG and leads to EventTalk_3_Result2.
    /// </summary>
    void EventTalk_3_2_TalkImg()
    {
        _talkScrObj.GetComponent<UIPanel>().baseClipRegion = new Vector4(0f,0f, 682f, 850f);
        _talkScrObj.transform.localPosition=new Vector3(0f,0f, 0f);        
        GameObject _newMsg=NGUITools.AddChild(_talkScrObj.gameObject, _talkObj);
        _newMsg.SetActive(true);
        _newMsg.GetComponent<TalkMgr>()._bg.GetComponent<UISprite>().spriteName="0";
        _newMsg.GetComponent<TalkMgr>()._arrowSp.GetComponent<UISprite>().spriteName="0";

        if(GamePlayMgr.ActionStat==11)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _newMsg.GetComponent<TalkMgr>().faceImg.spriteName="ui_2_8";
        }

        _newMsg.GetComponent<TalkMgr>().faceImg.transform.localPosition=new Vector3(-290f,-250f, 0f);
        _newMsg.GetComponent<TalkMgr>()._resultImg.GetComponent<UISprite>().spriteName=GM.EventDB[EventMgr.eventId].EVT4_TALK_IMG;

        TalkList.Add(_newMsg);
        TalkHeightList.Add(190);

        _newMsg.GetComponent<TalkMgr>()._arrowSp.transform.localPosition=new Vector3(-7f,_newMsg.GetComponent<TalkMgr>().talkMsg.GetComponent<UILabel>().height-20f, 0f);

        for (int _i = 0; _i < TalkList.Count; _i++)
        {
            if(_i!=TalkList.Count-1)
            {
                UnityEngine.Debug.Log(TalkList[_i].transform.localPosition.y);
                TalkList[_i].transform.localPosition = new Vector3(TalkList[_i].transform.localPosition.x, TalkList[_i].transform.localPosition.y + TalkHeightList[TalkHeightList.Count-1] + 30f, 0);
            }
            else
            {
                TalkList[_i].transform.localPosition = new Vector3(0f, 0f, 0);
            }

        }

        Invoke("EventTalk_3_Result2",2f);
    }
    /// <summary>
    /// Reward popup for branch 31, using the EVT3_RESULT1 image and text and EVT3_1_REWARD.
    /// </summary>
    void EventTalk_3_Result1()
    {
        EftSoundMgr.getSound=true;
        _evtTesultPop.SetActive(true);
        _evtTesultPop.GetComponent<TweenScale>().ResetToBeginning();
        _evtTesultPop.GetComponent<TweenScale>().PlayForward();

        _evtspr.spriteName=GM.EventDB[EventMgr.eventId].EVT3_RESULT1_IMG;
        _evtspr.MakePixelPerfect();

        _evtResultText.GetComponent<UILocalize>().key=GM.EventDB[EventMgr.eventId].EVT3_RESULT1;
        _evtResultText.GetComponent<UILabel>().text=Localization.Get(_evtResultText.GetComponent<UILocalize>().key);

        if(GamePlayMgr.ActionStat==11)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "po1";
            GM.data_Power+=GM.EventDB[EventMgr.eventId].EVT3_1_REWARD;
            _bonus1spr.spriteName="ui_1_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "int1";
            GM.data_Int+=GM.EventDB[EventMgr.eventId].EVT3_1_REWARD;
            _bonus1spr.spriteName="ui_1_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ch1";
            GM.data_Charm+=GM.EventDB[EventMgr.eventId].EVT3_1_REWARD;
            _bonus1spr.spriteName="ui_1_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ga1";
            GM.data_Gamsu+=GM.EventDB[EventMgr.eventId].EVT3_1_REWARD;
            _bonus1spr.spriteName="ui_1_8";
        }
        _bonusStat1.text="+ " + GM.EventDB[EventMgr.eventId].EVT3_1_REWARD;
        GamePlayMgr.statResetChk=true;
    }

    /// <summary>
    /// Reward popup for branch 32, using the EVT3_RESULT2 image and text and EVT3_2_REWARD.
    /// </summary>
    void EventTalk_3_Result2()
    {
        EftSoundMgr.getSound=true;
        _evtTesultPop.SetActive(true);
        _evtTesultPop.GetComponent<TweenScale>().ResetToBeginning();
        _evtTesultPop.GetComponent<TweenScale>().PlayForward();

        _evtspr.spriteName=GM.EventDB[EventMgr.eventId].EVT3_RESULT2_IMG;
        _evtspr.MakePixelPerfect();

        _evtResultText.GetComponent<UILocalize>().key=GM.EventDB[EventMgr.eventId].EVT3_RESULT2;
        _evtResultText.GetComponent<UILabel>().text=Localization.Get(_evtResultText.GetComponent<UILocalize>().key);

        if(GamePlayMgr.ActionStat==11)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "po1";
            GM.data_Power+=GM.EventDB[EventMgr.eventId].EVT3_2_REWARD;
            _bonus1spr.spriteName="ui_1_5";
        }
        else if(GamePlayMgr.ActionStat==12)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "int1";
            GM.data_Int+=GM.EventDB[EventMgr.eventId].EVT3_2_REWARD;
            _bonus1spr.spriteName="ui_1_6";
        }
        else if(GamePlayMgr.ActionStat==13)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ch1";
            GM.data_Charm+=GM.EventDB[EventMgr.eventId].EVT3_2_REWARD;
            _bonus1spr.spriteName="ui_1_7";
        }
        else if(GamePlayMgr.ActionStat==14)
        {
            _talkRe_Lo.GetComponent<UILocalize>().key= "ga1";
            GM.data_Gamsu+=GM.EventDB[EventMgr.eventId].EVT3_2_REWARD;
            _bonus1spr.spriteName="ui_1_8";
        }
        _bonusStat1.text="+ " + GM.EventDB[EventMgr.eventId].EVT3_2_REWARD;
        GamePlayMgr.statResetChk=true;
    }

    /// <summary>
    /// Closes an event. It plays the talk panel's slide in reverse, destroys every bubble from last
    /// to first and zeroes the stored heights. EventEnd2 then runs 0.3 s later.
    /// </summary>
    public void EventEndBtn()
    {
        _talkPanObj.GetComponent<TweenPosition>().PlayReverse();

        for (int _i = TalkList.Count - 1; _i > -1; _i--)
        {
            // DestroyImmediate removes the bubbles at once. Their list entries stay until
            // EventEnd2 clears both lists.
            DestroyImmediate(TalkList[_i]);
        }
        for (int _i = TalkHeightList.Count - 1; _i > -1; _i--)
        {
            TalkHeightList[_i]=0;
        }

        Invoke("EventEnd2",0.3f);
        EftSoundMgr.clickSound=true;
    }
    /// <summary>
    /// Subtracts one from GM.data_Day, so 3 becomes 2, and raises statReset_Day_Chk. At 0, Update's
    /// end-button choice switches to _EndBtn and _endINBtn.
    /// </summary>
    void EventEnd2()
    {
        GM.data_Day--;
        GamePlayMgr.statReset_Day_Chk=true;
        TalkList.Clear();
        TalkHeightList.Clear();
        _evtTesultPop.SetActive(false);
        _talkPanObj.SetActive(false);
        _talkBlackPan.SetActive(false);
        // Tells EventMgr the event is over. The outdoor music replaces the event music started in
        // EventTalk_TalkPanUpgrade.
        EventMgr.eventEndChk=true;
        SoundMgr.outerBgmOn=true;
    }
}
