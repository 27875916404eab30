using UnityEngine;

public partial class UIParticleScale2 : MonoBehaviour {


	// Update is called once per frame
	void Update () {
        scale = this.transform.localScale;
        // Each frame copies the parent's y scale into z; a parent is required.
        scale.z = this.transform.parent.localScale.y;
        transform.localScale = scale;
	}
}
