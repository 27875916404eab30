/*
 * Mirrors a UI hierarchy for right-to-left layout, but only when the device language is Arabic.
 * Start flips the host panel's x scale, records its direct children and passes each to ResetForm,
 * which walks the tree through FormChange and ResetChild; RefreshChildren sends a later object
 * down the same walk. An IsSpecialInArab component on a node steers the walk, and its
 * HasMakeChange flag stops a marked node from being processed twice. Text nodes get their
 * alignment swapped and their x scale negated again, so under the mirrored panel the glyphs still
 * read forward.
 */
using SLua;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CustomLuaClass]
public partial class ArabReverse : MonoBehaviour
{
	/// <summary>
	/// Applies the same per-node mirroring to an object added after Start; the panel itself is not
	/// flipped again here.
	/// </summary>
	public void RefreshChildren(GameObject newObj)
	{
		SystemLanguage systemLanguage = CSharpUtils.GetDeviceSysLanguage();
		switch (systemLanguage)
		{
		case SystemLanguage.Arabic:
		{
			ResetForm(newObj);
			break;
		}
		}
	}

	private void Start()
	{
		SystemLanguage systemLanguage = CSharpUtils.GetDeviceSysLanguage();
		switch (systemLanguage)
		{
		case SystemLanguage.Arabic:
		{
			InitPanel();
			InitChildren();
			Reverse();
			break;
		}
		}
	}

	private void InitPanel()
	{
		panel = base.gameObject;
		if (panel.GetComponent<RectTransform>() != null)
		{
			// Only a UI panel is flipped; negating x mirrors every child about the panel's pivot.
			Vector3 localScale = panel.transform.localScale;
			panel.transform.localScale = new Vector3(0f - localScale.x, localScale.y, localScale.z);
		}
	}

	private void InitChildren()
	{
		// Only direct children are recorded; deeper nodes are reached through ResetChild's
		// recursion.
		foreach (Transform childTransform in panel.transform)
		{
			children.Add(childTransform.gameObject);
		}
	}

	private void Reverse()
	{
		foreach (GameObject child in children)
		{
			ResetForm(child);
		}
	}

	private void ResetForm(GameObject gameObj)
	{
		// A marked node is processed once, while an unmarked node is processed on every call;
		// ChangeScale's sign check and the one-way left-to-right alignment swap keep a repeat pass
		// from undoing the first.
		if (gameObj.GetComponent<IsSpecialInArab>() != null && !gameObj.GetComponent<IsSpecialInArab>().HasMakeChange)
		{
			FormChange(gameObj);
			gameObj.GetComponent<IsSpecialInArab>().HasMakeChange = true;
		}
		else
		{
			if (gameObj.GetComponent<IsSpecialInArab>() != null && gameObj.GetComponent<IsSpecialInArab>().HasMakeChange)
			{
				return;
			}
			FormChange(gameObj);
		}
	}

	private void FormChange(GameObject gameObj)
	{
		// TextAlignForce swaps alignment in both directions and still recurses into the children.
		if (gameObj.GetComponent<IsSpecialInArab>() != null && gameObj.GetComponent<IsSpecialInArab>().TextAlignForce)
		{
			ChangeTextAlignment(gameObj, true);
			ResetChild(gameObj);
			return;
		}
		// A marked Image or BoxCollider node is only flipped in scale and its children are not
		// visited, so they are mirrored only through the parent's scale.
		if (gameObj.GetComponent<IsSpecialInArab>() != null && (gameObj.GetComponent<Image>() != null || gameObj.GetComponent<BoxCollider>() != null))
		{
			ChangeScale(gameObj);
		}
		else
		{
			ChangeTextAlignment(gameObj, false);
			ResetChild(gameObj);
		}
	}

	private void ResetChild(GameObject gameObj)
	{
		List<GameObject> childObjects = new List<GameObject>();
		// Children are copied to a list before recursing, so the walk covers the children present
		// when the call began.
		foreach (Transform childTransform in gameObj.transform)
		{
			childObjects.Add(childTransform.transform.gameObject);
		}
		foreach (GameObject childObject in childObjects)
		{
			ResetForm(childObject);
		}
	}

