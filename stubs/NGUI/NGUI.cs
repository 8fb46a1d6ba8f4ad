// Replacement for the NGUI widgets, tweens, localization and helpers that the game's scripts call.
// Nothing is drawn: widgets keep their text, sprite name, value and layout for the host's `show`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public int height = 100;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    // Sizes the widget to its sprite; without an atlas there is no size to take.
    public void MakePixelPerfect() { }
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIDrawCall
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public class UIPanel : MonoBehaviour
{
    public UIDrawCall.Clipping clipping;
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;
}

public class UIScrollView : MonoBehaviour
{
    // Back to the top: the panel's clip offset returns to zero.
    public void ResetPosition() { GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f); }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 4;

    // Lays the active children out in rows.
    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform.children.Where(t => t.gameObject.activeSelf))
        {
            child.localPosition = new Vector3(i % maxPerLine * cellWidth, -(i / maxPerLine) * cellHeight, 0f);
            i++;
        }
    }
}

public class UITextList : MonoBehaviour
{
    internal readonly List<string> lines = new List<string>();

    public void Add(string text) { lines.AddRange(text.Split('\n')); }
    public void Clear() { lines.Clear(); }
}

public class UILocalize : MonoBehaviour
{
    public string key;
}

// Resources/Localization.csv: a header KEY,Values_xx,... and a row a key.
public static class Localization
{
    static Dictionary<string, string[]> rows;
    static string[] header;
    static string current = "Values_en";

    static void Load()
    {
        if (rows != null) return;
        string[] lines = File.ReadAllLines(Path.Combine(Application.dataPath, "Resources", "Localization.csv"));
        header = lines[0].Split(',');
        rows = new Dictionary<string, string[]>();
        foreach (string line in lines.Skip(1).Where(l => l.Length > 0)) rows[line.Split(',')[0]] = line.Split(',');
    }

    // A language the file has no column for shows Values_en. A change re-texts each live localized label.
    public static string language
    {
        get { return current; }
        set
        {
            current = value;
            foreach (UILocalize loc in Engine.components.OfType<UILocalize>().ToList())
            {
                if (string.IsNullOrEmpty(loc.key)) continue;
                foreach (Component c in loc.gameObject.components)
                    if (c is UILabel label) label.text = Get(loc.key);
            }
        }
    }

    public static string Get(string key)
    {
        Load();
        string[] row;
        if (key == null || !rows.TryGetValue(key, out row)) return key;
        int col = Array.IndexOf(header, current);
        if (col < 0) col = Array.IndexOf(header, "Values_en");
        return col < row.Length ? row[col] : key;
    }
}

public abstract class UITweener : MonoBehaviour
{
    // Without frames to draw, a tween lands on its end at once.
    protected abstract void Sample(bool atEnd);

    public void ResetToBeginning() { Sample(false); }

    public void PlayForward()
    {
        enabled = true;
        Sample(true);
    }

    public void PlayReverse()
    {
        enabled = true;
        Sample(false);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(bool atEnd) { transform.localPosition = atEnd ? to : from; }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1f, 1f, 1f), to = new Vector3(1f, 1f, 1f);
    protected override void Sample(bool atEnd) { transform.localScale = atEnd ? to : from; }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to, value;
    protected override void Sample(bool atEnd) { value = atEnd ? to : from; }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f, value = 1f;
    protected override void Sample(bool atEnd) { value = atEnd ? to : from; }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        return go;
    }
}
