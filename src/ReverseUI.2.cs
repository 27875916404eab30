/*
 * Mirrors a UI hierarchy horizontally in Awake, before any Start runs. Each direct child, and then
 * every descendant through ReverseChild, has its anchors reflected across its parent, its anchored
 * x negated and any Text alignment swapped between left and right. Unlike ArabReverse, it does not
 * check the language or change scales.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ReverseUI : MonoBehaviour
{
	private void Awake()
	{
		InitComponent();
		Reverse();
	}

	private void InitComponent()
	{
		panel = base.gameObject;
		// Only direct children are recorded; deeper levels are handled recursively.
		foreach (Transform childTransform in panel.transform)
		{
			Allchildrens.Add(childTransform.transform.gameObject);
		}
	}

	private void Reverse()
	{
		foreach (GameObject child in Allchildrens)
		{
			// Every child must have a RectTransform, or GetComponent returns null and the member
			// access throws.
			Vector2 anchorMin = child.GetComponent<RectTransform>().anchorMin;
			Vector2 anchorMax = child.GetComponent<RectTransform>().anchorMax;
			// Each anchor x becomes |1 - x|, so a point anchor at 0.2 moves to 0.8.
			anchorMin = new Vector2(Math.Abs(1f - anchorMin.x), anchorMin.y);
			anchorMax = new Vector2(Math.Abs(1f - anchorMax.x), anchorMax.y);
			if (anchorMin.x > anchorMax.x)
			{
				anchorMin = new Vector2(Math.Abs(1f - anchorMin.x), anchorMin.y);
				anchorMax = new Vector2(Math.Abs(1f - anchorMax.x), anchorMax.y);
			}
			child.GetComponent<RectTransform>().anchorMin = anchorMin;
			child.GetComponent<RectTransform>().anchorMax = anchorMax;
			Vector2 anchoredPosition = child.GetComponent<RectTransform>().anchoredPosition;
			// Negating anchoredPosition.x puts the child the same distance from its mirrored
			// anchor, on the other side.
			anchoredPosition.x = 0f - anchoredPosition.x;
			child.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
			Text text = child.GetComponent<Text>();
			if (text != null)
			{
				MyTextAlignment(ref text);
			}
			ReverseChild(child);
		}
	}

	/// <summary>
	/// Swaps left and right in both directions and leaves centred alignments alone, so applying it
	/// twice restores the original.
	/// </summary>
	private void MyTextAlignment(ref Text text)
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

	/// <summary>
	/// Reverses the characters, so "abc" becomes "cba".
	/// </summary>
	private string ReverseString(string str)
	{
		char[] chars = str.ToCharArray();
		Array.Reverse(chars);
		str = new string(chars);
		return str;
	}

	private void ReverseChild(GameObject child)
	{
		List<GameObject> childObjects = new List<GameObject>();
		// Null children are skipped, and all children are listed before any is processed, so each
		// is mirrored and then descended into in turn.
		foreach (Transform childTransform in child.transform)
		{
			if (childTransform == null)
			{
				continue;
			}
			childObjects.Add(childTransform.transform.gameObject);
		}
		foreach (GameObject childObject in childObjects)
		{
			Vector2 anchorMin = childObject.GetComponent<RectTransform>().anchorMin;
			Vector2 anchorMax = childObject.GetComponent<RectTransform>().anchorMax;
			anchorMin = new Vector2(Math.Abs(1f - anchorMin.x), anchorMin.y);
			anchorMax = new Vector2(Math.Abs(1f - anchorMax.x), anchorMax.y);
			if (anchorMin.x > anchorMax.x)
			{
				anchorMin = new Vector2(Math.Abs(1f - anchorMin.x), anchorMin.y);
				anchorMax = new Vector2(Math.Abs(1f - anchorMax.x), anchorMax.y);
			}
			childObject.GetComponent<RectTransform>().anchorMin = anchorMin;
			childObject.GetComponent<RectTransform>().anchorMax = anchorMax;
			Vector2 anchoredPosition = childObject.GetComponent<RectTransform>().anchoredPosition;
			anchoredPosition.x = 0f - anchoredPosition.x;
			childObject.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
			Text text = childObject.GetComponent<Text>();
			if (null != text)
			{
				MyTextAlignment(ref text);
			}
			ReverseChild(childObject);
		}
	}
}
