/*
 * Draws a decorated room from the entries in GM.HouseItemDB and a photo from GM.EndDB, and runs a
 * panel that lists one item category at a time. Other code drives it through static request flags
 * (photoChange, usingPopChk, roomPopCloseChk) and GamePlayMgr.bgChange, which Update checks each
 * frame, clears and then acts on. A room refresh blanks the eight sprites, fills each one from the
 * entry of its TYPE that has USE 1, and then places the photo. The panel keeps a list of spawned
 * rows. Every tab switch or item-use result destroys those rows and rebuilds them for
 * houseItemType before the grid is laid out again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BgMgr : MonoBehaviour
{
    //---------------------------------------------

    public UISprite _bg1;                       //방 배경1
    public UISprite _bg2;                       //방 배경2
    public UISprite _bg3;                       //방 배경3
    public UISprite _bg4;                       //방 배경4
    public UISprite _bg5;                       //방 배경5
    public UISprite _bg6;                       //방 배경6
    public UISprite _bg7;                       //방 배경7
    public UISprite _bg8;                       //방꾸미기 마지막 하루 사진 이미지

    /// <summary>
    /// PhotoChange scales and moves this sprite. Until a photo has been placed, Update blanks it
    /// every frame.
    /// </summary>
    public UISprite _ending;                    //결말 사진

    /// <summary>
    /// HouseBtnPrees shows this panel and CloseBtnPress hides it. The rows spawned into _grid sit
    /// inside it.
    /// </summary>
    public GameObject _housePanObj;             //방 선물 선택창
    public UIScrollView _scrollView;            //스크롤뷰
    public UIGrid _grid;                        //그리드
    /// <summary>
    /// Template cloned once per row. Every row setup reads HouseItemMgr through GetComponent, so
    /// the template must carry that component.
    /// </summary>
    public GameObject _houseItemObj;            //방 선택 창 아이템 오브젝트

    /// <summary>
    /// One highlight per category tab. Each tab handler turns on only its own highlight and turns
    /// off the other six.
    /// </summary>
    public GameObject _btnSelect_1;             //방 아이템1 select
    public GameObject _btnSelect_2;             //방 아이템2 select
    public GameObject _btnSelect_3;             //방 아이템3 select
    public GameObject _btnSelect_4;             //방 아이템4 select
    public GameObject _btnSelect_5;             //방 아이템5 select
    public GameObject _btnSelect_6;             //방 아이템6 select
    public GameObject _btnSelect_7;             //방 아이템7 select

    /// <summary>
    /// Shown when an item-use result arrives and hidden 1.5 seconds later by AlretPopClose.
    /// _alretTextObj must carry both a UILocalize and a UILabel, because Update writes to each.
    /// </summary>
    public GameObject _alretPopObj;             //알림 팝업창
    public GameObject _alretTextObj;            //알림 텍스트
    //---------------------------------------------
    private List<GameObject> HouseItemList = new List<GameObject>();    //아이템 보유 리스트

    /// <summary>
    /// Category shown in the panel, set to 1 to 7 by the tab buttons. ItemListOpen builds rows only
    /// for entries whose TYPE equals this value, and any value it has no branch for leaves the grid
    /// empty.
    /// </summary>
    private int houseItemType;      //아이템 타입

    private int photoType;          //사진타입

    /// <summary>
    /// Request flag checked in Update. Setting it true makes the next frame run PhotoChange once
    /// and clear the flag.
    /// </summary>
    public static bool photoChange;     //하루 사진 변경
    /// <summary>
    /// Stays false until PhotoChange finds an entry with PHOTO 1. While it is false, Update clears
    /// _ending every frame.
    /// </summary>
    private bool photoChk;              //하루 사진 활성

    /// <summary>
    /// Request flag checked in Update. When true, the next frame shows the alert, picks its text
    /// from alreadyChk and rebuilds the rows.
    /// </summary>
    public static bool usingPopChk;     //아이템 사용 유무 팝업
    /// <summary>
    /// Read only when usingPopChk fires. True picks the "usingpop" text and false picks
    /// "useSucces".
    /// </summary>
    public static bool alreadyChk;      //이미 사용중인 아이템 여부

    /// <summary>
    /// Request flag checked in Update. When true, the next frame runs CloseBtnPress, so code
    /// outside the panel can close it.
    /// </summary>
    public static bool roomPopCloseChk;

    //---------------------------------------------
    void Start()
    {
        // Static fields keep their values across scenes. Resetting roomPopCloseChk here stops a
        // leftover request from closing the panel on the first frame. photoChk starts false, so
        // _ending stays blank until a photo is placed.
        photoChk = false;
        roomPopCloseChk = false;
    }
    //---------------------------------------------
    void Update()
    {
        // Each flag below is cleared before its action runs, so one request triggers exactly one
        // action.
        if (roomPopCloseChk)
        {
            roomPopCloseChk = false;
            CloseBtnPress();
        }

        //방배경 삭제
        if (GamePlayMgr.bgChange)
        {
            // Clearing the flag first makes BgDelete run once per request. BgDelete refreshes all
            // eight sprites and then the photo.
            GamePlayMgr.bgChange = false;
            BgDelete();
        }

        //하루 사진 변경
        if (photoChange)
        {
            photoChange = false;
            PhotoChange();
        }  

        // Runs every frame while no photo has been placed, so _ending stays empty. Once
        // PhotoChange sets photoChk, this branch stops running, because nothing in this class sets
        // photoChk back to false.
        if (!photoChk)
        {
            _ending.spriteName = string.Empty;
        }

        //아이템 사용 유무 팝업
        if (usingPopChk)
        {
            // Clearing the flag first means the popup opens and the rows rebuild only once per
            // request.
            usingPopChk = false;
            // The popup is activated before its text is written. Both happen in the same frame, so
            // it opens already showing the new text.
            _alretPopObj.SetActive(true);
            if (alreadyChk)
            {
                // The key is stored on UILocalize and the label text comes from Localization.Get
                // of that same key, so the component and the visible text agree.
                _alretTextObj.GetComponent<UILocalize>().key = "usingpop";
                _alretTextObj.GetComponent<UILabel>().text = Localization.Get(_alretTextObj.GetComponent<UILocalize>().key);
            }
            else
            {
                // Same two-step write as the branch above, using the success key.
                _alretTextObj.GetComponent<UILocalize>().key = "useSucces";
                _alretTextObj.GetComponent<UILabel>().text = Localization.Get(_alretTextObj.GetComponent<UILocalize>().key);
            }
            // Invoke finds the method by its name string after 1.5 seconds. Renaming AlretPopClose
            // without changing this string would leave the popup open.
            Invoke("AlretPopClose", 1.5f);
            // Rebuilds the rows for the current houseItemType, so each row's use or already button
            // matches the new USE values.
            ItemListDelete();
        }       
    }
    //---------------------------------------------
    void AlretPopClose()
    {
        // Each Invoke runs on its own schedule. If a second popup opens within 1.5 seconds of the
        // first, the first pending call hides it at the first call's time.
        _alretPopObj.SetActive(false);
    }
    //---------------------------------------------
    //하루 사진 변경
    void PhotoChange()
    {
        // Scans GM.EndDB for entries with PHOTO 1. Each match overwrites _ending, so with several
        // matches the last one in list order stays shown. With no match, the sprite and photoChk
        // are left unchanged.
        for (int i = 0; i < GM.EndDB.Count; i++)
        {
            if (GM.EndDB[i].PHOTO == 1)
            {
                _ending.spriteName = GM.EndDB[i].IMG;
                // MakePixelPerfect sizes the widget to the sprite's own pixel size. The 0.3 scale
                // is written after it, so a 400-pixel-wide image ends up 120 units wide.
                _ending.MakePixelPerfect();
                _ending.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                photoChk = true;
                // The horizontal position follows the TYPE 3 entry that has USE 1. ID 10 moves the
                // photo to x -23, ID 18 to x 24, and any other ID centres it at 0. If no TYPE 3
                // entry is in use, the position stays as it was; if several are, the last in list
                // order decides.
                for (int j = 0; j < GM.HouseItemDB.Count; j++)
                {
                    if (GM.HouseItemDB[j].TYPE == 3 && GM.HouseItemDB[j].USE == 1)
                    {
                        if (GM.HouseItemDB[j].ID == 10)
                        {
                            _ending.transform.localPosition = new Vector3(-23f, 0, 0);
                        }
                        else if (GM.HouseItemDB[j].ID == 18)
                        {
                            _ending.transform.localPosition = new Vector3(24f, 0, 0);
                        }
                        else
                        {
                            _ending.transform.localPosition = new Vector3(0, 0, 0);
                        }
                    }
                }
            }
        }
    }
    //---------------------------------------------
    //방꾸미기 버튼
    public void HouseBtnPrees()
    {
        // Opens only when GM.menuChk is 0, then sets it to 21. A second press does nothing until
        // CloseBtnPress puts 0 back.
        if (GM.menuChk == 0)
        {
            // The panel always opens on category 1. houseItemType must be set before
            // ItemListDelete, because the rebuild reads it.
            houseItemType = 1;
            _housePanObj.SetActive(true);
            // ActionMgr.actionChk stays true while the panel is open; CloseBtnPress clears it.
            ActionMgr.actionChk = true;
            // Destroys rows left from the last opening and builds the category 1 rows.
            ItemListDelete();
            _btnSelect_1.SetActive(true);
            _btnSelect_2.SetActive(false);
            _btnSelect_3.SetActive(false);
            _btnSelect_4.SetActive(false);
            _btnSelect_5.SetActive(false);
            _btnSelect_6.SetActive(false);
            _btnSelect_7.SetActive(false);
            GM.menuChk = 21;
        }
    }
    //---------------------------------------------
    #region item_btn
    //---------------------------------------------
    //아이템 1 버튼
    public void HouseItem_1_Press()
    {
        // Tab handlers 1 to 7 follow one pattern: set houseItemType, rebuild the rows through
        // ItemListDelete, then leave only this tab's highlight on. Pressing the tab already shown
        // still destroys and respawns all its rows and scrolls back to the start.
        houseItemType = 1;
        ItemListDelete();
        _btnSelect_1.SetActive(true);
        _btnSelect_2.SetActive(false);
        _btnSelect_3.SetActive(false);
        _btnSelect_4.SetActive(false);
        _btnSelect_5.SetActive(false);
        _btnSelect_6.SetActive(false);
        _btnSelect_7.SetActive(false);
    }
    //---------------------------------------------
    //아이템 2 버튼
    public void HouseItem_2_Press()
    {
        // Same as tab 1, but the rebuild lists entries with TYPE 2.
        houseItemType = 2;
        ItemListDelete();
        _btnSelect_1.SetActive(false);
        _btnSelect_2.SetActive(true);
        _btnSelect_3.SetActive(false);
        _btnSelect_4.SetActive(false);
        _btnSelect_5.SetActive(false);
        _btnSelect_6.SetActive(false);
        _btnSelect_7.SetActive(false);
    }
    //---------------------------------------------
    //아이템 3 버튼
    public void HouseItem_3_Press()
    {
        // Same as tab 1 for TYPE 3. Those entries also decide where PhotoChange places the photo.
        houseItemType = 3;
        ItemListDelete();
        _btnSelect_1.SetActive(false);
        _btnSelect_2.SetActive(false);
        _btnSelect_3.SetActive(true);
        _btnSelect_4.SetActive(false);
        _btnSelect_5.SetActive(false);
        _btnSelect_6.SetActive(false);
        _btnSelect_7.SetActive(false);
    }
    //---------------------------------------------
    //아이템 4 버튼
    public void HouseItem_4_Press()
    {
        // Same as tab 1, but the rebuild lists entries with TYPE 4.
        houseItemType = 4;
        ItemListDelete();
        _btnSelect_1.SetActive(false);
        _btnSelect_2.SetActive(false);
        _btnSelect_3.SetActive(false);
        _btnSelect_4.SetActive(true);
        _btnSelect_5.SetActive(false);
        _btnSelect_6.SetActive(false);
        _btnSelect_7.SetActive(false);
    }
    //---------------------------------------------
    //아이템 5 버튼
    public void HouseItem_5_Press()
    {
        // Same as tab 1, but the rebuild lists entries with TYPE 5.
        houseItemType = 5;
        ItemListDelete();
        _btnSelect_1.SetActive(false);
        _btnSelect_2.SetActive(false);
        _btnSelect_3.SetActive(false);
        _btnSelect_4.SetActive(false);
        _btnSelect_5.SetActive(true);
        _btnSelect_6.SetActive(false);
        _btnSelect_7.SetActive(false);
    }
    //---------------------------------------------
    //아이템 6 버튼
    public void HouseItem_6_Press()
    {
        // Same as tab 1, but the rebuild lists entries with TYPE 6.
        houseItemType = 6;
        ItemListDelete();
        _btnSelect_1.SetActive(false);
        _btnSelect_2.SetActive(false);
        _btnSelect_3.SetActive(false);
        _btnSelect_4.SetActive(false);
        _btnSelect_5.SetActive(false);
        _btnSelect_6.SetActive(true);
        _btnSelect_7.SetActive(false);
    }
    //---------------------------------------------
    //아이템 7 버튼
    public void HouseItem_7_Press()
    {
        // Same as tab 1, but the rebuild lists entries with TYPE 7.
        houseItemType = 7;
        ItemListDelete();
        _btnSelect_1.SetActive(false);
        _btnSelect_2.SetActive(false);
        _btnSelect_3.SetActive(false);
        _btnSelect_4.SetActive(false);
        _btnSelect_5.SetActive(false);
        _btnSelect_6.SetActive(false);
        _btnSelect_7.SetActive(true);
    }
    #endregion
    //---------------------------------------------
    //창닫기 버튼
    public void CloseBtnPress()
    {
        // Reverses HouseBtnPrees: hides the panel, clears ActionMgr.actionChk and resets
        // GM.menuChk to 0 so the room button works again. The rows are not destroyed here; they
        // stay under the hidden grid until the next opening rebuilds them.
        _housePanObj.SetActive(false);
        ActionMgr.actionChk = false;
        GM.menuChk = 0;
    }
    //---------------------------------------------
    //아이템리스트 초기화
    void ItemListDelete()
    {
        // Walks from the last index down to 0 and destroys each row at once with DestroyImmediate.
        // This way the old rows are gone before ItemListOpen adds new ones and repositions the
        // grid in the same call. With Destroy, they would still be children of the grid during
        // Reposition.
        if (HouseItemList != null)
        {
            for (int i = HouseItemList.Count - 1; i > -1; i--)			//리스트의 끝에서부터 출력물을 제거
            {
                DestroyImmediate(HouseItemList[i]);
            }
        }
        // Drops the references to the destroyed rows, so the list holds only rows from the next
        // build.
        HouseItemList.Clear();		//아이템 리스트 비우기
        // Every caller of ItemListDelete always gets a full rebuild for the current houseItemType.
        ItemReset();
    }
    //---------------------------------------------
    //아이템 보유목록 리셋
    void ItemReset()
    {
        // Forwards directly to ItemListOpen.
        ItemListOpen();
    }
    //---------------------------------------------
    //아이템 보유목록 생성
    void ItemListOpen()
    {
        //방배경---------------------------------------------
        if (houseItemType == 1)
        {
            // Each category branch below is this same loop with a different TYPE. Every entry of
            // that TYPE gets one row in GM.HouseItemDB order, owned or not. With three TYPE 1
            // entries, one of them AMOUNT 1 and USE 1, the grid shows three rows: one with its
            // icon and the already button, and two with "?" and neither button.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 1)
                {
                    // Only an AMOUNT of exactly 1 counts as owned. Zero, 2 or any other value
                    // takes the unowned branch.
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        // NGUITools.AddChild clones the template under the grid object, so the
                        // grid arranges it. SetActive(true) makes the clone visible even if the
                        // template object is inactive.
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        // USE 0 shows the use button and any nonzero USE shows the already button.
                        // On an owned row, exactly one of the two is visible.
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        // The row carries its entry's ID and TYPE, so the row knows which database
                        // entry it stands for.
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        // ICON is the small list sprite. IMG, which BgChange reads, is the image
                        // drawn in the room.
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        // The entry's NAME is used as a localization key, written the same
                        // two-step way as the popup text.
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        // Unowned rows hide the icon and turn off both the use and the already
                        // button. Instead of the real name, they show "?" and the "noreward" text.
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }

            }
        }
        //소파---------------------------------------------
        else if (houseItemType == 2)
        {
            // Same as the TYPE 1 branch, for TYPE 2 entries.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 2)
                {
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }
            }
        }
        //하루사진---------------------------------------------
        else if (houseItemType == 3)
        {
            // Same as the TYPE 1 branch, for TYPE 3 entries. The one of these in use also sets the
            // photo position in PhotoChange.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 3)
                {
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }
            }
        }
        //액자---------------------------------------------
        else if (houseItemType == 4)
        {
            // Same as the TYPE 1 branch, for TYPE 4 entries.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 4)
                {
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }
            }
        }
        //선반---------------------------------------------
        else if (houseItemType == 5)
        {
            // Same as the TYPE 1 branch, for TYPE 5 entries.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 5)
                {
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }
            }
        }
        //잡동사니---------------------------------------------
        else if (houseItemType == 6)
        {
            // Same as the TYPE 1 branch, for TYPE 6 entries.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 6)
                {
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }
            }
        }
        //책---------------------------------------------
        else if (houseItemType == 7)
        {
            // Same as the TYPE 1 branch, for TYPE 7 entries.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 7)
                {
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }
            }
        }
        //하루 방 사진---------------------------------------------
        else if (houseItemType == 8)
        {
            // Same as the TYPE 1 branch, for TYPE 8 entries.
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == 8)
                {
                    if (GM.HouseItemDB[i].AMOUNT == 1)          //보유 중인 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(false);
                        if (GM.HouseItemDB[i].USE == 0)         //미사용
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(true);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        }
                        else                                    //사용중
                        {
                            obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                            obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(true);
                        }
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._icon.spriteName = GM.HouseItemDB[i].ICON;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = GM.HouseItemDB[i].NAME;
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                    else                                        //미보유 아이템이면
                    {
                        GameObject obj = NGUITools.AddChild(_grid.gameObject, _houseItemObj);
                        obj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._iconObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._noObj.SetActive(true);
                        obj.GetComponent<HouseItemMgr>()._useBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>()._alreadyBtnObj.SetActive(false);
                        obj.GetComponent<HouseItemMgr>().id = GM.HouseItemDB[i].ID;
                        obj.GetComponent<HouseItemMgr>().type = GM.HouseItemDB[i].TYPE;
                        obj.GetComponent<HouseItemMgr>()._noObj.GetComponent<UILabel>().text = "?";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key = "noreward";
                        obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(obj.GetComponent<HouseItemMgr>()._nameObj.GetComponent<UILocalize>().key);
                        HouseItemList.Add(obj);
                    }
                }
            }
        }
        // Runs after every row has been added. Reposition lays the new set out and ResetPosition
        // scrolls the view back to its start.
        _grid.Reposition();
        _scrollView.ResetPosition();
    }
    //---------------------------------------------
    //방꾸미기 변경
    void BgDelete()
    {
        // For each TYPE from 1 to 8 that at least one entry has, the matching sprite is blanked; a
        // sprite with no entry of its TYPE keeps its image. Blanking first means a category with
        // no USE 1 entry ends up empty after BgChange instead of keeping its old image.
        for (int i = 0; i < GM.HouseItemDB.Count; i++)
        {
            if (GM.HouseItemDB[i].TYPE == 1)
            {
                _bg1.spriteName = string.Empty;
            }
            if (GM.HouseItemDB[i].TYPE == 2)
            {
                _bg2.spriteName = string.Empty;
            }
            if (GM.HouseItemDB[i].TYPE == 3)
            {
                _bg3.spriteName = string.Empty;
            }
            if (GM.HouseItemDB[i].TYPE == 4)
            {
                _bg4.spriteName = string.Empty;
            }
            if (GM.HouseItemDB[i].TYPE == 5)
            {
                _bg5.spriteName = string.Empty;
            }
            if (GM.HouseItemDB[i].TYPE == 6)
            {
                _bg6.spriteName = string.Empty;
            }
            if (GM.HouseItemDB[i].TYPE == 7)
            {
                _bg7.spriteName = string.Empty;
            }
            if (GM.HouseItemDB[i].TYPE == 8)
            {
                _bg8.spriteName = string.Empty;
            }
        }
        // Order matters: clear the sprites, set the in-use images, then place the photo, whose
        // position depends on which TYPE 3 entry is in use.
        BgChange();
        PhotoChange();
    }
    void BgChange()
    {
        // Each entry with USE 1 fills the sprite for its TYPE, so TYPE 4 with USE 1 fills _bg4. If
        // two entries of one TYPE both have USE 1, the later one in list order wins. Entries with
        // a TYPE outside 1 to 8 are skipped.
        for (int i = 0; i < GM.HouseItemDB.Count; i++)
        {
            if (GM.HouseItemDB[i].TYPE == 1 && GM.HouseItemDB[i].USE == 1)
            {
                _bg1.spriteName = GM.HouseItemDB[i].IMG;
                // MakePixelPerfect resizes the widget to the image's own size and the scale of 2
                // written after it doubles that. A 100 by 80 image is drawn at 200 by 160.
                _bg1.MakePixelPerfect();
                _bg1.transform.localScale = new Vector3(2f, 2f, 2f);
            }
            if (GM.HouseItemDB[i].TYPE == 2 && GM.HouseItemDB[i].USE == 1)
            {
                _bg2.spriteName = GM.HouseItemDB[i].IMG;
                _bg2.MakePixelPerfect();
                _bg2.transform.localScale = new Vector3(2f, 2f, 2f);
            }
            if (GM.HouseItemDB[i].TYPE == 3 && GM.HouseItemDB[i].USE == 1)
            {
                _bg3.spriteName = GM.HouseItemDB[i].IMG;
                _bg3.MakePixelPerfect();
                _bg3.transform.localScale = new Vector3(2f, 2f, 2f);
            }
            if (GM.HouseItemDB[i].TYPE == 4 && GM.HouseItemDB[i].USE == 1)
            {
                _bg4.spriteName = GM.HouseItemDB[i].IMG;
                _bg4.MakePixelPerfect();
                _bg4.transform.localScale = new Vector3(2f, 2f, 2f);
            }
            if (GM.HouseItemDB[i].TYPE == 5 && GM.HouseItemDB[i].USE == 1)
            {
                _bg5.spriteName = GM.HouseItemDB[i].IMG;
                _bg5.MakePixelPerfect();
                _bg5.transform.localScale = new Vector3(2f, 2f, 2f);
            }
            if (GM.HouseItemDB[i].TYPE == 6 && GM.HouseItemDB[i].USE == 1)
            {
                _bg6.spriteName = GM.HouseItemDB[i].IMG;
                _bg6.MakePixelPerfect();
                _bg6.transform.localScale = new Vector3(2f, 2f, 2f);
            }
            if (GM.HouseItemDB[i].TYPE == 7 && GM.HouseItemDB[i].USE == 1)
            {
                _bg7.spriteName = GM.HouseItemDB[i].IMG;
                _bg7.MakePixelPerfect();
                _bg7.transform.localScale = new Vector3(2f, 2f, 2f);
            }
            if (GM.HouseItemDB[i].TYPE == 8 && GM.HouseItemDB[i].USE == 1)
            {
                // _bg8 follows the same rule and is filled from the in-use TYPE 8 entry.
                _bg8.spriteName = GM.HouseItemDB[i].IMG;
                _bg8.MakePixelPerfect();
                _bg8.transform.localScale = new Vector3(2f, 2f, 2f);
            }
        }
    }
    //---------------------------------------------
}
