// Stand-in for Mesh Baker (Digital Opus): the bakers keep which objects are in their combined mesh; Apply makes the
// added and deleted objects the mesh's content. Nothing is drawn, so no geometry is built.
using System.Collections.Generic;
using UnityEngine;

namespace DigitalOpus.MB.Core
{
    /// <summary>The combiner a baker hands its objects to.</summary>
    public class MB3_MeshCombiner
    {
        readonly List<GameObject> m_toCombine = new List<GameObject>();
        readonly List<GameObject> m_inMesh = new List<GameObject>();

        /// <summary>The objects the combined mesh holds since the last Apply.</summary>
        public List<GameObject> GetObjectsInCombined() { return new List<GameObject>(m_inMesh); }

        /// <summary>Checks both lists first; a null, an object added twice or one deleted that is not there fails the whole call.</summary>
        public bool AddDeleteGameObjects(GameObject[] gos, GameObject[] deleteGOs, bool disableRendererInSource)
        {
            if (gos != null)
            {
                for (int i = 0; i < gos.Length; i++)
                {
                    if (gos[i] == null)
                    {
                        Debug.LogError("The " + i + "th object on the list of objects to combine is 'None'.");
                        return false;
                    }
                    if (m_toCombine.Contains(gos[i]))
                    {
                        Debug.LogError("Object " + gos[i].name + " has already been added.");
                        return false;
                    }
                }
            }
            if (deleteGOs != null)
            {
                foreach (GameObject go in deleteGOs)
                {
                    if (go == null || !m_toCombine.Contains(go))
                    {
                        Debug.LogError("Trying to delete an object that is not in the combined mesh.");
                        return false;
                    }
                }
                foreach (GameObject go in deleteGOs) m_toCombine.Remove(go);
            }
            if (gos != null) m_toCombine.AddRange(gos);
            return true;
        }

        public void Apply()
        {
            m_inMesh.Clear();
            m_inMesh.AddRange(m_toCombine);
        }
    }
}

public abstract class MB3_MeshBakerCommon : MonoBehaviour
{
    readonly DigitalOpus.MB.Core.MB3_MeshCombiner m_combiner = new DigitalOpus.MB.Core.MB3_MeshCombiner();

    public DigitalOpus.MB.Core.MB3_MeshCombiner meshCombiner { get { return m_combiner; } }

    public bool AddDeleteGameObjects(GameObject[] gos, GameObject[] deleteGOs, bool disableRendererInSource = true)
    {
        return m_combiner.AddDeleteGameObjects(gos, deleteGOs, disableRendererInSource);
    }

    public void Apply()
    {
        m_combiner.Apply();
    }
}

public class MB3_MeshBaker : MB3_MeshBakerCommon { }

public class MB3_MultiMeshBaker : MB3_MeshBakerCommon { }

public class MB3_TextureBaker : MonoBehaviour { }
