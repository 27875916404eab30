// Stand-in for SimpleLOD's GameObject extensions (Orbcreation): world bounds and model figures from the renderers and
// meshes, hierarchy look-ups, getting and setting meshes, combining the meshes under an object into one with a
// sub-mesh per material, and LOD set-up. Triangles are not reduced: a simplified mesh is the mesh as it is, and each
// LOD level holds it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace OrbCreationExtensions
{
    public static class GameObjectExtensions
    {
        /// <summary>The bounds of the active renderers under the object, or an empty box at its position when it has none.</summary>
        public static Bounds GetWorldBounds(this GameObject go)
        {
            Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
            if (renderers.Length == 0) return new Bounds(go.transform.position, Vector3.zero);
            Bounds b = renderers[0].bounds;
            for (int i = 1; i < renderers.Length; i++) b.Encapsulate(renderers[i].bounds);
            return b;
        }

        public static Vector3[] GetWorldBoundsCorners(this GameObject go)
        {
            Bounds b = go.GetWorldBounds();
            Vector3 min = b.min, max = b.max;
            Vector3[] corners = new Vector3[8];
            for (int i = 0; i < 8; i++)
                corners[i] = new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z);
            return corners;
        }

        /// <summary>The center of the world bounds, then their eight corners.</summary>
        public static Vector3[] GetWorldBoundsCenterAndCorners(this GameObject go)
        {
            List<Vector3> points = new List<Vector3> { go.GetWorldBounds().center };
            points.AddRange(go.GetWorldBoundsCorners());
            return points.ToArray();
        }

        /// <summary>Triangles per square unit of the world bounds' surface.</summary>
        public static float GetModelComplexity(this GameObject go)
        {
            Vector3 s = go.GetWorldBounds().size;
            float area = 2f * (s.x * s.y + s.y * s.z + s.z * s.x);
            return area > 0f ? GetTriangleCount(go) / area : 0f;
        }

        public static string GetModelInfoString(this GameObject go)
        {
            Vector3 s = go.GetWorldBounds().size;
            return "Meshes: " + go.GetMeshes().Length + "\nVertices: " + go.GetTotalVertexCount() + "\nTriangles: " + GetTriangleCount(go)
                + "\nSize: " + s.x.ToString("0.##") + " x " + s.y.ToString("0.##") + " x " + s.z.ToString("0.##");
        }

        static int GetTriangleCount(GameObject go)
        {
            int count = 0;
            foreach (Mesh m in go.GetMeshes()) count += m.triangles.Length / 3;
            return count;
        }

        public static GameObject TopParent(this GameObject go)
        {
            return go.transform.root.gameObject;
        }

        /// <summary>The object itself or the nearest parent with that name.</summary>
        public static GameObject FindParentWithName(this GameObject go, string parentName)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.name == parentName) return t.gameObject;
            return null;
        }

        /// <summary>The nearest object that both objects are, or are under.</summary>
        public static GameObject FindMutualParent(this GameObject go, GameObject other)
        {
            if (other == null) return null;
            for (Transform t = go.transform; t != null; t = t.parent)
                if (other.transform == t || other.transform.IsChildOf(t)) return t.gameObject;
            return null;
        }

        /// <summary>The first object with that name under the object, depth first.</summary>
        public static GameObject FindFirstChildWithName(this GameObject go, string childName)
        {
            foreach (Transform child in go.transform)
            {
                if (child.name == childName) return child.gameObject;
                GameObject found = child.gameObject.FindFirstChildWithName(childName);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Whether exactly one object under the object has that name.</summary>
        public static bool IsChildWithNameUnique(this GameObject go, string childName)
        {
            int total = 0;
            go.CountChildrenWithName(childName, ref total);
            return total == 1;
        }

        /// <summary>Adds to total the number of objects under the object that have that name.</summary>
        public static void CountChildrenWithName(this GameObject go, string childName, ref int total)
        {
            foreach (Transform child in go.transform)
            {
                if (child.name == childName) total++;
                child.gameObject.CountChildrenWithName(childName, ref total);
            }
        }

        /// <summary>Destroys the object's children, or only the inactive ones.</summary>
        public static void DestroyChildren(this GameObject go, bool disabledOnly)
        {
            foreach (Transform child in go.transform)
                if (!disabledOnly || !child.gameObject.activeSelf) UnityEngine.Object.Destroy(child.gameObject);
        }

        /// <summary>The first T on the object or, failing that, on the nearest parent that has one.</summary>
        public static T GetFirstComponentInParents<T>(this GameObject go) where T : Component
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>The first T on the object or under it, depth first, inactive objects included.</summary>
        public static T GetFirstComponentInChildren<T>(this GameObject go) where T : Component
        {
            return go.GetComponentInChildren<T>(true);
        }

        /// <summary>The mesh holders under the object, in order: each MeshFilter and SkinnedMeshRenderer.</summary>
        static List<Component> GetMeshHolders(GameObject go, bool includeDisabled)
        {
            List<Component> holders = new List<Component>();
            foreach (Transform t in go.GetComponentsInChildren<Transform>(includeDisabled))
            {
                MeshFilter filter = t.GetComponent<MeshFilter>();
                if (filter != null) holders.Add(filter);
                SkinnedMeshRenderer skin = t.GetComponent<SkinnedMeshRenderer>();
                if (skin != null) holders.Add(skin);
            }
            return holders;
        }

        static Mesh GetMesh(Component holder)
        {
            return holder is MeshFilter f ? f.sharedMesh : ((SkinnedMeshRenderer)holder).sharedMesh;
        }

        static void SetMesh(Component holder, Mesh mesh)
        {
            if (holder is MeshFilter f) f.sharedMesh = mesh;
            else ((SkinnedMeshRenderer)holder).sharedMesh = mesh;
        }

        public static Mesh[] GetMeshes(this GameObject go, bool includeDisabled = true)
        {
            List<Mesh> meshes = new List<Mesh>();
            foreach (Component holder in GetMeshHolders(go, includeDisabled))
            {
                Mesh m = GetMesh(holder);
                if (m != null) meshes.Add(m);
            }
            return meshes.ToArray();
        }

        public static int GetTotalVertexCount(this GameObject go)
        {
            int count = 0;
            foreach (Mesh m in go.GetMeshes()) count += m.vertices.Length;
            return count;
        }

        public static Mesh Get1stSharedMesh(this GameObject go)
        {
            Mesh[] meshes = go.GetMeshes();
            return meshes.Length > 0 ? meshes[0] : null;
        }

        public static void SetMeshes(this GameObject go, Mesh[] meshes) { go.SetMeshes(meshes, true, 0); }
        public static void SetMeshes(this GameObject go, Mesh[] meshes, int lodLevel) { go.SetMeshes(meshes, true, lodLevel); }

        /// <summary>
        /// Gives the mesh holders under the object (those with a mesh, in GetMeshes order) the meshes in turn: level 0
        /// goes on the holder itself, and every level into the LODSwitcher of the holder's object where there is one.
        /// </summary>
        public static void SetMeshes(this GameObject go, Mesh[] meshes, bool includeDisabled, int lodLevel)
        {
            int i = 0;
            foreach (Component holder in GetMeshHolders(go, includeDisabled))
            {
                if (i >= meshes.Length) break;
                if (GetMesh(holder) == null) continue;
                Mesh mesh = meshes[i++];
                if (lodLevel == 0) SetMesh(holder, mesh);
                LODSwitcher switcher = holder.GetComponent<LODSwitcher>();
                if (switcher == null) continue;
                if (switcher.lodMeshes == null || switcher.lodMeshes.Length <= lodLevel) Array.Resize(ref switcher.lodMeshes, lodLevel + 1);
                switcher.lodMeshes[lodLevel] = mesh;
            }
        }

        /// <summary>The different materials of the renderers under the object.</summary>
        public static Material[] GetMaterials(this GameObject go, bool includeDisabled)
        {
            List<Material> materials = new List<Material>();
            foreach (Renderer r in go.GetComponentsInChildren<Renderer>(includeDisabled))
                foreach (Material m in r.sharedMaterials)
                    if (m != null && !materials.Contains(m)) materials.Add(m);
            return materials.ToArray();
        }

        /// <summary>
        /// Combines the meshes of the MeshFilters under the object into one mesh on the object, in its local space, with
        /// a sub-mesh per material; meshes whose material is named in skipSubmeshNames are left out. The source renderers
        /// are switched off. Returns the combined mesh, or nothing when there was no mesh to combine.
        /// </summary>
        public static Mesh[] CombineMeshes(this GameObject go, string[] skipSubmeshNames = null, bool includeDisabled = true)
        {
            List<Material> materials = new List<Material>();
            List<List<CombineInstance>> perMaterial = new List<List<CombineInstance>>();
            List<Renderer> sources = new List<Renderer>();
            Matrix4x4 toLocal = go.transform.worldToLocalMatrix;
            foreach (MeshFilter filter in go.GetComponentsInChildren<MeshFilter>(includeDisabled))
            {
                Renderer r = filter.GetComponent<Renderer>();
                if (filter.sharedMesh == null || r == null) continue;
                Material mat = r.sharedMaterial;
                if (mat != null && skipSubmeshNames != null && Array.IndexOf(skipSubmeshNames, mat.name) >= 0) continue;
                int index = materials.IndexOf(mat);
                if (index < 0)
                {
                    materials.Add(mat);
                    perMaterial.Add(new List<CombineInstance>());
                    index = materials.Count - 1;
                }
                perMaterial[index].Add(new CombineInstance { mesh = filter.sharedMesh, transform = toLocal * filter.transform.localToWorldMatrix });
                sources.Add(r);
            }
            if (sources.Count == 0) return new Mesh[0];

            CombineInstance[] subMeshes = new CombineInstance[materials.Count];
            for (int i = 0; i < materials.Count; i++)
            {
                Mesh part = new Mesh();
                part.CombineMeshes(perMaterial[i].ToArray(), true, true);
                subMeshes[i] = new CombineInstance { mesh = part, transform = Matrix4x4.identity };
            }
            Mesh combined = new Mesh();
            combined.name = go.name + "_combined";
            combined.CombineMeshes(subMeshes, false, false);

            foreach (Renderer r in sources) r.enabled = false;
            MeshFilter target = go.GetComponent<MeshFilter>() ?? go.AddComponent<MeshFilter>();
            MeshRenderer targetRenderer = go.GetComponent<MeshRenderer>() ?? go.AddComponent<MeshRenderer>();
            target.sharedMesh = combined;
            targetRenderer.sharedMaterials = materials.ToArray();
            targetRenderer.enabled = true;
            return new[] { combined };
        }

        public static void SetUpLODLevels(this GameObject go) { go.SetUpLODLevels(1f); }

        /// <summary>Three LOD levels, used below 60%, 30% and 15% of the screen height, each simplified more.</summary>
        public static void SetUpLODLevels(this GameObject go, float maxWeight)
        {
            go.SetUpLODLevels(new[] { 0.6f, 0.3f, 0.15f }, new[] { maxWeight, maxWeight * 2f, maxWeight * 4f });
        }

        public static void SetUpLODLevels(this GameObject go, float[] lodScreenSizes, float[] maxWeights)
        {
            go.SetUpLODLevelsWithLODSwitcher(lodScreenSizes, maxWeights, true);
        }

        /// <summary>Gives the object's mesh a LODSwitcher with a mesh per level; returns the meshes of levels 1 and up.</summary>
        public static Mesh[] SetUpLODLevelsWithLODSwitcher(this GameObject go, float[] lodScreenSizes, float[] maxWeights, bool recalcNormals, float removeSmallParts = 1f, float protectNormals = 1f, float protectUvs = 1f, float protectSubMeshesAndSharpEdges = 1f, float smallTrianglesFirst = 1f, int nrOfSteps = 1)
        {
            Mesh[] levels = MakeLODMeshes(go, lodScreenSizes, maxWeights, recalcNormals, removeSmallParts, protectNormals, protectUvs, protectSubMeshesAndSharpEdges, smallTrianglesFirst, nrOfSteps);
            if (levels.Length == 0) return levels;
            LODSwitcher switcher = go.GetComponent<LODSwitcher>() ?? go.AddComponent<LODSwitcher>();
            switcher.lodMeshes = new Mesh[levels.Length + 1];
            switcher.lodMeshes[0] = go.Get1stSharedMesh();
            Array.Copy(levels, 0, switcher.lodMeshes, 1, levels.Length);
            switcher.lodScreenSizes = (float[])lodScreenSizes.Clone();
            return levels;
        }

        /// <summary>The same work, one LOD level a frame.</summary>
        public static IEnumerator SetUpLODLevelsWithLODSwitcherInBackground(this GameObject go, float[] lodScreenSizes, float[] maxWeights, bool recalcNormals, float removeSmallParts = 1f, float protectNormals = 1f, float protectUvs = 1f, float protectSubMeshesAndSharpEdges = 1f, float smallTrianglesFirst = 1f)
        {
            for (int i = 0; i < lodScreenSizes.Length; i++) yield return null;
            go.SetUpLODLevelsWithLODSwitcher(lodScreenSizes, maxWeights, recalcNormals, removeSmallParts, protectNormals, protectUvs, protectSubMeshesAndSharpEdges, smallTrianglesFirst);
        }

        /// <summary>Sets up LOD levels with a LODSwitcher on every object with a mesh, the object and those under it.</summary>
        public static Mesh[] SetUpLODLevelsAndChildrenWithLODSwitcher(this GameObject go, float[] lodScreenSizes, float[] maxWeights, bool recalcNormals, float removeSmallParts, float protectNormals, float protectUvs, float protectSubMeshesAndSharpEdges, float smallTrianglesFirst, int nrOfSteps)
        {
            List<Mesh> all = new List<Mesh>();
            foreach (GameObject holder in ObjectsWithMesh(go))
                all.AddRange(holder.SetUpLODLevelsWithLODSwitcher(lodScreenSizes, maxWeights, recalcNormals, removeSmallParts, protectNormals, protectUvs, protectSubMeshesAndSharpEdges, smallTrianglesFirst, nrOfSteps));
            return all.ToArray();
        }

        /// <summary>Makes the LOD meshes of every object with a mesh; the engine stand-in has no LODGroup to hold them.</summary>
        public static Mesh[] SetUpLODLevelsAndChildrenWithLODGroup(this GameObject go, float[] lodScreenSizes, float[] maxWeights, bool recalcNormals, float removeSmallParts, float protectNormals, float protectUvs, float protectSubMeshesAndSharpEdges, float smallTrianglesFirst, int nrOfSteps)
        {
            List<Mesh> all = new List<Mesh>();
            foreach (GameObject holder in ObjectsWithMesh(go))
                all.AddRange(MakeLODMeshes(holder, lodScreenSizes, maxWeights, recalcNormals, removeSmallParts, protectNormals, protectUvs, protectSubMeshesAndSharpEdges, smallTrianglesFirst, nrOfSteps));
            return all.ToArray();
        }

        static List<GameObject> ObjectsWithMesh(GameObject go)
        {
            List<GameObject> objects = new List<GameObject>();
            foreach (Component holder in GetMeshHolders(go, true))
                if (GetMesh(holder) != null && !objects.Contains(holder.gameObject)) objects.Add(holder.gameObject);
            return objects;
        }

        static Mesh[] MakeLODMeshes(GameObject go, float[] lodScreenSizes, float[] maxWeights, bool recalcNormals, float removeSmallParts, float protectNormals, float protectUvs, float protectSubMeshesAndSharpEdges, float smallTrianglesFirst, int nrOfSteps)
        {
            if (go.Get1stSharedMesh() == null) return new Mesh[0];
            Mesh[] levels = new Mesh[lodScreenSizes.Length];
            for (int i = 0; i < levels.Length; i++)
                levels[i] = go.GetSimplifiedMesh(i < maxWeights.Length ? maxWeights[i] : 1f, recalcNormals, removeSmallParts, protectNormals, protectUvs, protectSubMeshesAndSharpEdges, smallTrianglesFirst, nrOfSteps);
            return levels;
        }

        /// <summary>The object's mesh, simplified by up to maxWeight: here the mesh as it is.</summary>
        public static Mesh GetSimplifiedMesh(this GameObject go, float maxWeight, bool recalcNormals, float removeSmallParts, float protectNormals, float protectUvs, float protectSubMeshesAndSharpEdges, float smallTrianglesFirst, int nrOfSteps)
        {
            return go.Get1stSharedMesh();
        }

        /// <summary>Hands the simplified mesh to result on the next frame.</summary>
        public static IEnumerator GetSimplifiedMeshInBackground(this GameObject go, float maxWeight, bool recalcNormals, float removeSmallParts, Action<Mesh> result)
        {
            yield return null;
            result(go.GetSimplifiedMesh(maxWeight, recalcNormals, removeSmallParts, 1f, 1f, 1f, 1f, 1));
        }
    }
}
