using System.Collections.Generic;
using UnityEngine;

public partial class ArabReverse
{
    /// <summary>
    /// The panel mirrored as a whole, and its children mirrored back one by one.
    /// </summary>
    private GameObject panel;
    private List<GameObject> children = new List<GameObject>();
}
