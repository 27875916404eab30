/*
 * Keeps a UI holder placed over a world-space point. Awake makes sure UIROOT has a "BuildRoot"
 * canvas with a low sort order. FindParent picks or creates this component's holder under it.
 * Every LateUpdate projects BuildPoint through the main camera and places the holder at that
 * screen spot in UICamera space. The component turns itself off once the holder is gone or empty.
 */
using UnityEngine;
using SLua;
using UnityEngine.UI;
using LuaInterface;
using AssemblyCSharp;

[CustomLuaClass]
public partial class UIFollow : MonoBehaviour
{
    void Awake()
    {
        GameObject obj = GameObject.Find("UIROOT/BuildRoot");
        // Only the first instance builds the shared BuildRoot; later ones find it and return.
        if (obj != null)
            return;

        GameObject buildRoot = new GameObject("BuildRoot");
        Canvas can = buildRoot.AddComponent<Canvas>();
        buildRoot.AddComponent<GraphicRaycaster>();

        buildRoot.transform.SetParent(GameObject.Find("UIROOT").transform, false);
        buildRoot.transform.SetAsLastSibling();
        buildRoot.transform.localScale = Vector3.one;
        buildRoot.transform.localPosition = Vector3.zero;
        buildRoot.layer = (int)LAYER.UI;

        can.overrideSorting = true;
        // Sort order -10 with overrideSorting draws these markers behind canvases with a higher
        // order.
        can.sortingOrder = -10;
    }

    void Start()
    {
        UICamera = GameObject.Find("UICamera").GetComponent<Camera>();
    }

	void LateUpdate () {
        if (isPause) {
            return;
        }
        if (Parent == null || Parent.transform.childCount==0)
        {
            // With no holder or nothing in it there is nothing to track, so the component disables
            // itself until re-enabled.
            enabled = false;
            return;
        }
        if (Camera.main!= null)
        {
            Vector2 point = Camera.main.WorldToScreenPoint(BuildPoint.position);
            // The screen point becomes viewport coordinates at depth 100 for UICamera; on a
            // 1920x1080 screen, pixel (960, 540) becomes (0.5, 0.5, 100).
            Vector3 point1 = UICamera.ViewportToWorldPoint(Vector3.right * (point.x / Screen.width) + Vector3.up * (point.y / Screen.height) + Vector3.forward * 100);
            // The holder moves only when CSharpUtils.EqualApproximately, with tolerance 0.05,
            // reports the new position as different.
            if (!CSharpUtils.EqualApproximately(point1, Parent.transform.position, 0.05f))
            {
                Parent.transform.position = point1;
            }
        }
       
	}

    public GameObject FindParent(string BuildName)
    {
        // Holders are named after the building plus "_uifollow", and an existing one is reused.
        BuildName += "_uifollow";
        GameObject obj = GameObject.Find("UIROOT");
        Transform Parent = obj.transform.Find("BuildRoot/" + BuildName);
        if (Parent != null)
        {
            this.Parent = Parent.gameObject;
            return Parent.gameObject;
        }

        GameObject UUObj = new GameObject(BuildName);
        UUObj.transform.SetParent(GameObject.Find("UINode(Clone)UIROOT").transform.Find("BuildRoot"));
        UUObj.transform.SetAsLastSibling();
        UUObj.transform.localPosition = Vector3.zero;
        UUObj.transform.localScale = Vector3.one;

        this.Parent = UUObj;

        return UUObj;
    }

    public void ResetOrder()
    {
        // Moving the holder to the first sibling draws it beneath the other holders under
        // BuildRoot.
        Parent.transform.SetAsFirstSibling();
    }
}
