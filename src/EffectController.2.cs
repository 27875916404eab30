using UnityEngine;

/// <summary>
/// Empty base type; derived effect scripts share it as a common component type.
/// </summary>
public class EffectController : MonoBehaviour 
{
	

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
