/*
 * Runs an album panel of endings, driven by public static flags that other code sets and that
 * Update polls each frame. Each flag is cleared before its action runs, so each request runs once.
 * Opening the album destroys the entries spawned last time and rebuilds one grid entry per
 * GM.EndDB row: rows with AMOUNT 1 get their image and localized name, and the rest get a "?"
 * placeholder. The detail popup shows the row at selectedId. Photo assignment is split across a
 * 0.2 s Invoke. PhotoSet1 looks for a TYPE 3 house item in use and clears every PHOTO mark, then
 * PhotoSet2 either marks the selected end or shows a "nophoto" alert.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AlbumMgr : MonoBehaviour
{
    public GameObject _albumPanObj;
    public UIScrollView _scrollView;
    public UIGrid _grid;
    public GameObject _endObj;
    public GameObject _endDetailPopObj;
    public GameObject _AlretPopObj;
    public UISprite _endDetailSpr;
    public GameObject _endText;
    public GameObject _alretText;
    /// <summary>
    /// Holds the entries spawned by AlbumListOpen so the next open can destroy them before
    /// rebuilding.
    /// </summary>
    List<GameObject> AlbumList = new List<GameObject>();

    /// <summary>
    /// Never assigned in this class; it is read as a list index into GM.EndDB by the detail popup
    /// and by PhotoSet2.
    /// </summary>
    public static int selectedId;
    public static bool albumOpenChk;
    public static bool albumDetailOpenChk;
    public static bool albumDetailPopCloseChk;
    public static bool albumPopCloseChk;
    /// <summary>
    /// Set to true only by PhotoSet1, and reset to false only in Start.
    /// </summary>
    bool photoChk;

    /// <summary>
    /// Static fields keep their values across scene loads, so clearing them here stops leftover
    /// requests from firing on the first Update.
    /// </summary>
    void Start()
    {
        albumDetailOpenChk = false;
        photoChk = false;
        albumOpenChk = false;
        albumDetailPopCloseChk = false;
        albumPopCloseChk = false;

    }

    void Update()
    {

        // The close checks run before the open checks, so if both kinds are set in the same frame,
        // the close runs first.
        if (albumDetailPopCloseChk == true)
        {
            albumDetailPopCloseChk = false;
            DetailPopClose();
        }
        if (albumPopCloseChk == true)
        {
            albumPopCloseChk = false;
            CloseBtnPress();
        }

        if (albumOpenChk == true)
        {
            albumOpenChk = false;
            AlbumListDelete();
        }

        if(albumDetailOpenChk == true)
        {
            albumDetailOpenChk = false;
            _endDetailPopObj.SetActive(true);
            // selectedId indexes the list position directly, not the row's ID field.
            _endDetailSpr.spriteName = GM.EndDB[selectedId].IMG;
            _endDetailSpr.MakePixelPerfect();
            // MakePixelPerfect sizes the sprite to its native pixels, and the scale of 2 then
            // doubles its shown size.
            _endDetailSpr.transform.localScale = new Vector3(2,2,2);
            _endText.GetComponent<UILocalize>().key = GM.EndDB[selectedId].ENDTEXT;
            // The text is read from Localization with the key just set, so the label changes in
            // this frame.
            _endText.GetComponent<UILabel>().text = Localization.Get(_endText.GetComponent<UILocalize>().key);
            GM.menuChk = 17;
        }
    }
    public void DetailPopClose()
    {
        GM.menuChk = 11;
        _endDetailPopObj.SetActive(false);
    }
    public void CloseBtnPress()
    {
        _albumPanObj.SetActive(false);
        ActionMgr.actionChk = false;
        EftSoundMgr.clickSound = true;
        GM.menuChk = 0;
    }
    /// <summary>
    /// Destroy defers removal to the end of the frame, while DestroyImmediate removes the entries
    /// at once, so the grid repositioning in this same call sees only the new entries.
    /// </summary>
    void AlbumListDelete()
    {
        _albumPanObj.SetActive(true);
        if (AlbumList != null)
        {
            for (int i = AlbumList.Count - 1; i > -1; i--)
            {
                DestroyImmediate(AlbumList[i]);
            }
        }
        AlbumList.Clear();
        AlbumReset();
    }
    void AlbumReset()
    {
        AlbumListOpen();
    }
    void AlbumListOpen()
    {
        // One entry is added per row, in list order; for example, 10 rows with 3 unlocked give 3
        // pictured entries and 7 "?" entries.
        for(int r=0;r<GM.EndDB.Count;r++)
        {
            if (GM.EndDB[r].AMOUNT == 1)
            {
                GameObject target = NGUITools.AddChild(_grid.gameObject, _endObj);
                target.SetActive(true);
                target.GetComponent<EndObjMgr>().id = GM.EndDB[r].ID;
                target.GetComponent<EndObjMgr>()._QusObj.text = string.Empty;
                target.GetComponent<EndObjMgr>()._sprImg.spriteName = GM.EndDB[r].IMG;
                target.GetComponent<EndObjMgr>()._sprImg.MakePixelPerfect();
                target.GetComponent<EndObjMgr>()._nameObj.GetComponent<UILocalize>().key = GM.EndDB[r].NAME;
                target.GetComponent<EndObjMgr>()._nameObj.GetComponent<UILabel>().text = Localization.Get(target.GetComponent<EndObjMgr>()._nameObj.GetComponent<UILocalize>().key);
                // The reward button is shown only on unlocked rows whose EVT is 0.
                if (GM.EndDB[r].EVT == 0)
                {
                    target.GetComponent<EndObjMgr>()._rewardBtn.SetActive(true);
                }
                else
                {
                    target.GetComponent<EndObjMgr>()._rewardBtn.SetActive(false);
                }
                AlbumList.Add(target);
            }
            else
            {
                GameObject target = NGUITools.AddChild(_grid.gameObject, _endObj);
                target.SetActive(true);
                // Locked entries still carry their row's ID.
                target.GetComponent<EndObjMgr>().id = GM.EndDB[r].ID;
                target.GetComponent<EndObjMgr>()._QusObj.text = "?";
                target.GetComponent<EndObjMgr>()._sprImg.spriteName = string.Empty;
                target.GetComponent<EndObjMgr>()._nameObj.GetComponent<UILabel>().text = string.Empty;
                target.GetComponent<EndObjMgr>()._rewardBtn.SetActive(false);
                AlbumList.Add(target);
            }
        }
        // Lays out the grid once all children exist, then scrolls the view back to its start.
        _grid.Reposition();
        _scrollView.ResetPosition();
    }
    public void PhotoSet1()
    {
        // Each matching item sets photoChk and clears PHOTO on every end, so several matches just
        // repeat the same clearing.
        for(int i=0;i< GM.HouseItemDB.Count;i++)
        {
            if(GM.HouseItemDB[i].TYPE == 3 && GM.HouseItemDB[i].USE == 1)
            {
                photoChk = true;
                for(int r=0;r< GM.EndDB.Count;r++)
                {
                    GM.EndDB[r].PHOTO = 0;
                }
            }
        }
        // Invoke finds PhotoSet2 by its name string, so renaming the method stops the call.
        Invoke("PhotoSet2", 0.2f);
        EftSoundMgr.clickSound = true;
    }

    void PhotoSet2()
    {
        if(photoChk == true)
        {

            // BgMgr.photoChange and EndDBMgr.saveData are flags left for those classes to act on.
            GM.EndDB[selectedId].PHOTO = 1;
            BgMgr.photoChange = true;
            _AlretPopObj.SetActive(true);
            _alretText.GetComponent<UILocalize>().key = "photoSucces";
            _alretText.GetComponent<UILabel>().text = Localization.Get(_alretText.GetComponent<UILocalize>().key);
            // The alert hides itself after 2 s through AlretPopClose.
            Invoke("AlretPopClose", 2f);
            EndDBMgr.saveData = true;
            Debug.Log("set" + GM.EndDB[selectedId].NAME );
        }
        else
        {
            _AlretPopObj.SetActive(true);
            _alretText.GetComponent<UILocalize>().key = "nophoto";
            _alretText.GetComponent<UILabel>().text = Localization.Get(_alretText.GetComponent<UILocalize>().key);
            Invoke("AlretPopClose", 2f);

        }

    }
    void AlretPopClose()
    {
        _AlretPopObj.SetActive(false);
    }

}
