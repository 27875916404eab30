using UnityEngine;

public class Prop : MonoBehaviour {

    public int Count;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Returns 1 for every instance, whatever Count holds.
    /// </summary>
    public int GetID()
    {
        return 1;
    }
}
