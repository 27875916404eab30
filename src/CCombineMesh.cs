/*
 * Merges the meshes of a list of scene objects into one mesh on a target object, either directly,
 * grouped by material name, or through a shared texture atlas. Each combine method gets the
 * MeshFilter components from the list through GetMeshFilter and stores each source mesh with its
 * local-to-world matrix in a CombineInstance array. It then trims that array to the slots it
 * filled and passes it to Mesh.CombineMeshes. CombinedMeshWithSameMat sorts objects by material
 * name into the combineWithOneMat field, which it clears on each call, and then calls
 * combineMeshes once per group on a child holder object.
 */
using UnityEngine;
using System.Collections.Generic;

[SLua.CustomLuaClass]
public class CCombineMesh
{
    /// <summary>
    /// Maps each material name to the objects that use it; it is rebuilt and read only by
    /// CombinedMeshWithSameMat.
    /// </summary>
    private Dictionary<string, List<GameObject>> combineWithOneMat = new Dictionary<string, List<GameObject>>();

    private void Start()
    {

    }

    private void Update()
    {
    }


    /// <summary>
    /// Adds one entry per object in list order, so index i in _meshList matches index i in
    /// _curList; objects without the component add null, and the output list is not cleared first.
    /// </summary>
    public void GetMeshFilter(ref List<GameObject> _curList, ref List<MeshFilter> _meshList)
    {
        for (int i = 0; i < _curList.Count; i++)
        {
            _meshList.Add(_curList[i].gameObject.GetComponent<MeshFilter>());
        }
    }

    public void GetMeshRenderer(ref List<GameObject> _curList, ref List<MeshRenderer> _meshList)
    {
        for (int i = 0; i < _curList.Count; i++)
        {
            _meshList.Add(_curList[i].gameObject.GetComponent<MeshRenderer>());
        }
    }

    /// <summary>
    /// Combines the meshes of _curList into the mesh of parent, adding a MeshFilter and
    /// MeshRenderer to parent when it lacks them, and gives parent the material of the first entry
    /// that has a mesh.
    /// </summary>
    public void combineMeshes(ref GameObject parent, ref List<GameObject> _curList)
    {
        MeshFilter parentMeshFilter = null;

        parentMeshFilter = parent.GetComponent<MeshFilter>();
        if (parentMeshFilter == null)
        {
            parentMeshFilter = parent.AddComponent<MeshFilter>();
        }

        MeshRenderer parentMeshRenderer = null;

        parentMeshRenderer = parent.GetComponent<MeshRenderer>();
        if (parentMeshRenderer == null)
        {
            parentMeshRenderer = parent.AddComponent<MeshRenderer>();
        }

        List<MeshFilter> _meshList = new List<MeshFilter>();
        GetMeshFilter(ref _curList, ref _meshList);

        // Sized for every entry; it is shortened after the loop, once the skipped entries are
        // known.
        CombineInstance[] combine = new CombineInstance[_meshList.Count];
        int _len = _meshList.Count;
        int index = -1;
        int _curIndex = 0;

        for (int i = 0; i < _len; i++)
        {

            if (_meshList[i].sharedMesh == null)
            {
                continue;
            }

            MeshRenderer _mr = _meshList[i].GetComponent<MeshRenderer>();
            if (!_mr.enabled)
            {
            }

            // index records the first entry with a mesh, even if the name check below then skips
            // it; that entry's renderer supplies the material.
            if (index == -1)
            {
                index = i;
            }

            // An object whose name matches the parent's MeshFilter name is left out of the merge.
            if (_meshList[i].name.Equals(parentMeshFilter.name))
            {
                continue;
            }

            combine[_curIndex].mesh = _meshList[i].sharedMesh;
            // The post-increment fills slots from 0 without gaps: with three entries where the
            // second has no mesh, _curIndex ends at 2.
            combine[_curIndex++].transform = _meshList[i].transform.localToWorldMatrix;

            _meshList[i].gameObject.SetActive(true);
            // The source object stays active but stops rendering, so only the merged mesh is
            // drawn.
            _mr.enabled = false;
        }

        System.Array.Resize(ref combine, _curIndex);
        // Reading mesh on the filter gives parent its own mesh instance, which CombineMeshes
        // overwrites with the merged geometry, merging submeshes by default.
        parentMeshFilter.mesh.CombineMeshes(combine);

        parentMeshFilter.GetComponent<Renderer>().sharedMaterial = _meshList[index].GetComponent<Renderer>().material;
    }

