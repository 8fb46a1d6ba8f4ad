using UnityEngine;

//외출 대화 리스트
public class ChatInput : MonoBehaviour
{
    public UITextList textList;

    public static string outActionText;
    public static bool textUpdate;
    public static bool textResetChk;

    void Update()
    {
        if (textUpdate)
        {
            textUpdate = false;
            textList.Add(outActionText);
        }

        if (textResetChk)
        {
            textResetChk = false;
            textList.Clear();
        }
    }
}
