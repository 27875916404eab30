using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds no behaviour; both Unity callbacks are empty.
/// </summary>
public class WarDropItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
