/*
 * Shows full-screen fade overlays by adding one of four prefabs under the UI root whenever other
 * code sets a static flag. Update serves at most one fade per frame, in the order black out, black
 * in, white out, white in, so a later request waits a frame. Each fade first destroys the overlays
 * it made before, so FbObj holds at most one, and faObjDelete removes them without adding another.
 */
using UnityEngine;
using System.Collections.Generic;

public class FadeEffect : MonoBehaviour
{
    public GameObject _fadeoutBlack;
    public GameObject _fadeoutWhite;

    public GameObject _fadeinBlack;
    public GameObject _fadeinWhite;

    /// <summary>
    /// Overlays created here; this component destroys only objects in this list.
    /// </summary>
    List<GameObject> FbObj = new List<GameObject>();
    
    public static bool fadeOut_black;
    public static bool fadeIn_black;

    public static bool fadeOut_white;
    public static bool fadeIn_white;

    public static bool faObjDelete;

    public GameObject _uiRoot;
    
    // Use this for initialization
    void Start()
    {
        fadeIn_black = false;
        fadeOut_black = false;
        fadeOut_white = false;
        fadeIn_white = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Handled before the fade requests, so a delete and a new fade in the same frame end with
        // the new overlay showing.
        if (faObjDelete)
        {
            faObjDelete = false;
            for (int i = 0; FbObj.Count > i; i++)
            {
                // Unity's overloaded null check also skips overlays already destroyed elsewhere.
                if (FbObj[i] != null && FbObj[i].gameObject != null)
                {
                    DestroyImmediate(FbObj[i].gameObject);
                }
            }
            FbObj.Clear();
        }

        if (fadeOut_black)
        {
            fadeOut_black = false;
            FadeOutB1();
        }
        else if (fadeIn_black)
        {
            fadeIn_black = false;
            FadeInB1();
        }
        else if (fadeOut_white)
        {
            fadeOut_white = false;
            FadeOutW1();
        }
        else if (fadeIn_white)
        {
            fadeIn_white = false;
            FadeInW1();
        }
    }
    
    /// <summary>
    /// Destroying first stops repeated requests from stacking overlays, and DestroyImmediate
    /// removes the old one within this frame.
    /// </summary>
    void FadeOutB1()
    {
        for (int i = 0; FbObj.Count > i; i++)
        {
            if (FbObj[i] != null && FbObj[i].gameObject != null)
            {
                DestroyImmediate(FbObj[i].gameObject);
            }
        }
        FbObj.Clear();

        FadeOutBlack();
    }

    void FadeOutBlack()
    {
        // NGUITools.AddChild instantiates the prefab as a child of _uiRoot. The copy is activated
        // so it shows even when the prefab is stored inactive.
        GameObject go = NGUITools.AddChild(_uiRoot.gameObject, _fadeoutBlack);

        go.SetActive(true);
        FbObj.Add(go);
    }

    void FadeInB1()
    {
        for (int i = 0; FbObj.Count > i; i++)
        {
            if (FbObj[i] != null && FbObj[i].gameObject != null)
            {
                DestroyImmediate(FbObj[i].gameObject);
            }
        }
        FbObj.Clear();

        FadeInBlack();
    }

    void FadeInBlack()
    {
        GameObject go = NGUITools.AddChild(_uiRoot.gameObject, _fadeinBlack);

        go.SetActive(true);
        FbObj.Add(go);
    }


    void FadeOutW1()
    {
        for (int i = 0; FbObj.Count > i; i++)
        {
            if (FbObj[i] != null && FbObj[i].gameObject != null)
            {
                DestroyImmediate(FbObj[i].gameObject);
            }
        }
        FbObj.Clear();

        FadeOutWhite();
    }

    void FadeOutWhite()
    {
        GameObject go = NGUITools.AddChild(_uiRoot.gameObject, _fadeoutWhite);

        go.SetActive(true);
        FbObj.Add(go);
    }


    /// <summary>
    /// Same destroy-then-add order as the other fades, here with the white fade-in prefab.
    /// </summary>
    void FadeInW1()
    {
        for (int i = 0; FbObj.Count > i; i++)
        {
            if (FbObj[i] != null && FbObj[i].gameObject != null)
            {
                DestroyImmediate(FbObj[i].gameObject);
            }
        }
        FbObj.Clear();

        FadeInWhite();
    }

    void FadeInWhite()
    {
        GameObject go = NGUITools.AddChild(_uiRoot.gameObject, _fadeinWhite);

        go.SetActive(true);
        FbObj.Add(go);
    }
}
