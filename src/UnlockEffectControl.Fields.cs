using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The unlocked plot's cloud: its renderer and material, the copies that fade, and the fade state.
/// </summary>
public partial class UnlockEffectControl : MonoBehaviour
{
    GameObject cloud;
    GameObject lockObj;
    MeshRenderer cloudRender;
    Material cloudMat;
    Color cloudColor;
    List<Material> cloudChildMatLs = new List<Material>();
    bool isUnlocked;
    // Starts opaque; the object switches off once the clouds have faded.
    float cloudAlpha = 1f;
    bool hasCloud = true;
}
