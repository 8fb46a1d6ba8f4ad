using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class HouseItemDataManager : MonoBehaviour {
    private static HouseItemDataManager m_pInstance;
    public static HouseItemDataManager INSTANCE {
        get {
            lock (m_pLock) {
                if (m_pInstance == null) {
                    m_pInstance = (HouseItemDataManager)FindObjectOfType(typeof(HouseItemDataManager));

                    if (FindObjectsOfType(typeof(HouseItemDataManager)).Length > 1) {
                        return m_pInstance;
                    }

                    if (m_pInstance == null) {
                        GameObject pObject = new GameObject();
                        m_pInstance = pObject.AddComponent<HouseItemDataManager>();
                        pObject.name = typeof(HouseItemDataManager).ToString();
                        DontDestroyOnLoad(pObject);
                    }
                }
            }

            return m_pInstance;
        }
    }
    private static object m_pLock = new object();
    private Dictionary<int, HouseItemInfo> m_dicData = new Dictionary<int, HouseItemInfo>();

    public void AddItem(HouseItemInfo _cInfo) {
        if (m_dicData.ContainsKey(_cInfo.ID)) {
            return;
        }

        m_dicData.Add(_cInfo.ID, _cInfo);
    }
    public HouseItemInfo GetItem(int _nID) {
        if (m_dicData.ContainsKey(_nID)) {
            return m_dicData[_nID];
        }

        return null;
    }
    public Dictionary<int, HouseItemInfo> GetAllItems() {
        return m_dicData;
    }
    public int GetItemsCount() {
        return m_dicData.Count;
    }
}
