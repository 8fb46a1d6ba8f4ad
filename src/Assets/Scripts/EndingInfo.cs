/*
 * Plain data record for one ending; every property reads or writes its private field with no
 * checks.
 */
using UnityEngine;

[System.Serializable]
public class EndingInfo {
    private int m_nID;
    private int m_nAmount;
    private string m_strName;
    private int m_nEvt;
    private int m_nPhoto;
    private int m_nPower;
    private int m_nCharm;
    private int m_nInt;
    private int m_nGamsu;
    private string m_strImg;
    private int m_nEnd;
    private string m_strEndText;

    /// <summary>
    /// ID is the key that EndingDataManager and EndDBMgr store records under, and EndMgr uses the
    /// picked ID directly as a GM.EndDB key.
    /// </summary>
    public int ID {
        get {
            return m_nID;
        }
        set {
            m_nID = value;
        }
    }
    /// <summary>
    /// AMOUNT, EVT and PHOTO are the only fields EndDBMgr saves. EndMgr sets AMOUNT to 1 on
    /// restart, and EndObjMgr sets EVT to 1.
    /// </summary>
    public int AMOUNT {
        get {
            return m_nAmount;
        }
        set {
            m_nAmount = value;
        }
    }
    public string NAME {
        get {
            return m_strName;
        }
        set {
            m_strName = value;
        }
    }
    public int EVT {
        get {
            return m_nEvt;
        }
        set {
            m_nEvt = value;
        }
    }
    public int PHOTO {
        get {
            return m_nPhoto;
        }
        set {
            m_nPhoto = value;
        }
    }
    /// <summary>
    /// POWER, CHARM, INT and GAMSU are thresholds that EndMgr checks with &lt;= against the
    /// player's stats.
    /// </summary>
    public int POWER {
        get {
            return m_nPower;
        }
        set {
            m_nPower = value;
        }
    }
    public int CHARM {
        get {
            return m_nCharm;
        }
        set {
            m_nCharm = value;
        }
    }
    public int INT {
        get {
            return m_nInt;
        }
        set {
            m_nInt = value;
        }
    }
    public int GAMSU {
        get {
            return m_nGamsu;
        }
        set {
            m_nGamsu = value;
        }
    }
    public string IMG {
        get {
            return m_strImg;
        }
        set {
            m_strImg = value;
        }
    }
    /// <summary>
    /// Holds a count from 0 to 4 of the thresholds met, rebuilt by EndMgr and reset to 0 after each
    /// pick.
    /// </summary>
    public int END {
        get {
            return m_nEnd;
        }
        set {
            m_nEnd = value;
        }
    }
    public string ENDTEXT {
        get {
            return m_strEndText;
        }
        set {
            m_strEndText = value;
        }
    }
}
