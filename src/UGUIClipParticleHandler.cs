using UnityEngine;

public class UGUIClipParticleHandler : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		gameObject.AddComponent<UGUIClipParticle>();
	}

	// Update is called once per frame
	void Update()
	{
		// Start already added it, so this helper removes itself on its first Update.
		if(gameObject.GetComponent<UGUIClipParticle>())
		{
			DestroyImmediate(this);
		}
	}
}
