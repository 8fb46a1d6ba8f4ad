/*
 * Holds the game's shared state in static fields and keeps its object alive across scene loads.
 * Start loads the event, house item and ending tables from their data managers. It then chooses
 * the localization file and measures how long the game was closed. Each frame, Update credits the
 * closed time as lives, one per 180 seconds up to 20. It passes the leftover seconds to a live
 * countdown that keeps adding lives and formats timeText. Update also sends the Escape key to the
 * close flag of the screen named by menuChk, or opens the quit popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class GM : MonoBehaviour
{
    public static bool soundOnChk = true;

    public GameObject _QuitPop;

    public static bool noAdsChk;

    public static int languageNum = 0;

    /// <summary>
    /// Read by EventMgr by integer key; replaced here in Start with the data manager's full table.
    /// </summary>
    public static Dictionary<int, EventInfo> EventDB = new Dictionary<int, EventInfo>();
    public static Dictionary<int, EndingInfo> EndDB = new Dictionary<int, EndingInfo>();
    public static Dictionary<int, HouseItemInfo> HouseItemDB = new Dictionary<int, HouseItemInfo>();

    public static List<int> RecipSlotList = new List<int>();

    public static bool firstChk;

    public static bool popOpen;

    public static string verInfo;

    public static int menuChk;
    
    public static string adsTime;

    /// <summary>
    /// Lives are capped at 20 and each one takes 180 seconds, both in Update.
    /// </summary>
    public static int lastPlayTimeSecond = 0;

    public static DateTime lastPlayTime;
    public static float freeLifeTimer;
    public static bool lifeChargeChk;

    bool firstTimeChk;

    public static bool startLifeChk;
    private int passedTimeSecond;

    public static int initAdsCount;

    public static string timeText;

    public static int generation = 1;

    public static int endingNum;

    public static int data_Hungry;
    public static int data_Stress;
    public static int data_Dirty;
    public static int data_Power;

    public static int data_Charm;

    public static int data_Int;
    public static int data_Gamsu;

    public static int data_re;

    public static int data_Day;
    public static int data_Life;

    public static int inHouseActionLife;
    public static int outHouseActionLife;

    public static int minigameNumChk;
    public static bool minigameChk;
    
    // Use this for initialization
    void Awake()
    {
        // This keeps the object, and with it the life refill and Escape handling in Update,
        // running after scene changes.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // 이벤트 db를 여기서 체크
        EventDB = EventDataManager.INSTANCE.GetAllItems();
        HouseItemDB = HouseItemDataManager.INSTANCE.GetAllItems();
        EndDB = EndingDataManager.INSTANCE.GetAllItems();

        outHouseActionLife = 7;
        inHouseActionLife = 5;

        initAdsCount = 0;

        verInfo = "Ver 1.0.4";

        // Turns on the offline catch-up in Update, which clears this flag only when life reaches
        // 20.
        startLifeChk = true;

        // A languageNum of 0 means no language has been chosen yet, so the system language picks a
        // file and a number, with English (2) as the fallback. For example, a Japanese system sets
        // Values_ja and 3, and later starts take the languageNum 3 branch. Numbers above 14 or
        // below 0 leave Localization.language unchanged.
        if (languageNum == 0)
        {
            SystemLanguage lang = Application.systemLanguage;

            if (lang.ToString() == "Korean")
            {
                Localization.language = "Values_kr";
                languageNum = 1;
            }
            else if (lang.ToString() == "English")
            {
                Localization.language = "Values_en";
                languageNum = 2;
            }
            else if (lang.ToString() == "Japanese")
            {
                Localization.language = "Values_ja";
                languageNum = 3;
            }
            else if (lang.ToString() == "Thai")
            {
                Localization.language = "Values_th";
                languageNum = 4;
            }
            else if (lang.ToString() == "Russian")
            {
                Localization.language = "Values_ru";
                languageNum = 5;
            }
            else if (lang.ToString() == "Indonesian")
            {
                Localization.language = "Values_id";
                languageNum = 6;
            }
            else if (lang.ToString() == "Portuguese")
            {
                Localization.language = "Values_pt";
                languageNum = 7;
            }
            else if (lang.ToString() == "Spanish")
            {
                Localization.language = "Values_es";
                languageNum = 8;
            }
            else if (lang.ToString() == "German")
            {
                Localization.language = "Values_de";
                languageNum = 9;
            }
            else if (lang.ToString() == "Italian")
            {
                Localization.language = "Values_it";
                languageNum = 10;
            }
            else if (lang.ToString() == "Vietnamese")
            {
                Localization.language = "Values_vi";
                languageNum = 11;
            }
            else if (lang.ToString() == "French")
            {
                Localization.language = "Values_fr";
                languageNum = 12;
            }
            else if (lang.ToString() == "ChineseSimplified")
            {
                Localization.language = "Values_zn_hans";
                languageNum = 13;
            }
            else if (lang.ToString() == "ChineseTraditional")
            {
                Localization.language = "Values_zn_hant";
                languageNum = 14;
            }
            else
            {
                Localization.language = "Values_en";
                languageNum = 2;
            }
        }
        else if (languageNum == 1)
        {
            Localization.language = "Values_kr";
        }
        else if (languageNum == 2)
        {
            Localization.language = "Values_en";
        }
        else if (languageNum == 3)
        {
            Localization.language = "Values_ja";
        }
        else if (languageNum == 4)
        {
            Localization.language = "Values_th";
        }
        else if (languageNum == 5)
        {
            Localization.language = "Values_ru";
        }
        else if (languageNum == 6)
        {
            Localization.language = "Values_id";
        }
        else if (languageNum == 7)
        {
            Localization.language = "Values_pt";
        }
        else if (languageNum == 8)
        {
            Localization.language = "Values_es";
        }
        else if (languageNum == 9)
        {
            Localization.language = "Values_de";
        }
        else if (languageNum == 10)
        {
            Localization.language = "Values_it";
        }
        else if (languageNum == 11)
        {
            Localization.language = "Values_vi";
        }
        else if (languageNum == 12)
        {
            Localization.language = "Values_fr";
        }
        else if (languageNum == 13)
        {
            Localization.language = "Values_zn_hans";
        }
        else if (languageNum == 14)
        {
            Localization.language = "Values_zn_hant";
        }

        // Measured against UtcNow, so lastPlayTime must hold a UTC time. The int cast then drops
        // fractions of a second.
        TimeSpan passed = DateTime.UtcNow - lastPlayTime;

        passedTimeSecond = (int)passed.TotalSeconds;
    }

    // Update is called once per frame
    void Update()
    {
        if (lifeChargeChk)
        {
            if (data_Life >= 20)
            {
                lifeChargeChk = false;
                timeText = "Full";
            }
            else
            {
                // The timer must fall below zero, not merely to zero, before a life is added. It
                // then restarts at 180, and static flags ask for a save and a stat refresh.
                if (freeLifeTimer < 0)
                {
                    data_Life++;
                    freeLifeTimer = 180;
                    DataManager.saveData = true;
                    GamePlayMgr.statResetChk = true;
                }
                else
                {
                    freeLifeTimer -= Time.deltaTime;

                    // Example: a freeLifeTimer of 125.7 truncates to 125, giving mins 2, secs 5
                    // and the text 02 : 05.
                    int total = (int)freeLifeTimer;
                    int secs = total % 60;
                    int mins = (total / 60) % 60;

                    timeText = string.Format("{0:D2} : {1:D2}", mins, secs);
                }
            }
        }

        // Offline catch-up adds one life per frame. Example: with 400 seconds banked and life 17,
        // two frames give 18 and then 19, leaving 40 seconds.
        if (startLifeChk)
        {
            if (passedTimeSecond >= 180)
            {
                if (data_Life < 20)
                {
                    data_Life++;
                    passedTimeSecond -= 180;
                    DataManager.saveData = true;
                }
                else
                {
                    timeText = "Full";
                    startLifeChk = false;
                }
            }
            else
            {
                // With under 180 seconds left, that remainder comes off the live countdown once,
                // guarded by the instance field firstTimeChk, and live charging begins. With 40
                // seconds left, a timer at 180 carries on from 140.
                if (data_Life < 20)
                {
                    if (!firstTimeChk)
                    {
                        freeLifeTimer -= passedTimeSecond;
                        firstTimeChk = true;
                        lifeChargeChk = true;
                        DataManager.saveData = true;
                    }
                }
                else
                {
                    timeText = "Full";
                    startLifeChk = false;
                }
            }
        }

        // Escape is ignored while popOpen is set. Value 0 opens the quit popup and sets menuChk to
        // 999, which matches no branch, so presses do nothing until QuitNo resets it. The other
        // listed values raise the close flag of another manager's popup.
        if (Input.GetKeyDown(KeyCode.Escape) && !popOpen)
        {
            if (menuChk == 0)
            {
                _QuitPop.SetActive(true);
                menuChk = 999;
                popOpen = true;
            }
            else if (menuChk == 13)
            {
                GamePlayMgr.langPopCloseChk = true;
            }
            else if (menuChk == 15)
            {
                GamePlayMgr.setPopCloseChk = true;
            }
            else if (menuChk == 14)
            {
                GamePlayMgr.shopPopCloseChk = true;
            }
            else if (menuChk == 12)
            {
                GamePlayMgr.helpPopCloseChk = true;
            }

            else if (menuChk == 21)
            {
                BgMgr.roomPopCloseChk = true;
            }

            else if (menuChk == 11)
            {                
                AlbumMgr.albumPopCloseChk = true;
            }

            else if (menuChk == 17)
            {                
                AlbumMgr.albumDetailPopCloseChk = true;
            }

            else if (menuChk == 16)
            {
                GamePlayMgr.langDetilaPopCloseChk = true;
            }

        }

    }

    /// <summary>
    /// Hides the popup, then exits through Application.Quit, which has no effect in the editor.
    /// </summary>
    public void QuitYes()
    {
        Debug.Log("fff");
        _QuitPop.SetActive(false);
        QuitApp();
    }

    /// <summary>
    /// Clearing popOpen and setting menuChk back to 0 lets the next Escape press open the quit
    /// popup again.
    /// </summary>
    public void QuitNo()
    {
        _QuitPop.SetActive(false);
        popOpen = false;
        menuChk = 0;

        Debug.Log("kkkk");
    }

    void QuitApp()
    {
        Application.Quit();
    }
}
