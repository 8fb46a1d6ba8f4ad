/*
 * Holds EndingInfo records by ID behind a singleton. On first access it looks for an instance in
 * the scene, and if there is none it creates a persistent GameObject carrying this component.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EndingDataManager : MonoBehaviour {
    private static EndingDataManager m_pInstance;
    public static EndingDataManager INSTANCE {
        get {
            lock (m_pLock) {
                if (m_pInstance == null) {
                    m_pInstance = (EndingDataManager)FindObjectOfType(typeof(EndingDataManager));

                    // If several instances exist, the first one found is cached and returned, and
                    // nothing new is created.
                    if (FindObjectsOfType(typeof(EndingDataManager)).Length > 1) {
                        return m_pInstance;
                    }

                    if (m_pInstance == null) {
                        GameObject pObject = new GameObject();
                        m_pInstance = pObject.AddComponent<EndingDataManager>();
                        pObject.name = typeof(EndingDataManager).ToString();
                        DontDestroyOnLoad(pObject);
                    }
                }
            }

            return m_pInstance;
        }
    }
    private static object m_pLock = new object();
    private Dictionary<int, EndingInfo> m_dicData = new Dictionary<int, EndingInfo>();

    public void AddItem(EndingInfo _cInfo) {
        // The first record stored for an ID wins; later AddItem calls with the same ID are
        // ignored.
        if (m_dicData.ContainsKey(_cInfo.ID)) {
            return;
        }

        m_dicData.Add(_cInfo.ID, _cInfo);
    }
    public EndingInfo GetItem(int _nID) {
        if (m_dicData.ContainsKey(_nID)) {
            return m_dicData[_nID];
        }

        return null;
    }
    /// <summary>
    /// Returns the stored dictionary itself, so changes made by callers alter this manager's data.
    /// </summary>
    public Dictionary<int, EndingInfo> GetAllItems() {
        return m_dicData;
    }
    public int GetItemsCount() {
        return m_dicData.Count;
    }
}
