using UnityEngine;
using SLua;

[CustomLuaClass]
public class DontDestroy : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Keeps the whole GameObject alive across scene loads, not only this component.
        DontDestroyOnLoad(transform.gameObject);
    }
	
}
