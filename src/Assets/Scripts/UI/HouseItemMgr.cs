using UnityEngine;

//방꾸미기 아이템 (BgMgr의 아이템 리스트)
public class HouseItemMgr : MonoBehaviour
{
    public int id;                              //아이템 id
    public int type;                            //아이템 타입

    public UISprite _icon;                      //아이콘
    public GameObject _iconObj;                 //보유 아이템
    public GameObject _noObj;                   //미보유 아이템 "?"
    public GameObject _nameObj;                 //이름
    public GameObject _useBtnObj;               //사용 버튼
    public GameObject _alreadyBtnObj;           //사용중 버튼

    //---------------------------------------------
    //사용 버튼: 같은 타입의 다른 아이템은 사용 해제
    public void UseBtnPress()
    {
        if (GM.HouseItemDB[id].USE == 1)
        {
            BgMgr.alreadyChk = true;
        }
        else
        {
            for (int i = 0; i < GM.HouseItemDB.Count; i++)
            {
                if (GM.HouseItemDB[i].TYPE == type)
                {
                    GM.HouseItemDB[i].USE = 0;
                }
            }
            GM.HouseItemDB[id].USE = 1;
            BgMgr.alreadyChk = false;
            GamePlayMgr.bgChange = true;
            HouseItemDBMgr.saveData = true;
        }
        BgMgr.usingPopChk = true;
        EftSoundMgr.clickSound = true;
    }
}
