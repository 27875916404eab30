using UnityEngine;
using DG.Tweening;

/// <summary>
/// Owns the hero field that ButtonClick copies in its Start.
/// </summary>
public class HeroAnimationTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
