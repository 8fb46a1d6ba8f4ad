using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;

public class HouseItemDataParse : MonoBehaviour {
    string m_strName = "HouseItemData.xml";

    void Start() {
        StartCoroutine(Process());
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

        srMemory.Read();

        XmlNodeList xmlNodeList = null;
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;

        try {
            xmlDocument.LoadXml(srMemory.ReadToEnd());
        }
        catch (System.Exception e) {
            xmlDocument.LoadXml(_strSource);
            Debug.Log(e);
        }

        xmlNodeList = xmlDocument.SelectNodes("Item_Monster");

        foreach (XmlNode node in xmlNodeList) {
            if (node.Name.Equals("Item_Monster") == true && node.HasChildNodes == true) {
                //node 하위의 자식 노드들
                foreach (XmlNode dataNode in node.ChildNodes) {
                    HouseItemInfo cInfo = new HouseItemInfo();

                    cInfo.ID = int.Parse(dataNode.Attributes.GetNamedItem("id").Value);
                    cInfo.TYPE = int.Parse(dataNode.Attributes.GetNamedItem("type").Value);
                    cInfo.USE = int.Parse(dataNode.Attributes.GetNamedItem("use").Value);
                    cInfo.AMOUNT = int.Parse(dataNode.Attributes.GetNamedItem("amount").Value);
                    cInfo.IMG = dataNode.Attributes.GetNamedItem("img").Value;
                    cInfo.ICON = dataNode.Attributes.GetNamedItem("icon").Value;
                    cInfo.NAME = dataNode.Attributes.GetNamedItem("name").Value;

                    HouseItemDataManager.INSTANCE.AddItem(cInfo);
                }
            }
        }
    }
}
