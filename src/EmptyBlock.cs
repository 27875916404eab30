/*
 * A grid cell that records its map coordinate and shows its lineObject child only when the global
 * grid flag was set.
 */
using UnityEngine;

public class EmptyBlock : MonoBehaviour
{
    public Vector2 coordinate { get; set; }

    Transform line;
    /// <summary>
    /// The flag is read when the component is created, not when Start runs.
    /// </summary>
    bool curState = globalDefine.global.showGrid;
    // Use this for initialization
	void Start ()
    {
        line = transform.Find("lineObject");
        line.gameObject.SetActive(curState);
	}
}
