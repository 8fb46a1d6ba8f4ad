/*
 * Loads event definitions from an XML file packed in the Android package and registers each one
 * with EventDataManager. Start launches a coroutine that fetches the file through WWW and waits
 * for it. It then hands the text to Interpret, which turns every child of the Item_Monster root
 * element into one EventInfo built from its attributes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class EventDataParse : MonoBehaviour
{    
    string m_strName = "EventData.xml";

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Process());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Process()
    {
        string strPath = string.Empty;
        strPath = "jar:file://" + Application.dataPath + "!/assets/" + m_strName;

        WWW www = new WWW(strPath);

        // Yielding the WWW object suspends the coroutine until the download finishes.
        yield return www;

        Interpret(www.text);
    }

    void Interpret(string _strSource)
    {
        System.IO.StringReader objStringReader = new System.IO.StringReader(_strSource);
        // Dropping the first character strips a leading byte-order mark. If that leaves text that
        // won't parse, as when the file starts directly with '<', the catch block parses the
        // untouched source.
        objStringReader.Read();

        XmlNodeList xmlNodelist = null;
        XmlDocument doc = new XmlDocument();

        try
        {
            doc.LoadXml(objStringReader.ReadToEnd());
        }
        catch (Exception e)
        {
            doc.LoadXml(_strSource);
            Debug.Log(e);
        }

        // A bare name selected from the document node matches only the root element, so the root
        // has to be named Item_Monster.
        xmlNodelist = doc.SelectNodes("Item_Monster");
        foreach (XmlNode node in xmlNodelist)
        {
            if (node.Name.Equals("Item_Monster"))
            {
                if (node.HasChildNodes)
                {
                    // Every child must be an element carrying all of the attributes below. A
                    // missing attribute makes GetNamedItem return null and the .Value read throw.
                    // A non-numeric value in an int field makes int.Parse throw. Either way,
                    // loading stops at that child.
                    foreach (XmlNode xml in node.ChildNodes)
                    {
                        EventInfo item = new EventInfo();
                        item.ID = int.Parse(xml.Attributes.GetNamedItem("id").Value);
                        item.TYPE = int.Parse(xml.Attributes.GetNamedItem("type").Value);
                        item.EVT1_TEXT = xml.Attributes.GetNamedItem("evt1_text").Value;
                        item.EVT2_TEXT = xml.Attributes.GetNamedItem("evt2_text").Value;
                        item.EVT3_TEXT = xml.Attributes.GetNamedItem("evt3_text").Value;
                        item.EVT1_1_TEXT = xml.Attributes.GetNamedItem("evt1_1_text").Value;
                        item.EVT1_2_TEXT = xml.Attributes.GetNamedItem("evt1_2_text").Value;
                        item.EVT2_1_TEXT = xml.Attributes.GetNamedItem("evt2_1_text").Value;
                        item.EVT2_2_TEXT = xml.Attributes.GetNamedItem("evt2_2_text").Value;
                        item.EVT3_1_TEXT = xml.Attributes.GetNamedItem("evt3_1_text").Value;
                        item.EVT3_2_TEXT = xml.Attributes.GetNamedItem("evt3_2_text").Value;
                        item.EVT1_RESULT = xml.Attributes.GetNamedItem("evt1_result").Value;
                        item.EVT2_RESULT = xml.Attributes.GetNamedItem("evt2_result").Value;
                        item.EVT3_RESULT1 = xml.Attributes.GetNamedItem("evt3_result1").Value;
                        item.EVT3_RESULT2 = xml.Attributes.GetNamedItem("evt3_result2").Value;
                        item.EVT1_RESULT_IMG = xml.Attributes.GetNamedItem("evt1_result_img").Value;
                        item.EVT2_RESULT_IMG = xml.Attributes.GetNamedItem("evt2_result_img").Value;
                        // The two third-stage result images are read from attributes named
                        // evt3_result_img and evt4_result_img.
                        item.EVT3_RESULT1_IMG = xml.Attributes.GetNamedItem("evt3_result_img").Value;
                        item.EVT3_RESULT2_IMG = xml.Attributes.GetNamedItem("evt4_result_img").Value;
                        item.EVT1_TALK_IMG = xml.Attributes.GetNamedItem("evt1_talk_img").Value;
                        item.EVT2_TALK_IMG = xml.Attributes.GetNamedItem("evt2_talk_img").Value;
                        item.EVT3_TALK_IMG = xml.Attributes.GetNamedItem("evt3_talk_img").Value;
                        item.EVT4_TALK_IMG = xml.Attributes.GetNamedItem("evt4_talk_img").Value;
                        item.EVT1_REWARD = int.Parse(xml.Attributes.GetNamedItem("evt1_reward").Value);
                        item.EVT2_REWARD = int.Parse(xml.Attributes.GetNamedItem("evt2_reward").Value);
                        item.EVT3_1_REWARD = int.Parse(xml.Attributes.GetNamedItem("evt3_1_reward").Value);
                        item.EVT3_2_REWARD = int.Parse(xml.Attributes.GetNamedItem("evt3_2_reward").Value);
                        item.B_TYPE = int.Parse(xml.Attributes.GetNamedItem("b_type").Value);

                        // These are the items GM.Start later fetches through
                        // EventDataManager.GetAllItems.
                        EventDataManager.INSTANCE.AddItem(item);
                    }
                }
            }            
        }
    }
}
