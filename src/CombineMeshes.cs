/*
 * Merges the meshes under this object into one mesh drawn by this object at Start.
 * CombinedWithMaterial copies each child's main texture, packs the copies into a single atlas set
 * on a copy of the first child material, rewrites each child mesh's UVs to point into its atlas
 * rectangle, then combines the meshes in this object's local space and deactivates the children.
 * Combined instead keeps the shared materials and combines in world space.
 */
using UnityEngine;

public class CombineMeshes : MonoBehaviour
{
    void Start()
    {
        CombinedWithMaterial();
    }

    void Combined()
    {
        // GetComponentsInChildren also returns this object's own components, so its renderer and
        // mesh take part in the merge.
        MeshRenderer[] renders = GetComponentsInChildren<MeshRenderer>();

        //缓存材质
        Material[] materials = new Material[renders.Length];
        for (int i = 0; i < renders.Length; i++)
        {
            materials[i] = renders[i].sharedMaterial;
        }

        //遍历获取每个子节点的mesh
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        //组合数组
        CombineInstance[] combineInstances = new CombineInstance[meshFilters.Length];
        for (int i = 0; i < meshFilters.Length; i++)
        {
            combineInstances[i].mesh = meshFilters[i].sharedMesh;
            combineInstances[i].transform = meshFilters[i].transform.localToWorldMatrix;
            //以下代码是合批优化的关键，因为子节点的mesh已经合并到父节点下面去了，所以要把子节点禁用掉，
            //这样Unity引擎就会正常计数了（不禁用子节点还是会计算之前的顶点个数），就能递归合批了
            meshFilters[i].gameObject.SetActive(false);
        }

        MeshFilter filter = gameObject.GetComponent<MeshFilter>();
        if (filter == null)
        {
            filter = gameObject.AddComponent<MeshFilter>();
        }
        MeshRenderer render = gameObject.GetComponent<MeshRenderer>();
        if (render == null)
        {
            render = gameObject.AddComponent<MeshRenderer>();
        }

        filter.mesh = new Mesh();
        filter.mesh.CombineMeshes(combineInstances);
        // If this object has its own MeshFilter it was deactivated in the loop above, so it is
        // switched back on.
        gameObject.SetActive(true);
        render.sharedMaterials = materials;
    }

    void CombinedWithMaterial()
    {
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];

        MeshRenderer[] renders = GetComponentsInChildren<MeshRenderer>();
        Material[] materials = new Material[renders.Length];
        MeshRenderer renderer = gameObject.GetComponent<MeshRenderer>();
        // A missing Unity object converts to false, so a renderer and a filter are added only when
        // absent.
        if (!renderer)
            renderer = gameObject.AddComponent<MeshRenderer>();
        MeshFilter filter = gameObject.GetComponent<MeshFilter>();
        if (!filter)
            filter = gameObject.AddComponent<MeshFilter>();

        Texture2D[] textures = new Texture2D[renders.Length];
        for (int i = 0; i < renders.Length; i++)
        {
            // This object's own renderer is skipped, leaving its material slot null and giving its
            // texture slot a 1x1 placeholder; the textures and
            // materials arrays keep child renderers at the same index.
            if (renders[i].transform == transform)
            {
                textures[i] = new Texture2D(1, 1);
                continue;
            }
            materials[i] = renders[i].sharedMaterial;

            Texture2D sourceTexture = materials[i].GetTexture("_MainTex") as Texture2D;
            // The source texture must be readable for GetPixels; its pixels are copied into a new
            // ARGB32 texture without mipmaps, and that copy is what gets packed.
            Texture2D tempTexture = new Texture2D(sourceTexture.width, sourceTexture.height, TextureFormat.ARGB32, false);
            tempTexture.SetPixels(sourceTexture.GetPixels(0, 0, sourceTexture.width, sourceTexture.height));
            tempTexture.Apply();
            textures[i] = tempTexture;
        }

        // Falls back to the second slot when the first is the null slot left for this object's own
        // renderer.
        Material material = materials[0];
        if (!material)
        {
            material = materials[1];
        }

        Material newMaterial = new Material(material.shader);
        newMaterial.CopyPropertiesFromMaterial(material);
        renderer.sharedMaterial = newMaterial;

        Texture2D texture = new Texture2D(1024, 1024);
        newMaterial.SetTexture("_MainTex", texture);
        // PackTextures fits the textures into an atlas of at most 1024 pixels with 10 pixels of
        // padding and returns each one's rectangle in 0..1 UV units, in the order of textures.
        Rect[] rects = texture.PackTextures(textures, 10, 1024);

        for (int i = 0; i < meshFilters.Length; i++)
        {
            if (meshFilters[i].transform == transform)
            {
                continue;
            }
            Rect rect = rects[i];
            // Reading .mesh gives this filter its own mesh instance, so rewriting the UVs leaves
            // the shared asset unchanged.
            Mesh source = meshFilters[i].mesh;
            Vector2[] uvs = new Vector2[source.uv.Length];
            for (int j = 0; j < uvs.Length; j++)
            {
                // Each UV is scaled into the atlas rectangle: with rect x 0.5 and width 0.25, u
                // 0.4 becomes 0.5 + 0.1 = 0.6.
                uvs[j].x = rect.x + source.uv[j].x * rect.width;
                uvs[j].y = rect.y + source.uv[j].y * rect.height;
            }
            source.uv = uvs;
            combine[i].mesh = source;
            // Child vertices are moved into this object's local space, because the merged mesh is
            // drawn with this object's transform.
            combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.SetActive(false);
        }

        Mesh mesh = new Mesh();
        // mergeSubMeshes true yields one submesh, matching the single atlas material; useMatrices
        // true bakes each child's transform relative to this object.
        mesh.CombineMeshes(combine, true, true);
        filter.mesh = mesh;
    }

    void Update()
    {
    }
}
