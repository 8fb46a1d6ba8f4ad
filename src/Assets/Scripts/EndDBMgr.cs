/*
 * Persists per-ending progress to PlayerPrefs under the key "EndData" and restores it into
 * GM.EndDB. It is driven by the static saveData and loadData flags, which other scripts raise and
 * Update consumes. Only AMOUNT, EVT and PHOTO are stored, as text that ParseEndDB reads back.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Text;

[System.Serializable]
public class EndDBMgr : MonoBehaviour {
    public static bool saveData;
    public static bool loadData;
    public static bool ableSaveChk;

    Dictionary<int, EndingInfo> saveEndDB = new Dictionary<int, EndingInfo>();

    void Awake() {
        
    }

    void OnEnable() {
        
    }

    /// <summary>
    /// Start discards a save request raised before this object started, but it leaves a pending
    /// load request in place.
    /// </summary>
    void Start() {
        saveData = false;
        ableSaveChk = false;
    }

    void Update() {
        // When a save and a load are requested in the same frame, the save runs first, so the load
        // reads back what was just written.
        if (saveData) {
            SaveData();
            saveData = false;
        }

        if (loadData) {
            LoadData();
            loadData = false;
        }
    }

    void LoadData() {
        if (PlayerPrefs.HasKey("EndData")) {
            string serialized = PlayerPrefs.GetString("EndData");

            saveEndDB = ParseEndDB(serialized);

            // Existing GM.EndDB entries are updated in place for keys 0 to Count-1. Stored keys
            // outside that range are ignored, and entries with no stored record keep their current
            // values.
            for (int i = 0; i < GM.EndDB.Count; i++) {
                if (!saveEndDB.ContainsKey(i)) {
                    continue;
                }

                GM.EndDB[i].AMOUNT = saveEndDB[i].AMOUNT;
                GM.EndDB[i].EVT = saveEndDB[i].EVT;
                GM.EndDB[i].PHOTO = saveEndDB[i].PHOTO;
            }
        }
    }

    void SaveData() {
        saveEndDB = GM.EndDB;

        StringBuilder sb = new StringBuilder();

        // Each non-null entry is written as "key,amount,evt,photo" and entries are joined by ';',
        // all in the invariant culture so the text parses the same under any locale. Entries 0 and
        // 3 with values 1,0,0 and 1,1,0 give "0,1,0,0;3,1,1,0".
        foreach (KeyValuePair<int, EndingInfo> pair in saveEndDB) {
            if (pair.Value == null) {
                continue;
            }

            if (sb.Length > 0) {
                sb.Append(';');
            }

            sb.Append(pair.Key.ToString(CultureInfo.InvariantCulture)).Append(',');
            sb.Append(pair.Value.AMOUNT.ToString(CultureInfo.InvariantCulture)).Append(',');
            sb.Append(pair.Value.EVT.ToString(CultureInfo.InvariantCulture)).Append(',');
            sb.Append(pair.Value.PHOTO.ToString(CultureInfo.InvariantCulture));
        }

        PlayerPrefs.SetString("EndData", sb.ToString());
        PlayerPrefs.Save();

        Debug.Log("save");
    }

    Dictionary<int, EndingInfo> ParseEndDB(string serialized) {
        Dictionary<int, EndingInfo> result = new Dictionary<int, EndingInfo>();

        if (string.IsNullOrEmpty(serialized)) {
            return result;
        }

        string[] entries = serialized.Split(';');

        foreach (string entry in entries) {
            string[] values = entry.Split(',');

            // An entry without exactly four fields, or with any non-integer field, is skipped
            // rather than failing the whole load. If a key repeats, the later entry replaces the
            // earlier one.
            if (values.Length != 4) {
                continue;
            }

            int key, amount, evt, photo;

            if (!int.TryParse(values[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out key)
                || !int.TryParse(values[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out amount)
                || !int.TryParse(values[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out evt)
                || !int.TryParse(values[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out photo)) {
                continue;
            }

            EndingInfo info = new EndingInfo();
            info.ID = key;
            info.AMOUNT = amount;
            info.EVT = evt;
            info.PHOTO = photo;

            result[key] = info;
        }

        return result;
    }
}
