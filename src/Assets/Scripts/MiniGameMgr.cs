using UnityEngine;

public class MiniGameMgr : MonoBehaviour {
    public GameObject _gamsuGameObj;    //카드 게임 (ArtMiniGameMgr)
    public GameObject _charmGameObj;    //블록 게임 (CharmMiniGameMgr)

    public static bool minigameStartChk;

    void Start() {
        minigameStartChk = false;

        if (GM.minigameNumChk == 3) {
            //카드 게임은 Start에서 시작
            _gamsuGameObj.SetActive(true);
        }
        else if (GM.minigameNumChk == 4) {
            //블록 게임은 minigameStartChk로 블록을 세팅
            _charmGameObj.SetActive(true);
            minigameStartChk = true;
        }
    }
}
