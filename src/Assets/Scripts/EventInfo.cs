/*
 * Plain data record for one event, identified by ID and TYPE. It carries text, result, image and
 * reward fields for numbered entries 1 to 3, plus a fourth talk image. Each property simply reads
 * or writes its backing field, with no checks or conversion.
 */
using UnityEngine;

[System.Serializable]
public class EventInfo {
    /// <summary>
    /// Fields that are never assigned keep C# defaults, so unset strings read as null and unset
    /// ints as 0.
    /// </summary>
    private int m_nID;
    private int m_nType;
    private string m_strEvt1_text;
    private string m_strEvt2_text;
    private string m_strEvt3_text;

    private string m_strEvt1_1_text;
    private string m_strEvt1_2_text;

    private string m_strEvt2_1_text;
    private string m_strEvt2_2_text;

    private string m_strEvt3_1_text;
    private string m_strEvt3_2_text;

    private string m_strEvt1_result;
    private string m_strEvt2_result;

    private string m_strEvt3_result1;
    private string m_strEvt3_result2;

    private string m_strEvt1_result_img;
    private string m_strEvt2_result_img;

    private string m_strEvt3_result1_img;
    private string m_strEvt3_result2_img;

    private string m_strEvt1_talk_img;
    private string m_strEvt2_talk_img;
    private string m_strEvt3_talk_img;
    private string m_strEvt4_talk_img;

    private int m_nEvt1_reward;
    private int m_nEvt2_reward;
    private int m_nEvt3_1_reward;
    private int m_nEvt3_2_reward;

    private int m_nB_Type;

    /// <summary>
    /// ID is the key that EventDataManager.AddItem files this record under, so two records with the
    /// same ID cannot both be stored there.
    /// </summary>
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
    public string EVT1_TEXT {
        get {
            return m_strEvt1_text;
        }
        set {
            m_strEvt1_text = value;
        }
    }
    public string EVT2_TEXT {
        get {
            return m_strEvt2_text;
        }
        set {
            m_strEvt2_text = value;
        }
    }
    public string EVT3_TEXT {
        get {
            return m_strEvt3_text;
        }
        set {
            m_strEvt3_text = value;
        }
    }
    /// <summary>
    /// Each of entries 1 to 3 has a pair of sub-texts, numbered _1 and _2, alongside its main text.
    /// </summary>
    public string EVT1_1_TEXT {
        get {
            return m_strEvt1_1_text;
        }
        set {
            m_strEvt1_1_text = value;
        }
    }
    public string EVT1_2_TEXT {
        get {
            return m_strEvt1_2_text;
        }
        set {
            m_strEvt1_2_text = value;
        }
    }
    public string EVT2_1_TEXT {
        get {
            return m_strEvt2_1_text;
        }
        set {
            m_strEvt2_1_text = value;
        }
    }
    public string EVT2_2_TEXT {
        get {
            return m_strEvt2_2_text;
        }
        set {
            m_strEvt2_2_text = value;
        }
    }

    public string EVT3_1_TEXT {
        get {
            return m_strEvt3_1_text;
        }
        set {
            m_strEvt3_1_text = value;
        }
    }
    public string EVT3_2_TEXT {
        get {
            return m_strEvt3_2_text;
        }
        set {
            m_strEvt3_2_text = value;
        }
    }
    /// <summary>
    /// Entries 1 and 2 each have one result, one result image and one reward. Entry 3 has two of
    /// each, numbered 1 and 2.
    /// </summary>
    public string EVT1_RESULT {
        get {
            return m_strEvt1_result;
        }
        set {
            m_strEvt1_result = value;
        }
    }
    public string EVT2_RESULT {
        get {
            return m_strEvt2_result;
        }
        set {
            m_strEvt2_result = value;
        }
    }
    public string EVT3_RESULT1 {
        get {
            return m_strEvt3_result1;
        }
        set {
            m_strEvt3_result1 = value;
        }
    }
    public string EVT3_RESULT2 {
        get {
            return m_strEvt3_result2;
        }
        set {
            m_strEvt3_result2 = value;
        }
    }
    public string EVT1_RESULT_IMG {
        get {
            return m_strEvt1_result_img;
        }
        set {
            m_strEvt1_result_img = value;
        }
    }
    public string EVT2_RESULT_IMG {
        get {
            return m_strEvt2_result_img;
        }
        set {
            m_strEvt2_result_img = value;
        }
    }
    public string EVT3_RESULT1_IMG {
        get {
            return m_strEvt3_result1_img;
        }
        set {
            m_strEvt3_result1_img = value;
        }
    }
    public string EVT3_RESULT2_IMG {
        get {
            return m_strEvt3_result2_img;
        }
        set {
            m_strEvt3_result2_img = value;
        }
    }
    /// <summary>
    /// There are four talk images, one more than every other numbered group.
    /// </summary>
    public string EVT1_TALK_IMG {
        get {
            return m_strEvt1_talk_img;
        }
        set {
            m_strEvt1_talk_img = value;
        }
    }
    public string EVT2_TALK_IMG {
        get {
            return m_strEvt2_talk_img;
        }
        set {
            m_strEvt2_talk_img = value;
        }
    }
    public string EVT3_TALK_IMG {
        get {
            return m_strEvt3_talk_img;
        }
        set {
            m_strEvt3_talk_img = value;
        }
    }
    public string EVT4_TALK_IMG {
        get {
            return m_strEvt4_talk_img;
        }
        set {
            m_strEvt4_talk_img = value;
        }
    }
    /// <summary>
    /// Rewards are plain ints and read as 0 when never set.
    /// </summary>
    public int EVT1_REWARD {
        get {
            return m_nEvt1_reward;
        }
        set {
            m_nEvt1_reward = value;
        }
    }
    public int EVT2_REWARD {
        get {
            return m_nEvt2_reward;
        }
        set {
            m_nEvt2_reward = value;
        }
    }
    public int EVT3_1_REWARD {
        get {
            return m_nEvt3_1_reward;
        }
        set {
            m_nEvt3_1_reward = value;
        }
    }
    public int EVT3_2_REWARD {
        get {
            return m_nEvt3_2_reward;
        }
        set {
            m_nEvt3_2_reward = value;
        }
    }
    /// <summary>
    /// B_TYPE is an int separate from TYPE, and both are stored exactly as given.
    /// </summary>
    public int B_TYPE {
        get {
            return m_nB_Type;
        }
        set {
            m_nB_Type = value;
        }
    }
}
