using UnityEngine;

/// <summary>
/// Holds the objects that ButtonClick2 animates together.
/// </summary>
public class AnimationObjects : MonoBehaviour
{
	public GameObject[] objs;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