    /// <summary>
    /// Groups the objects by material name and merges each group into a holder child of parent
    /// named after that material.
    /// </summary>
    public void CombinedMeshWithSameMat(ref GameObject parent, ref List<GameObject> _curList, ref Dictionary<string, GameObject> _matObjDic, ref Dictionary<string, Material> _materialsDic)
    {
        combineWithOneMat.Clear();

        List<MeshFilter> _meshList = new List<MeshFilter>();
        GetMeshFilter(ref _curList, ref _meshList);

        int index = -1;

        for (int i = 0; i < _meshList.Count; i++)
        {
            // The implicit bool check drops filters that are null or destroyed, such as those of
            // objects with no MeshFilter.
            if (!(_meshList[i]))
            {
                continue;
            }

            if (_meshList[i].sharedMesh == null)
            {
                continue;
            }

            if (index == -1)
            {
                index = i;
            }

            int _layer = _meshList[i].gameObject.layer;
            MeshRenderer _mr = _meshList[i].GetComponent<MeshRenderer>();
            // material returns the renderer's own material instance, so the grouping key is the
            // name of that instance.
            Material _mat = _mr.material;
            string _matName = _mat.name;
            // _materialsDic keeps the first material seen for each name and is not cleared, so it
            // can hold names from earlier calls.
            if (!_materialsDic.ContainsKey(_matName))
            {
                _materialsDic.Add(_matName, _mat);
            }

            if (combineWithOneMat.ContainsKey(_matName))
            {
                combineWithOneMat[_matName].Add(_meshList[i].gameObject);
            }
            else
            {
                List<GameObject> _cur = new List<GameObject>();
                _cur.Add(_meshList[i].gameObject);
                combineWithOneMat[_matName] = _cur;
            }
        }

        // Each known name gets one holder under parent, created once and reused; a holder with no
        // objects this call is hidden, and the others are shown and rebuilt.
        foreach (var _m in _materialsDic)
        {
            GameObject _curObj = null;
            if (!_matObjDic.ContainsKey(_m.Key))
            {
                _matObjDic.Add(_m.Key, new GameObject(_m.Key));
                _matObjDic[_m.Key].transform.parent = parent.transform;
            }

            _curObj = _matObjDic[_m.Key];

            if (!combineWithOneMat.ContainsKey(_m.Key))
            {
                _matObjDic[_m.Key].SetActive(false);
            }
            else
            {
                _matObjDic[_m.Key].SetActive(true);
                List<GameObject> _tmpList = combineWithOneMat[_m.Key];
                combineMeshes(ref _curObj, ref _tmpList);
            }
        }


    }

