using UnityEngine;

/// <summary>
/// Holds the hero that ButtonClick animates.
/// </summary>
public class HeroAnimationTest : MonoBehaviour {

    public GameObject hero;

    // Use this for initialization
    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
