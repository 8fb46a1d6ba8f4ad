using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;

/// <summary>
/// At start, loads EndData.xml from the app's assets and registers each child element as one
/// ending.
/// </summary>
public class EndingDataParse : MonoBehaviour {
    string m_strName = "EndData.xml";

    void Start() {
        StartCoroutine(Process());
    }

    void Update() {

    }

    IEnumerator Process() {
        string strPath = string.Empty;
        strPath = "jar:file://" + Application.dataPath + "!/assets/" + m_strName;

        WWW www = new WWW(strPath);

        yield return www;

        Interpret(www.text);
    }

    void Interpret(string _strSource) {
        StringReader srMemory = new StringReader(_strSource);

        // Skips the first character before parsing. If that fails, the whole text is parsed
        // instead, and this second attempt is not caught.
        srMemory.Read();

        XmlNodeList xmlNodeList = null;
        XmlDocument xmlDocument = new XmlDocument();
        // A null resolver stops the XmlDocument from fetching external DTDs or entities.
        xmlDocument.XmlResolver = null;

        try {
            xmlDocument.LoadXml(srMemory.ReadToEnd());
        }
        catch (System.Exception e) {
            xmlDocument.LoadXml(_strSource);
            Debug.Log(e);
        }

        // This path is relative to the document node, so it matches only a root element named
        // Item_Monster.
        xmlNodeList = xmlDocument.SelectNodes("Item_Monster");

        foreach (XmlNode node in xmlNodeList) {
            if (node.Name.Equals("Item_Monster") == true && node.HasChildNodes == true) {
                //node 하위의 자식 노드들
                foreach (XmlNode dataNode in node.ChildNodes) {
                    EndingInfo cInfo = new EndingInfo();

                    // Every attribute is required. A missing attribute or a non-integer value
                    // throws, which stops all remaining entries from loading.
                    cInfo.ID = int.Parse(dataNode.Attributes.GetNamedItem("id").Value);
                    cInfo.AMOUNT = int.Parse(dataNode.Attributes.GetNamedItem("amount").Value);
                    cInfo.NAME = dataNode.Attributes.GetNamedItem("name").Value;
                    cInfo.EVT = int.Parse(dataNode.Attributes.GetNamedItem("evt").Value);
                    cInfo.PHOTO = int.Parse(dataNode.Attributes.GetNamedItem("photo").Value);
                    cInfo.POWER = int.Parse(dataNode.Attributes.GetNamedItem("power").Value);
                    cInfo.CHARM = int.Parse(dataNode.Attributes.GetNamedItem("charm").Value);
                    cInfo.INT = int.Parse(dataNode.Attributes.GetNamedItem("int").Value);
                    cInfo.GAMSU = int.Parse(dataNode.Attributes.GetNamedItem("gamsu").Value);
                    cInfo.IMG = dataNode.Attributes.GetNamedItem("img").Value;
                    cInfo.END = int.Parse(dataNode.Attributes.GetNamedItem("end").Value);
                    cInfo.ENDTEXT = dataNode.Attributes.GetNamedItem("endtext").Value;

                    EndingDataManager.INSTANCE.AddItem(cInfo);
                }
            }
        }
    }
}