    //合并所有的mesh
    public void CombinedWithMaterial(ref GameObject meshObj, ref List<GameObject> _curList)
    {
        // An empty list returns before any component is added to meshObj.
        if (_curList.Count <= 0)
        {
            return;
        }

        List<MeshFilter> _meshList = new List<MeshFilter>();
        GetMeshFilter(ref _curList, ref _meshList);

        CombineInstance[] combine = new CombineInstance[_meshList.Count];

        List<MeshRenderer> _meshRendererList = new List<MeshRenderer>();
        GetMeshRenderer(ref _curList, ref _meshRendererList);

        Material[] _mats = new Material[_meshRendererList.Count];

        MeshRenderer _currentMR = meshObj.GetComponent<MeshRenderer>();
        if (!_currentMR)
            _currentMR = meshObj.AddComponent<MeshRenderer>();

        MeshFilter _meshFilter = meshObj.GetComponent<MeshFilter>();
        if (!_meshFilter)
        {
            _meshFilter = meshObj.AddComponent<MeshFilter>();
        }

        // One readable ARGB32 copy per included object; slots for excluded objects stay null and
        // are removed before packing.
        Texture2D[] _textures = new Texture2D[_meshRendererList.Count];

        for (int i = 0; i < _meshRendererList.Count; i++)
        {
            // Objects named "Player", and those without a mesh filter or renderer, are left out
            // of the atlas and the merge.
            if (!_meshRendererList[i] || !_meshList[i] || _meshRendererList[i].gameObject.name.Equals("Player"))
            {
                continue;
            }

            _mats[i] = _meshRendererList[i].sharedMaterial;
            Texture2D _srcTex = _mats[i].GetTexture("_MainTex") as Texture2D;

            Texture2D _texture = new Texture2D(_srcTex.width, _srcTex.height, TextureFormat.ARGB32, false);
            _texture.SetPixels(_srcTex.GetPixels(0, 0, _srcTex.width, _srcTex.height));
            _texture.Apply();

            _textures[i] = _texture;
        }

        Material _mat = _mats[0];

        if (!_mat)
        {
            _mat = _mats[1];
        }

        // The atlas uses a new material that copies the properties of the first material found, so
        // the texture swap below does not touch the source material.
        Material _newMat = new Material(_mat.shader);
        _newMat.CopyPropertiesFromMaterial(_mat);

        _currentMR.sharedMaterial = _newMat;

        Texture2D _newTex = new Texture2D(1024, 1024);
        _newMat.SetTexture("_MainTex", _newTex);

        // Removing the null slots keeps the textures in object order, so the k-th rect from
        // PackTextures belongs to the k-th included object, which _curIndex tracks below.
        _textures = System.Array.FindAll(_textures, _t => _t != null);
        //把纹理打包到大纹理上
        Rect[] _rects = _newTex.PackTextures(_textures, 10, 1024);
        int _curIndex = 0;
        //直接从子节点数组遍历
        for (int i = 0; i < _meshList.Count; i++)
        {
            if (!_meshRendererList[i] || !_meshList[i] || _meshList[i].gameObject.name.Equals("Player"))
            {
                continue;
            }
            //方便引用；
            Rect _rect = _rects[_curIndex];
            //取出mesh;
            Mesh _tempMesh = _meshList[i].mesh;

            Vector2[] _uvs = new Vector2[_tempMesh.uv.Length];
            //对uv进行坐标变换；
            for (int k = 0; k < _uvs.Length; k++)
            {
                // Maps each UV into the object's atlas rect: with uv (0.5, 0.5) and a rect at x
                // 0.25, y 0, width 0.25, height 0.5, the result is (0.375, 0.25).
                _uvs[k].x = _rect.x + _tempMesh.uv[k].x * _rect.width;
                _uvs[k].y = _rect.y + _tempMesh.uv[k].y * _rect.height;
            }
            _tempMesh.uv = _uvs;
            combine[_curIndex].mesh = _tempMesh;
            combine[_curIndex++].transform = _meshList[i].transform.localToWorldMatrix;
            // The source objects are hidden because their geometry now lives in the combined mesh.
            _meshList[i].gameObject.SetActive(false);
        }

        System.Array.Resize(ref combine, _curIndex);
        //把每个mesh添加到CombineInstance数组之后；
        Mesh _targetMesh = new Mesh();
        // The arguments true, true merge everything into one submesh and apply each stored matrix,
        // so the vertices end up in world space.
        _targetMesh.CombineMeshes(combine, true, true);
        _meshFilter.mesh = _targetMesh;


    }
}
