/*
 * A UI Graphic that builds an empty mesh and ignores dirty calls, so it renders nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoDrawingRayCast : Graphic {

    public override void SetMaterialDirty() {}
    public override void SetVerticesDirty() {}

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}
