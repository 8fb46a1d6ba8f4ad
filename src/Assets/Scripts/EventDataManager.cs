/*
 * Stores EventInfo records by ID behind a singleton. The instance is looked up in the scene on
 * first access and, if missing, created on a new persistent GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EventDataManager : MonoBehaviour {
    private static EventDataManager m_pInstance;
    public static EventDataManager INSTANCE {
        get {
            lock (m_pLock) {
                if (m_pInstance == null) {
                    m_pInstance = (EventDataManager)FindObjectOfType(typeof(EventDataManager));

                    // With several instances present, the first one found is cached and returned
                    // without creating another.
                    if (FindObjectsOfType(typeof(EventDataManager)).Length > 1) {
                        return m_pInstance;
                    }

                    if (m_pInstance == null) {
                        GameObject pObject = new GameObject();
                        m_pInstance = pObject.AddComponent<EventDataManager>();
                        pObject.name = typeof(EventDataManager).ToString();
                        DontDestroyOnLoad(pObject);
                    }
                }
            }

            return m_pInstance;
        }
    }
    private static object m_pLock = new object();
    private Dictionary<int, EventInfo> m_dicData = new Dictionary<int, EventInfo>();

    public void AddItem(EventInfo _cInfo) {
        // An ID that is already present keeps its original record, and the new one is dropped.
        if (m_dicData.ContainsKey(_cInfo.ID)) {
            return;
        }

        m_dicData.Add(_cInfo.ID, _cInfo);
    }
    public EventInfo GetItem(int _nID) {
        if (m_dicData.ContainsKey(_nID)) {
            return m_dicData[_nID];
        }

        return null;
    }
    /// <summary>
    /// Callers get the live dictionary, so their changes affect the stored records.
    /// </summary>
    public Dictionary<int, EventInfo> GetAllItems() {
        return m_dicData;
    }
    public int GetItemsCount() {
        return m_dicData.Count;
    }
}
