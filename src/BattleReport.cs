using UnityEngine;

/// <summary>
/// Start and Update have no body, so this component has no runtime effect.
/// </summary>
public class BattleReport : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
