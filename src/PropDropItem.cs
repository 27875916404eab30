using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core.Easing;

public class PropDropItem : MonoBehaviour {


    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Fly has no body, so calling it does nothing.
    /// </summary>
    public void Fly()
    {

    }
}
