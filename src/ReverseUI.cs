/*
 * Mirrors a UI hierarchy left to right once, in Awake: each descendant of this object gets its
 * anchors flipped about the centre, its anchored x position negated and any left or right text
 * alignment swapped. Direct children are handled by Reverse and deeper levels by the recursive
 * ReverseChild with identical steps. Children added after Awake are not mirrored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class ReverseUI : MonoBehaviour
{
    GameObject panel;
    /// <summary>
    /// Holds only the direct children, filled by InitComponent, which must run before Reverse.
    /// </summary>
    List<GameObject> Allchildrens = new List<GameObject>();

    void Awake()
    {
        InitComponent();
        Reverse();
    }

    void InitComponent()
    {
        panel = gameObject;
        foreach (Transform child in panel.transform)
        {
            Allchildrens.Add(child.transform.gameObject);
        }
    }

    void Reverse()
    {
        foreach (var child in Allchildrens)
        {
            Vector2 anchorMin = child.GetComponent<RectTransform>().anchorMin;
            Vector2 anchorMax = child.GetComponent<RectTransform>().anchorMax;

            // Maps x to 1 - x, so a point anchor at 0.2 moves to 0.8.
            anchorMin = new Vector2(System.Math.Abs(1 - anchorMin.x), anchorMin.y);
            anchorMax = new Vector2(System.Math.Abs(1 - anchorMax.x), anchorMax.y);

            // After the flip a range anchor comes out with min above max, e.g. 0.1-0.7 becomes
            // 0.9-0.3, so flipping back restores 0.1-0.7; only anchors with equal min and max stay
            // mirrored.
            if (anchorMin.x > anchorMax.x)
            {
                anchorMin = new Vector2(System.Math.Abs(1 - anchorMin.x), anchorMin.y);
                anchorMax = new Vector2(System.Math.Abs(1 - anchorMax.x), anchorMax.y);
            }
            child.GetComponent<RectTransform>().anchorMin = anchorMin;
            child.GetComponent<RectTransform>().anchorMax = anchorMax;

            Vector2 newPos = child.GetComponent<RectTransform>().anchoredPosition;
            // Negating x mirrors the offset from the anchors, e.g. 100 becomes -100; the pivot is
            // left unchanged.
            newPos.x = -newPos.x;
            child.GetComponent<RectTransform>().anchoredPosition = newPos;

            UnityEngine.UI.Text text = child.GetComponent<UnityEngine.UI.Text>();
            if (text != null)
            {
                MyTextAlignment(ref text);
            }           

            // Descends so grandchildren and everything below receive the same mirroring.
            ReverseChild(child);
        }
    }

    /// <summary>
    /// Swaps Left and Right within the upper, middle and lower rows; centred alignments stay as
    /// they are.
    /// </summary>
    void MyTextAlignment(ref UnityEngine.UI.Text text)
    {
        switch (text.alignment)
        {
            case TextAnchor.UpperLeft:
                text.alignment = TextAnchor.UpperRight;
                break;
            case TextAnchor.UpperRight:
                text.alignment = TextAnchor.UpperLeft;
                break;
            case TextAnchor.MiddleLeft:
                text.alignment = TextAnchor.MiddleRight;
                break;
            case TextAnchor.MiddleRight:
                text.alignment = TextAnchor.MiddleLeft;
                break;
            case TextAnchor.LowerLeft:
                text.alignment = TextAnchor.LowerRight;
                break;
            case TextAnchor.LowerRight:
                text.alignment = TextAnchor.LowerLeft;
                break;
        }
    }

    string ReverseString(string str)
    {
        char[] chars = str.ToCharArray();
        Array.Reverse(chars);
        str = new string(chars);
        return str;
    }

    /// <summary>
    /// Mirrors every child of child, then recurses into each, so the whole subtree is covered
    /// depth-first; an object with no children ends the recursion.
    /// </summary>
    void ReverseChild(GameObject child)
    {

        bool isNotNull = true;

        // Children are copied into a list first and then processed in hierarchy order.
        List<GameObject> chilrenList = new List<GameObject>();
        foreach (Transform sonChild in child.transform)
        {
            if (sonChild == null)
            {
                isNotNull = false;
            }
            else
            {
                isNotNull = true;
                chilrenList.Add(sonChild.transform.gameObject);
            }
        }

        foreach (var sonChild in chilrenList)
        {
            Vector2 anchorMin = sonChild.GetComponent<RectTransform>().anchorMin;
            Vector2 anchorMax = sonChild.GetComponent<RectTransform>().anchorMax;

            anchorMin = new Vector2(System.Math.Abs(1 - anchorMin.x), anchorMin.y);
            anchorMax = new Vector2(System.Math.Abs(1 - anchorMax.x), anchorMax.y);

            if (anchorMin.x > anchorMax.x)
            {
                anchorMin = new Vector2(System.Math.Abs(1 - anchorMin.x), anchorMin.y);
                anchorMax = new Vector2(System.Math.Abs(1 - anchorMax.x), anchorMax.y);
            }
            sonChild.GetComponent<RectTransform>().anchorMin = anchorMin;
            sonChild.GetComponent<RectTransform>().anchorMax = anchorMax;

            Vector2 newPos = sonChild.GetComponent<RectTransform>().anchoredPosition;
            newPos.x = -newPos.x;
            sonChild.GetComponent<RectTransform>().anchoredPosition = newPos;

            UnityEngine.UI.Text text = sonChild.GetComponent<UnityEngine.UI.Text>();
            if (null != text)
            {
                MyTextAlignment(ref text);
            }

            ReverseChild(sonChild);
        }

        if (!isNotNull)
            return;
    }
}
