/*
 * Album entry for the ending with this id. Clicking it opens the album detail through AlbumMgr's
 * static fields, and the button grants 20 life, sets EVT to 1 and raises the save flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndObjMgr : MonoBehaviour {
    public int id;
    
    public UISprite _sprImg;
    public UILabel _QusObj;

    public GameObject _nameObj;

    public GameObject _rewardBtn;

    void Start() {
        
    }

    void Update() {

    }

    void OnClick() {
        Debug.Log(id);
        AlbumMgr.selectedId = id;
        AlbumMgr.albumDetailOpenChk = true;
        
    }

    public void BtnPress() { //보관 버튼
        GM.EndDB[id].EVT = 1;

        GM.data_Life += 20;
        EftSoundMgr.getSound = true;
        GamePlayMgr.statResetChk = true;
        DataManager.saveData = true;
        EndDBMgr.saveData = true;

        _rewardBtn.SetActive(false);
    }
}
