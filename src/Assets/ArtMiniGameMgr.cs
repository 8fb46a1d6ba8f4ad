/*
 * Runs a 30-second card mini-game. MiniGameInitialization starts a chain of Invoke calls: "READY"
 * appears after 1 s, "START" 1.5 s later, and play begins 1 s after that, 3.5 s in all. Play
 * begins by filling CardNumber with 0–15 and spawning 16 cards, each drawing a remaining number
 * without replacement, so the cards hold 1..16 in random order. Update counts the timer down; when
 * it runs out, the result popup opens 2 s later and adds five times dapSu to GM.data_Gamsu.
 * Closing the result destroys the cards, fades out, and loads scene 4.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ArtMiniGameMgr : MonoBehaviour
{
    /// <summary>
    /// Pool of undrawn numbers, filled in MiniGameStart and emptied one number per card by
    /// CardNumSuffle.
    /// </summary>
    public static List<int> CardNumber = new List<int>();
    public static List<GameObject> CardObjList = new List<GameObject>();

    public UILabel _timerText;
    public UILabel _readyText;
    public UILabel _resultText;
    public UILabel _resultPopDapSu;
    public UILabel _goodText;
    public GameObject _resultPopObj;
    public UIScrollView _scrollviewObj;
    public UIGrid _grid;
    public GameObject _cardObj;


    bool timerStartChk;
    float timer;
    int resultPoint;
    /// <summary>
    /// Shown each frame and multiplied by 5 for the reward; this class only resets it and never
    /// raises it.
    /// </summary>
    public static int dapSu;
    public static int cardCount;
    public static int selectedNum;
    public static bool gameEndChk;

    void Start()
    {
        gameEndChk = false;
        selectedNum = 99;
        dapSu = 0;
        MiniGameInitialization();
        cardCount = 0;
    }


    void Update()
    {
        _goodText.text = dapSu.ToString();
        if (timerStartChk)
        {
            timer -= Time.deltaTime;
            // With timer 12.347, intTimer is 12, sec is 12 and centi is 34, so the label shows "12
            // : 34".
            int intTimer = (int)timer;
            int sec = intTimer % 60;
            float centiTimer = (timer - intTimer) * 100f;
            int centi = (int)centiTimer;
            _timerText.text = string.Format("{0:D2} : {1:d2}", sec, centi);

            // On the frame the time crosses zero, the display is clamped and timerStartChk is
            // turned off, so GameEnd runs only once.
            if (timer <= 0f)
            {
                timer = 0f;
                _timerText.text = string.Format("{0:D2} : {1:d2}", 0, 0);
                timerStartChk = false;
                gameEndChk = true;
                GameEnd();
                cardCount = 2;
            }
        }
        if (MiniGameMgr.minigameStartChk)
        {
            // The flag is cleared first so a restart request starts only one initialization.
            MiniGameMgr.minigameStartChk = false;
            MiniGameInitialization();
        }
    }

    void ReadyTextOpen()
    {
        _readyText.text = "READY";
        Invoke("StartTextOpen", 1.5f);
    }
    void StartTextOpen()
    {
        _readyText.text = "START";
        Invoke("MiniGameStart", 1f);
    }
    void MiniGameStart()
    {
        _readyText.text = " ";
        GM.menuChk = 20;
        timer = 30f;
        timerStartChk = true;
        for(int i =0;i<16;i++)
        {
            CardNumber.Add(i);
        }
        CardNumSuffle();
    }
    void CardNumSuffle()
    {

        for (int i = 0; i<16; i++)
        {
            GameObject target = NGUITools.AddChild(_grid.gameObject, _cardObj);
            target.SetActive(true);
            // Random.Range with int arguments excludes the upper bound, so the index is always
            // valid, and removing the drawn number prevents duplicate cards.
            int randomChk1 = UnityEngine.Random.Range(0, CardNumber.Count);
            target.GetComponent<CardObjMgr>().cardNum = CardNumber[randomChk1]+1;

            target.GetComponent<CardObjMgr>().cardSetChk = true;
            CardNumber.RemoveAt(randomChk1);
            CardObjList.Add(target);
            Debug.Log(target.GetComponent<CardObjMgr>().cardNum);
        }
        _grid.Reposition();
        _scrollviewObj.ResetPosition();
    }
    void GameEnd()
    {
        Invoke("ResultPopOpen", 2f);
    }

    void ResultPopOpen()
    {
        EftSoundMgr.resultSound = true;
        _resultPopObj.SetActive(true);
        // With 7 correct answers, the popup shows "+ 35" and 35 is added to GM.data_Gamsu.
        _resultPopDapSu.text = "+ " + dapSu * 5;
        GM.data_Gamsu += dapSu * 5;
        GamePlayMgr.statResetChk = true;
        GM.minigameChk = true;
        
        DataManager.saveData = true;
    }

    public void ResultPopClose()
    {
        EftSoundMgr.clickSound = true;
        GM.menuChk = 0;
        resultPoint = 0;
        dapSu = 0;
        cardCount = 0;
        gameEndChk = false;
        _readyText.text = string.Empty;
        resultPoint = 0;
        dapSu = 0;
        for (int i = 0; i < CardObjList.Count; i++)
        {
            // The list itself is cleared later, in MiniGameInitialization.
            DestroyImmediate(CardObjList[i]);
        }
        _resultPopObj.SetActive(false);
        FadeEffect.fadeOut_black = true;
        // The 1.2 s delay gives the black fade time to play before scene 4 loads by build index.
        Invoke("SceneChange", 1.2f);
    }
    void MiniGameInitialization()
    {
        dapSu = 0;
        _goodText.text = string.Empty;
        _readyText.text = string.Empty;
        resultPoint = 0;
        dapSu = 0;
        CardObjList.Clear();
        timerStartChk = false;
        Invoke("ReadyTextOpen", 1f);
    }
    void SceneChange()
    {
        SceneManager.LoadScene(4);
    }
}
