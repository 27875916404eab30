using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public partial class EmptyBlock : MonoBehaviour
{
    /// <summary>
    /// World tile coordinate, set by MapData from chunk coordinate times 10 plus the local index.
    /// </summary>
    public Vector2 coordinate {
        get;
        set;
    }
    // Start is called before the first frame update
    void Start()
    {
        line = transform.Find("lineObject");
        line.gameObject.SetActive(curState);
    }
}