	private void ChangeTextAlignment(GameObject gameObj, bool forceCHangeAlign)
	{
		Text text = gameObj.GetComponent<Text>();
		if (text != null)
		{
			// Left alignments always become Right; Right alignments become Left only when forced;
			// centred ones are left as they are.
			switch (text.alignment)
			{
			case TextAnchor.LowerLeft:
				text.alignment = TextAnchor.LowerRight;
				break;
			case TextAnchor.UpperLeft:
				text.alignment = TextAnchor.UpperRight;
				break;
			case TextAnchor.MiddleLeft:
				text.alignment = TextAnchor.MiddleRight;
				break;
			case TextAnchor.MiddleRight:
				if (forceCHangeAlign)
				{
					text.alignment = TextAnchor.MiddleLeft;
				}
				break;
			case TextAnchor.UpperRight:
				if (forceCHangeAlign)
				{
					text.alignment = TextAnchor.UpperLeft;
				}
				break;
			case TextAnchor.LowerRight:
				if (forceCHangeAlign)
				{
					text.alignment = TextAnchor.LowerLeft;
				}
				break;
			}
			// ScaleDontReverse keeps the scale and only mirrors the pivot and, with
			// PositionChange, the anchors and position.
			if (gameObj.GetComponent<IsSpecialInArab>() != null && gameObj.GetComponent<IsSpecialInArab>().ScaleDontReverse)
			{
				ChangePosition(gameObj, gameObj.GetComponent<RectTransform>().pivot);
			}
			else
			{
				ChangeScale(gameObj);
			}
		}
	}

	private void ChangeScale(GameObject gameObj)
	{
		if (gameObj.GetComponent<RectTransform>() != null)
		{
			Vector3 localScale = gameObj.GetComponent<RectTransform>().localScale;
			// A non-positive x scale counts as already flipped, so a second pass cannot flip it
			// back.
			if (localScale.x <= 0f)
			{
				return;
			}
			// Pivot x is set to 0.5 for the flip and then replaced by the mirror of the original:
			// a pivot of (0, 1) becomes (0.5, 1) here and (1, 1) in ChangePosition.
			Vector2 pivot = gameObj.GetComponent<RectTransform>().pivot;
			gameObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, pivot.y);
			Vector3 scale = gameObj.transform.localScale;
			gameObj.transform.localScale = new Vector3(0f - scale.x, scale.y, scale.z);
			ChangePosition(gameObj, pivot);
		}
		else if (gameObj.GetComponent<Transform>() != null && !(gameObj.GetComponent<Transform>().localScale.x <= 0f))
		{
			Vector3 scale = gameObj.transform.localScale;
			gameObj.transform.localScale = new Vector3(0f - scale.x, scale.y, scale.z);
		}
	}

	private void ChangePosition(GameObject gameObj, Vector2 pivot)
	{
		if (gameObj.GetComponent<RectTransform>() != null)
		{
			gameObj.GetComponent<RectTransform>().pivot = new Vector2(1f - pivot.x, pivot.y);
			if (gameObj.GetComponent<IsSpecialInArab>() != null && gameObj.GetComponent<IsSpecialInArab>().PositionChange)
			{
				Vector3 localPosition = gameObj.GetComponent<RectTransform>().localPosition;
				Vector2 anchorMin = gameObj.GetComponent<RectTransform>().anchorMin;
				Vector2 anchorMax = gameObj.GetComponent<RectTransform>().anchorMax;
				// Anchors are reflected across the parent and swapped if out of order: min 0.2 and
				// max 0.6 become 0.8 and 0.4, then 0.4 and 0.8.
				anchorMin = new Vector2(Math.Abs(1f - anchorMin.x), anchorMin.y);
				anchorMax = new Vector2(Math.Abs(1f - anchorMax.x), anchorMax.y);
				if (anchorMin.x > anchorMax.x)
				{
					float temp = 0f;
					temp = anchorMin.x;
					anchorMin.x = anchorMax.x;
					anchorMax.x = temp;
				}
				gameObj.GetComponent<RectTransform>().anchorMin = anchorMin;
				gameObj.GetComponent<RectTransform>().anchorMax = anchorMax;
				// Local x is negated so the node sits on the opposite side of its parent's origin.
				gameObj.GetComponent<RectTransform>().localPosition = new Vector3(0f - localPosition.x, localPosition.y, localPosition.z);
			}
		}
	}
}
