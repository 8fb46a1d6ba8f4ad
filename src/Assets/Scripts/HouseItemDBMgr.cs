using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class HouseItemDBMgr : MonoBehaviour {
    public static bool saveData;
    public static bool loadData;

    void Start() {
        saveData = false;
    }

    void Update() {
        if (saveData) {
            SaveData();
            saveData = false;
        }

        if (loadData) {
            LoadData();
            loadData = false;
        }
    }

    // 보유(amount)와 사용(use)만 저장: "id,amount,use;..."
    void LoadData() {
        if (PlayerPrefs.HasKey("HouseItemData")) {
            foreach (string entry in PlayerPrefs.GetString("HouseItemData").Split(';')) {
                string[] values = entry.Split(',');
                int key, amount, use;

                if (values.Length != 3
                    || !int.TryParse(values[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out key)
                    || !int.TryParse(values[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out amount)
                    || !int.TryParse(values[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out use)
                    || !GM.HouseItemDB.ContainsKey(key)) {
                    continue;
                }

                GM.HouseItemDB[key].AMOUNT = amount;
                GM.HouseItemDB[key].USE = use;
            }
        }
    }

    void SaveData() {
        StringBuilder sb = new StringBuilder();

        foreach (KeyValuePair<int, HouseItemInfo> pair in GM.HouseItemDB) {
            if (sb.Length > 0) {
                sb.Append(';');
            }

            sb.Append(pair.Key.ToString(CultureInfo.InvariantCulture)).Append(',');
            sb.Append(pair.Value.AMOUNT.ToString(CultureInfo.InvariantCulture)).Append(',');
            sb.Append(pair.Value.USE.ToString(CultureInfo.InvariantCulture));
        }

        PlayerPrefs.SetString("HouseItemData", sb.ToString());
        PlayerPrefs.Save();
    }
}
