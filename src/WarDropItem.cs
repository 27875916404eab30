/*
 * A component whose Start and Update bodies are empty, so it does nothing each frame.
 */
using UnityEngine;

public class WarDropItem : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
