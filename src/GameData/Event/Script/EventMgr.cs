/*
 * Runs a two-button branching text event. It collects the IDs of events in GM.EventDB whose TYPE
 * matches GamePlayMgr.ActionStat, draws one at random, and fills the event text and both button
 * labels from that event's localization keys. Each button press moves eventNumChk from stage 0 to
 * 11 or 12, from 11 to 21 or 22, and from 21 to 31 or 32, reports the stage and the pressed label
 * to ActionMgr, and redraws. EventPopClose resets the stage and the ID list and restarts the cell
 * panel animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventMgr : MonoBehaviour
{
    public GameObject _startPopObj;
    public GameObject _eventImgPanObj;
    public GameObject _cellPanObj;
    public GameObject _eventBtnObj_1;
    public GameObject _eventBtnObj_2;
    public GameObject _eventText;
    public GameObject _eventResultText;

    public GameObject _btn1_textObj;
    public GameObject _btn2_textObj;

    public GameObject _talkPanObj;
    public UISprite _eventImg;

    /// <summary>
    /// Candidate IDs for the current draw. EventStartPopClose appends to it and only EventPopClose
    /// empties it, so each draw relies on the previous event having been closed.
    /// </summary>
    List<int> EventNum = new List<int>();

    /// <summary>
    /// Read by Update every frame, so other code can start an event without a reference to this
    /// component.
    /// </summary>
    public static bool eventStartChk;
    /// <summary>
    /// Dialogue stage. Stages 0, 11 and 21 show the first, second and third texts. Stages 12, 22,
    /// 31 and 32 match no drawing branch and leave the labels as they were.
    /// </summary>
    int eventNumChk;
    public static int eventId;
    int rewardNum;

    public static bool eventEndChk;
    
    // Use this for initialization
    void Start()
    {
        // Static flags outlive a scene reload, so Start clears them to stop a stale request from
        // firing.
        eventEndChk = false;
        eventStartChk = false;
        eventNumChk = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (eventStartChk)
        {
            // Each flag is cleared before its action runs, so one request gives exactly one run.
            eventStartChk = false;
            ActionMgr.evtStartChk = true;
            EventStartPopClose();
        }

        if (eventEndChk)
        {
            eventEndChk = false;
            EventPopClose();
        }

    }

    public void EventStartAniEnd()
    {
        // Invoke looks the method up by its name string, so renaming EventStartPopClose quietly
        // stops this two-second delayed start.
        Invoke("EventStartPopClose", 2.0f);
    }

    void EventStartPopClose()
    {
        // ActionStat 11 to 14 selects events of TYPE 1 to 4; for example, 13 collects every row
        // whose TYPE is 3. Any other value adds nothing. Each loop reads the dictionary by key 0
        // up to Count-1, so its keys are expected to run contiguously from 0.
        if (GamePlayMgr.ActionStat == 11)
        {
            for (int i = 0; i < GM.EventDB.Count; i++)
            {
                if (GM.EventDB[i].TYPE == 1)
                {
                    EventNum.Add(GM.EventDB[i].ID);
                }
            }
        }
        else if (GamePlayMgr.ActionStat == 12)
        {
            for (int i = 0; i < GM.EventDB.Count; i++)
            {
                if (GM.EventDB[i].TYPE == 2)
                {
                    EventNum.Add(GM.EventDB[i].ID);
                }
            }
        }
        else if (GamePlayMgr.ActionStat == 13)
        {
            for (int i = 0; i < GM.EventDB.Count; i++)
            {
                if (GM.EventDB[i].TYPE == 3)
                {
                    EventNum.Add(GM.EventDB[i].ID);
                }
            }
        }
        else if(GamePlayMgr.ActionStat == 14)
        {
            for (int i = 0; i < GM.EventDB.Count; i++)
            {
                if (GM.EventDB[i].TYPE == 4)
                {
                    EventNum.Add(GM.EventDB[i].ID);
                }
            }
        }

        EventSetReady();
    }

    void EventSetReady()
    {        
        // Unity's integer Random.Range leaves out its upper bound, giving an index from 0 to 4.
        // The list therefore needs at least five IDs, and only the first five collected can be
        // drawn.
        int eventIndex = Random.Range(0, 5);        
        // The stored value is an ID, but later reads use it as a GM.EventDB key, so IDs and keys
        // are expected to match.
        eventId = EventNum[eventIndex];        
        Event1_Start();
    }

    /// <summary>
    /// Each label gets its UILocalize key set, and its text is resolved at once through
    /// Localization.Get.
    /// </summary>
    void Event1_Start()
    {
        if (eventNumChk == 0)
        {
                _eventText.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT1_TEXT;
                _eventText.GetComponent<UILabel>().text = Localization.Get(_eventText.GetComponent<UILocalize>().key);            
           

            // B_TYPE only swaps which button shows which option. The select handlers swap their
            // transitions to match, so pressing the button that shows EVT1_1_TEXT leads to stage
            // 11 under either layout.
            if(GM.EventDB[eventId].B_TYPE == 0)
            {
                _btn1_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT1_1_TEXT;
                _btn1_textObj.GetComponent<UILabel>().text = Localization.Get(_btn1_textObj.GetComponent<UILocalize>().key);

                _btn2_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT1_2_TEXT;
                _btn2_textObj.GetComponent<UILabel>().text = Localization.Get(_btn2_textObj.GetComponent<UILocalize>().key);
            }
            else
            {
                _btn1_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT1_2_TEXT;
                _btn1_textObj.GetComponent<UILabel>().text = Localization.Get(_btn1_textObj.GetComponent<UILocalize>().key);

                _btn2_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT1_1_TEXT;
                _btn2_textObj.GetComponent<UILabel>().text = Localization.Get(_btn2_textObj.GetComponent<UILocalize>().key);
            }
        }
        else if (eventNumChk == 11)
        {
            _eventText.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT2_TEXT;
            _eventText.GetComponent<UILabel>().text = Localization.Get(_eventText.GetComponent<UILocalize>().key);            

            // Here the B_TYPE 0 layout puts EVT2_2_TEXT on button 1, the reverse of stages 0 and
            // 21. The handlers map EVT2_1 to stage 21, the only route to the third text.
            if (GM.EventDB[eventId].B_TYPE == 0)
            {
                _btn1_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT2_2_TEXT;
                _btn1_textObj.GetComponent<UILabel>().text = Localization.Get(_btn1_textObj.GetComponent<UILocalize>().key);

                _btn2_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT2_1_TEXT;
                _btn2_textObj.GetComponent<UILabel>().text = Localization.Get(_btn2_textObj.GetComponent<UILocalize>().key);
            }
            else
            {
                _btn1_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT2_1_TEXT;
                _btn1_textObj.GetComponent<UILabel>().text = Localization.Get(_btn1_textObj.GetComponent<UILocalize>().key);

                _btn2_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT2_2_TEXT;
                _btn2_textObj.GetComponent<UILabel>().text = Localization.Get(_btn2_textObj.GetComponent<UILocalize>().key);
            }            
        }
        else if (eventNumChk == 12)
        {
            
        }
        else if (eventNumChk == 21)
        {           
                _eventText.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT3_TEXT;
                _eventText.GetComponent<UILabel>().text = Localization.Get(_eventText.GetComponent<UILocalize>().key);           

            if (GM.EventDB[eventId].B_TYPE == 0)
            {
                _btn1_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT3_1_TEXT;
                _btn1_textObj.GetComponent<UILabel>().text = Localization.Get(_btn1_textObj.GetComponent<UILocalize>().key);

                _btn2_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT3_2_TEXT;
                _btn2_textObj.GetComponent<UILabel>().text = Localization.Get(_btn2_textObj.GetComponent<UILocalize>().key);
            }
            else
            {
                _btn1_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT3_2_TEXT;
                _btn1_textObj.GetComponent<UILabel>().text = Localization.Get(_btn1_textObj.GetComponent<UILocalize>().key);

                _btn2_textObj.GetComponent<UILocalize>().key = GM.EventDB[eventId].EVT3_1_TEXT;
                _btn2_textObj.GetComponent<UILabel>().text = Localization.Get(_btn2_textObj.GetComponent<UILocalize>().key);
            }            
        }
        else if (eventNumChk == 22)
        {
            
        }
        else if (eventNumChk == 31)
        {
            
        }
        else if (eventNumChk == 32)
        {
            
        }
    }    

    /// <summary>
    /// Trace with B_TYPE 0: stage 0 goes to 11, 11 to 22 and 21 to 31. With any other B_TYPE the
    /// same presses give 12, 21 and 32. End stages match no branch, so they stay unchanged.
    /// </summary>
    public void EventBtnSelect_1()
    {
        if (GM.EventDB[eventId].B_TYPE == 0)
        {
            if (eventNumChk == 0)
            {
                eventNumChk = 11;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 11)
            {
                eventNumChk = 22;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 21)
            {
                eventNumChk = 31;
                ActionMgr.sendMsgCount = eventNumChk;
            }
        }
        else
        {
            if (eventNumChk == 0)
            {
                eventNumChk = 12;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 11)
            {
                eventNumChk = 21;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 21)
            {
                eventNumChk = 32;
                ActionMgr.sendMsgCount = eventNumChk;
            }
        }

        // This is read after the stage changes but before Event1_Start rewrites the labels, so it
        // holds the text the player pressed.
        ActionMgr.selectMsgText = _btn1_textObj.GetComponent<UILabel>().text;
        Event1_Start();

        EftSoundMgr.clickSound = true;
    }

    /// <summary>
    /// Mirror of EventBtnSelect_1 with the B_TYPE branches exchanged. For example, with B_TYPE 0,
    /// stage 0 goes to 12 here.
    /// </summary>
    public void EventBtnSelect_2()
    {
        if (GM.EventDB[eventId].B_TYPE == 0)
        {
            if (eventNumChk == 0)
            {
                eventNumChk = 12;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 11)
            {
                eventNumChk = 21;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 21)
            {
                eventNumChk = 32;
                ActionMgr.sendMsgCount = eventNumChk;
            }
        }
        else
        {
            if (eventNumChk == 0)
            {
                eventNumChk = 11;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 11)
            {
                eventNumChk = 22;
                ActionMgr.sendMsgCount = eventNumChk;
            }
            else if (eventNumChk == 21)
            {
                eventNumChk = 31;
                ActionMgr.sendMsgCount = eventNumChk;
            }
        }

        ActionMgr.selectMsgText = _btn2_textObj.GetComponent<UILabel>().text;
        Event1_Start();

        EftSoundMgr.clickSound = true;
    }

    /// <summary>
    /// Clearing EventNum and resetting the stage to 0 prepares the next draw. Then the start and
    /// image panels are hidden and the cell panel's Animator is switched to its ani state.
    /// </summary>
    public void EventPopClose()
    {
        EventNum.Clear();
        eventNumChk = 0;

        _cellPanObj.SetActive(true);
        _eventImgPanObj.SetActive(false);
        _startPopObj.SetActive(false);
        _cellPanObj.GetComponent<Animator>().SetBool("idle", false);
        _cellPanObj.GetComponent<Animator>().SetBool("ani", true);
        _cellPanObj.GetComponent<Animator>().SetBool("stop", false);

        // The handoff back to ActionMgr and GamePlayMgr happens only through these static flags;
        // no method on them is called.
        ActionMgr.outterActionStartChk = true;
        EftSoundMgr.clickSound = true;
        GamePlayMgr.ActionStartChk = true;
    }
}
