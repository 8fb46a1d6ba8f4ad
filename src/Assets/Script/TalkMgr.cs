using UnityEngine;

//이벤트 대화 메시지 (ActionMgr가 복제)
public class TalkMgr : MonoBehaviour
{
    public GameObject _bg;
    public GameObject _arrowSp;
    public GameObject _resultImg;
    public GameObject talkMsg;
    public GameObject localObj1;
    public UISprite faceImg;
}
