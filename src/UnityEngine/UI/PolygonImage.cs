/*
 * Replaces a Simple Image's quad with the sprite's own polygon mesh. Each sprite vertex is mapped
 * from sprite-bounds space onto the rect's local corners, and the sprite's UVs and triangles are
 * copied across. It leaves the mesh untouched for non-Simple images, a missing sprite, a plain
 * two-triangle sprite, or a mesh that is not exactly four vertices.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/PolygonImage", 16)]
    [RequireComponent(typeof(Image))]
    public class PolygonImage : BaseMeshEffect
    {
        /// <summary>
        /// Static scratch buffers are reused across calls and across every instance.
        /// </summary>
        private static Vector3[] fourCorners = new Vector3[4];
        private static UIVertex vertice = new UIVertex();


        protected PolygonImage()
        { }

        private RectTransform rectTransform;
        private Image image;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!this.isActiveAndEnabled)
                return;

            if (rectTransform == null)
                rectTransform = GetComponent<RectTransform>();

            if (image == null)
                image = GetComponent<Image>();

            if (image.type != Image.Type.Simple)
            {
                return;
            }

            Sprite sprite = image.overrideSprite;

            // Six indices mean two triangles, which is the plain quad and needs no change.
            if (sprite == null || sprite.triangles.Length == 6)
            {
                return;
            }

            // Only a four-vertex quad is replaced, since the lerp below relies on corners 0 and 2
            // of that rect.
            if(vh.currentVertCount != fourCorners.Length)
            {
                return;
            }
           
            rectTransform.GetLocalCorners(fourCorners);
            int vertexCount = sprite.vertices.Length;
            List<UIVertex> vertices = new List<UIVertex>(vertexCount);
            
            Vector2 pivot = sprite.bounds.center;
            Vector2 rectSize = new Vector2(1f / sprite.bounds.size.x, 1f / sprite.bounds.size.y);

            for (int i = 0; i < vertexCount; i++)
            {
                // This normalises the vertex to 0..1 within the sprite bounds. For example, with
                // bounds center 0 and size 2, x = -1 gives (-1 - 0) * 0.5 + 0.5 = 0, the left
                // edge. That value then lerps between corner 0 (bottom-left) and corner 2
                // (top-right).
                float x = (sprite.vertices[i].x - pivot.x) * rectSize.x + 0.5f;
                float y = (sprite.vertices[i].y - pivot.y) * rectSize.y + 0.5f;

                vertice.position = new Vector2(Mathf.Lerp(fourCorners[0].x, fourCorners[2].x, x), Mathf.Lerp(fourCorners[0].y, fourCorners[2].y, y));
                vertice.color = image.color;
                vertice.uv0 = sprite.uv[i];

                // UIVertex is a struct, so Add stores a copy and reusing the static vertice is
                // harmless.
                vertices.Add(vertice);
            }

            vertexCount = sprite.triangles.Length;
            List<int> triangles = new List<int>(vertexCount);

            for (int i = 0; i < vertexCount; i++)
            {
                triangles.Add(sprite.triangles[i]);
            }

            // Clearing first ensures the added stream replaces the quad rather than adding to it.
            vh.Clear();

            vh.AddUIVertexStream(vertices, triangles);

        }
    }
}
