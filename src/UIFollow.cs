/*
 * Keeps a UI container over a world point. Each LateUpdate projects BuildPoint through the main
 * camera to screen space and moves Parent to the matching point in front of the UI camera. Awake
 * ensures a BuildRoot canvas exists under UIROOT. FindParent returns or creates a per-build
 * container under it. The static isPause stops following for every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;
using AssemblyCSharp;


[CustomLuaClass()]
public class UIFollow : MonoBehaviour {

    public Transform BuildPoint;
    public Camera UICamera;
    public GameObject Parent;

    //for follow pause
    public static bool isPause = false;    
    // Use this for initialization
    void Awake()
    {
        // When BuildRoot is already found, nothing else is done, so only one BuildRoot canvas is
        // created.
        GameObject buildRoot = GameObject.Find("UIROOT/BuildRoot");

        if(buildRoot != null)
        {
            return;
        }

        GameObject root = new GameObject("BuildRoot");
        Canvas temCa = root.AddComponent<Canvas>();
        GraphicRaycaster temGra = root.AddComponent<GraphicRaycaster>();
        root.transform.SetParent(GameObject.Find("UIROOT").transform ,false);
        root.transform.SetAsLastSibling();
        root.transform.localScale = Vector3.one;
        root.transform.localPosition = Vector3.zero;
        root.layer = LayerMask.NameToLayer("UI");
        temCa.overrideSorting = true;
        // overrideSorting with order -10 places this canvas below canvases with a higher sorting
        // order.
        temCa.sortingOrder = -10;
    }

    void Start ()
    {
        UICamera = GameObject.Find("UICamera").GetComponent<Camera>();       
	}
	
	void LateUpdate ()
	{
        if (isPause)
        {
            return;
        }
        // With no Parent, or an empty one, the component disables itself and stays off until it is
        // enabled again.
        if (Parent == null || Parent.transform.childCount == 0)
        {
            enabled = false;
            return;
        }
        
        if (Camera.main == null)
            return;

        Vector3 screenPos = Camera.main.WorldToScreenPoint(BuildPoint.position);


        // The screen position is normalised to viewport 0..1 and placed 100 units from the UI
        // camera. For example, x 480 on a 960-wide screen gives 0.5.
        Vector3 UIpos = UICamera.ViewportToWorldPoint(new Vector3(screenPos.x / Screen.width, screenPos.y / Screen.height , 100));        

        // The position is written only when it differs beyond the 0.05 tolerance passed to
        // EqualApproximately.
        if (!CSharpUtils.EqualApproximately(UIpos, Parent.transform.position, 0.05f))
        {
            Parent.transform.position = UIpos;
        }
    }

    #region lua function

    public GameObject FindParent(string BuildName)
    {
        // For example, "Farm" looks for BuildRoot/Farm_uifollow and creates it if it is absent;
        // either way, the result becomes Parent.
        BuildName += "_uifollow";
        GameObject uiRootGO = GameObject.Find("UIROOT");
        Transform buildRoot = uiRootGO.transform.Find("BuildRoot/" + BuildName) ;
        if (buildRoot != null)
        {
             Parent = buildRoot.gameObject;
            return buildRoot.gameObject;
        }

        GameObject temGa = new GameObject(BuildName);
        temGa.transform.SetParent(uiRootGO.transform.Find("BuildRoot") );
        temGa.transform.SetAsLastSibling();
        temGa.transform.localPosition = Vector3.zero;
        temGa.transform.localScale = Vector3.one;
        Parent = temGa;
        return temGa;
    }

    //调整顺序
    public void ResetOrder()
    {
        Parent.transform.SetAsFirstSibling();
    }
    #endregion
}
