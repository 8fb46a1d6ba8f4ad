/*
 * Runs the ending sequence as a chain of timed Invoke calls: a black fade-in, four cut objects and
 * talk boxes revealed in turn, and a white fade. It then scores every GM.EndDB entry against the
 * player's four stats and picks one ending at random. The picked ending's image, name and text are
 * shown, followed by a bonus box that grants a random house item, and finally two restart buttons.
 * Both restarts divide the stats and zero the Hungry, Dirty and Stress values. They also set the
 * shown ending's AMOUNT to 1, raise the DataManager and EndDBMgr save flags and load scene 4.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndMgr : MonoBehaviour {
    public GameObject _fadeInBlackObj;
    public GameObject _fadeInWhiteObj;
    public GameObject _fadeOutWhitekObj;

    public GameObject _cut_1;
    public GameObject _cut_2;
    public GameObject _cut_3;
    public GameObject _cut_4;

    public GameObject _endTalkBox1;
    public GameObject _endTalkBox2;
    public GameObject _endTalkBox3;
    public GameObject _endTalkBox4;

    public GameObject _cellObj_1;
    public GameObject _cellObj_2;

    public GameObject _endNameText;
    public GameObject _endText;

    public GameObject _restartBtn1;
    public GameObject _restartBtn2;

    public GameObject _endSprObj;
    public UISprite _endSpr;
    public GameObject _endCut;

    public GameObject _bgPan;

    public GameObject _bonusPopObj;
    public GameObject _boxObj;

    public GameObject _itemObj;
    public UISprite _itemImg;
    public GameObject _itemName;

    int endNum;
    int ItemNum;
    /// <summary>
    /// Static so another script can trigger the ad restart; Update lowers the flag and runs
    /// AdsRestart once.
    /// </summary>
    public static bool AdsChk;
    

    public List<int> EndingAbleID = new List<int>();

    void Start() {
        AdsChk = false;
        
        FadeInBlack();

        // Invoke finds each step by its name string, so renaming a step breaks the chain. From
        // here, cut 1 shows at 5s and the cuts and talk boxes alternate every 2s up to talk box 4
        // at 21s. The white fade starts at 26s and scoring runs at 34s.
        Invoke("EndDefultStart_1", 5f);
    }

    void Update() {
        if(AdsChk) {
            AdsChk = false;
            AdsRestart();
        }
    }

    void FadeInBlack() {
        SoundMgr.endBgmOn = true;

        _bgPan.SetActive(true);
        _endCut.SetActive(false);

        _fadeInWhiteObj.SetActive(false);
        _fadeOutWhitekObj.SetActive(false);
        _fadeInBlackObj.SetActive(true);
        // Resetting first makes the fade replay from its start even if the tween has already run.
        _fadeInBlackObj.GetComponent<TweenAlpha>().ResetToBeginning();
        _fadeInBlackObj.GetComponent<TweenAlpha>().PlayForward();
        
        _cut_1.SetActive(false);
        _cut_2.SetActive(false);
        _cut_3.SetActive(false);
        _cut_4.SetActive(false);

        _endTalkBox1.SetActive(false);
        _endTalkBox2.SetActive(false);
        _endTalkBox3.SetActive(false);
        _endTalkBox4.SetActive(false);
    }

    void EndDefultStart_1() {
        _cut_1.SetActive(true);
        Invoke("EndDefultStart_2", 2f);
    }

    void EndDefultStart_2() {
        _endTalkBox1.SetActive(true);
        Invoke("EndDefultStart_3", 2f);
    }

    void EndDefultStart_3() {
        _cut_2.SetActive(true);
        Invoke("EndDefultStart_4", 2f);
    }

    void EndDefultStart_4() {
        _endTalkBox2.SetActive(true);
        Invoke("EndDefultStart_5", 2f);
    }

    void EndDefultStart_5() {
        _cut_3.SetActive(true);
        _cellObj_1.SetActive(true);
        _cellObj_2.SetActive(false);
        Invoke("EndDefultStart_6", 2f);
    }

    void EndDefultStart_6() {
        _cellObj_1.SetActive(false);
        _cellObj_2.SetActive(true);
        Invoke("EndDefultStart_7", 2f);
    }

    void EndDefultStart_7() {
        _endTalkBox3.SetActive(true);
        Invoke("EndDefultStart_8", 2f);
    }

    void EndDefultStart_8() {
        _cut_4.SetActive(true);
        Invoke("EndDefultStart_9", 2f);
    }

    void EndDefultStart_9() {
        _endTalkBox4.SetActive(true);
        Invoke("EndFadeOut", 5f);
    }

    void EndFadeOut() {
        _fadeInBlackObj.SetActive(false);
        
        _fadeOutWhitekObj.SetActive(true);
        _fadeInWhiteObj.SetActive(false);
        _fadeOutWhitekObj.GetComponent<TweenAlpha>().PlayForward();
        
        Invoke("EndCutFadeIn", 5f);
    }

    void EndCutFadeIn() {
        _fadeInBlackObj.SetActive(false);        

        Invoke("EndingSetting", 3f);
    }

    void EndingSetting() {
        _fadeOutWhitekObj.SetActive(false);        
        _fadeInWhiteObj.SetActive(true);
        _fadeInWhiteObj.GetComponent<TweenAlpha>().PlayForward();

        _bgPan.SetActive(false);
        _fadeOutWhitekObj.SetActive(false);

        // END counts how many of the four thresholds the player meets, from 0 to 4, and relies on
        // END being 0 beforehand, which TranceEndingScene restores after each pick. For example,
        // thresholds POWER 10, CHARM 20, INT 5 and GAMSU 30 against stats 12, 15, 5 and 40 give
        // END 3, because only CHARM fails. Indexing 0 to Count-1 needs ending keys that run from 0
        // without gaps.
        for (int i = 0; GM.EndDB.Count > i; i++) {
            if (GM.EndDB[i].POWER <= GM.data_Power) {
                GM.EndDB[i].END += 1;
            }

            if (GM.EndDB[i].CHARM <= GM.data_Charm) {
                GM.EndDB[i].END += 1;
            }

            if (GM.EndDB[i].INT <= GM.data_Int) {
                GM.EndDB[i].END += 1;
            }

            if (GM.EndDB[i].GAMSU <= GM.data_Gamsu) {
                GM.EndDB[i].END += 1;
            }
        }

        EndingPassChk();
    }

    void EndingPassChk() {
        // Endings that meet all four thresholds and still have AMOUNT 0 are preferred; a restart
        // sets the shown ending's AMOUNT to 1.
        for(int i = 0; GM.EndDB.Count > i; i++) {
            //end의 조건이 4 && amount가 0일 때
            if(GM.EndDB[i].END == 4 && GM.EndDB[i].AMOUNT == 0) {
                EndingAbleID.Add(GM.EndDB[i].ID);
            }
        }
        EndingRandomSuffle();
    }

    void EndingRandomSuffleRe() {
        for (int i = 0; GM.EndDB.Count > i; i++) {
            //end의 조건이 4 일 때
            if (GM.EndDB[i].END == 4) {
                EndingAbleID.Add(GM.EndDB[i].ID);
            }
        }
        EndingRandomSuffle();        
    }

    void EndingRandomSuffle() {
        // If no such ending qualifies, the fallback adds every ending with END 4, whatever its
        // AMOUNT, and picks again.
        if(EndingAbleID.Count == 0) {
            EndingRandomSuffleRe();
        }
        else {
            // The int overload of Random.Range excludes its upper bound, so the index is always
            // valid. The picked ID is later used directly as a GM.EndDB key, so each ID must equal
            // its key.
            int randomNum = Random.Range(0, EndingAbleID.Count);
            GM.endingNum = EndingAbleID[randomNum];
            Debug.Log(GM.endingNum);
            TranceEndingScene();
        }
    }

    void TestEnd() {
        GM.endingNum = 35;
        Debug.Log(EndingAbleID.Count);
        TranceEndingScene();
    }

    void TranceEndingScene() {
        for(int i = 0; GM.EndDB.Count > i; i++) {
            GM.EndDB[i].END = 0;
        }
        Invoke("EndSprStart", 0.1f);
    }

    void EndSprStart() {
        _fadeInBlackObj.SetActive(false);
        _fadeOutWhitekObj.SetActive(false);
        _endCut.SetActive(true);
        _endSprObj.GetComponent<TweenScale>().PlayForward();

        _restartBtn1.SetActive(false);
        _restartBtn2.SetActive(false);
        _endNameText.SetActive(false);
        _endText.SetActive(false);

        _endSpr.spriteName = GM.EndDB[GM.endingNum].IMG;
        _endSpr.MakePixelPerfect();
        _endNameText.GetComponent<UILocalize>().key = GM.EndDB[GM.endingNum].NAME;
        _endNameText.GetComponent<UILabel>().text = Localization.Get(_endNameText.GetComponent<UILocalize>().key);
        _endText.GetComponent<UILocalize>().key = GM.EndDB[GM.endingNum].ENDTEXT;
        _endText.GetComponent<UILabel>().text = Localization.Get(_endText.GetComponent<UILocalize>().key);

        // Timing from the picture: the name shows at +5s, the ending text at +7s and the bonus
        // popup at +12s.
        Invoke("NameSet", 5f);
    }

    void NameSet() {
        _fadeInWhiteObj.SetActive(false);
        _endNameText.SetActive(true);

        Invoke("NameSet2", 2f);
    }

    void NameSet2() {
        _endText.SetActive(true);                        
        Invoke("BonusPopOpen", 5f);
    }

    void BonusPopOpen() {
        _bonusPopObj.SetActive(true);
        _boxObj.SetActive(true);
        _itemObj.SetActive(false);

        // Only one box tween is enabled at a time: position while the closed box waits, and
        // rotation once BoxOpen runs.
        _boxObj.GetComponent<TweenPosition>().enabled = true;
        _boxObj.GetComponent<TweenRotation>().enabled = false;

        _boxObj.GetComponent<TweenPosition>().ResetToBeginning();
        _boxObj.GetComponent<TweenPosition>().PlayForward();

        _bonusPopObj.GetComponent<Animator>().SetBool("idle", true);
        _bonusPopObj.GetComponent<Animator>().SetBool("eft", false);
    }

    public void BoxOpen() {
        _boxObj.GetComponent<TweenPosition>().enabled = false;
        _boxObj.GetComponent<TweenRotation>().enabled = true;

        _boxObj.GetComponent<TweenRotation>().ResetToBeginning();
        _boxObj.GetComponent<TweenRotation>().PlayForward();

        // The item is drawn here but only revealed 3s later in BoxOpened. The exclusive upper
        // bound keeps ItemNum between 0 and Count-1, which assumes HouseItemDB keys start at 0
        // without gaps.
        ItemNum = Random.Range(0, GM.HouseItemDB.Count);

        Invoke("BoxOpened", 3f);
    }

    void BoxOpened() {
        EftSoundMgr.getSound = true;
        _boxObj.SetActive(false);
        _boxObj.GetComponent<TweenRotation>().enabled = false;
        _bonusPopObj.GetComponent<Animator>().SetBool("idle", false);
        _bonusPopObj.GetComponent<Animator>().SetBool("eft", true);
        _itemObj.SetActive(true);



        _itemImg.spriteName = GM.HouseItemDB[ItemNum].IMG;
        _itemName.GetComponent<UILocalize>().key = GM.HouseItemDB[ItemNum].NAME;
        _itemName.GetComponent<UILabel>().text = Localization.Get(_itemName.GetComponent<UILocalize>().key);

        // AMOUNT is set to 1 rather than increased, so drawing an item already owned changes
        // nothing. The HouseItemDBMgr save flag is raised afterwards.
        GM.HouseItemDB[ItemNum].AMOUNT = 1;
        HouseItemDBMgr.saveData = true;

        Invoke("BtnSet", 5f);
    }

    void BtnSet() {
        _bonusPopObj.SetActive(false);
        _restartBtn1.SetActive(true);
        _restartBtn2.SetActive(true);
    }

    public void NormalRestartBtn() {
        EndingAbleID.Clear();

        GM.data_Life += 50;
        GM.data_Day = 49;

        GamePlayMgr.day_Hungry = 0;
        GamePlayMgr.day_Stress = 0;
        GamePlayMgr.day_Dirty = 0;

        GM.data_Hungry = 0;
        GM.data_Dirty = 0;
        GM.data_Stress = 0;

        // Integer division truncates, so a stat of 10 becomes 3 here but 5 in AdsRestart, which
        // divides by 2. Otherwise AdsRestart performs the same steps.
        GM.data_Power /= 3;
        GM.data_Charm /= 3;
        GM.data_Int /= 3;
        GM.data_Gamsu /= 3;

        GM.generation += 1;
        GM.minigameChk = false;

        DataManager.saveData = true;

        EftSoundMgr.clickSound = true;
        // Marking this ending as reached makes EndingPassChk pass it over while other qualifying
        // endings still have AMOUNT 0.
        GM.EndDB[GM.endingNum].AMOUNT = 1;
        EndDBMgr.saveData = true;
        GM.startLifeChk = true;

        UnityEngine.SceneManagement.SceneManager.LoadScene(4);
        Debug.Log("1");
    }
    public void AdsRestartBtn() {
        // This only asks GoogleAds for a reward video through its static fields; the restart
        // itself waits until AdsChk is raised.
        GoogleAds.AdsNum = 3;
        GoogleAds.googleRewardVideoShow = true;
    }

    void AdsRestart() {
        EndingAbleID.Clear();

        GM.data_Life += 50;
        GM.data_Day = 49;

        GamePlayMgr.day_Hungry = 0;
        GamePlayMgr.day_Stress = 0;
        GamePlayMgr.day_Dirty = 0;

        GM.data_Hungry = 0;
        GM.data_Dirty = 0;
        GM.data_Stress = 0;
        GM.minigameChk = false;

        GM.data_Power /= 2;
        GM.data_Charm /= 2;
        GM.data_Int /= 2;
        GM.data_Gamsu /= 2;

        GM.generation += 1;

        DataManager.saveData = true;

        EftSoundMgr.clickSound = true;
        GM.EndDB[GM.endingNum].AMOUNT = 1;
        EndDBMgr.saveData = true;
        GM.startLifeChk = true;

        UnityEngine.SceneManagement.SceneManager.LoadScene(4);
        Debug.Log("2");
    }

    
}
