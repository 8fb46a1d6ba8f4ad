using UnityEngine;

[System.Serializable]
public class HouseItemInfo {
    private int m_nID;
    private int m_nType;
    private int m_nUse;
    private int m_nAmount;
    private string m_strImg;
    private string m_strIcon;
    private string m_strName;

    public int ID {
        get {
            return m_nID;
        }
        set {
            m_nID = value;
        }
    }
    public int TYPE {
        get {
            return m_nType;
        }
        set {
            m_nType = value;
        }
    }
    public int USE {
        get {
            return m_nUse;
        }
        set {
            m_nUse = value;
        }
    }
    public int AMOUNT {
        get {
            return m_nAmount;
        }
        set {
            m_nAmount = value;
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
    public string ICON {
        get {
            return m_strIcon;
        }
        set {
            m_strIcon = value;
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
}
