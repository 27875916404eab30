using UnityEngine;
using DG.Tweening;

public class ShakeTest : MonoBehaviour {
	public bool active;
	// ShakeAll parameters
	[Range(0, 2)]
	[SerializeField]
	public float duration = 1f;
	public int vibrato = 10;
	public float randomness = 90;
	public Vector3 strength = new Vector3(2, 0, 2);

	bool flag = true;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// Shakes once each time active is toggled. flag flips after every shake, so holding active
		// steady does not repeat it.
		if (flag == active)
		{
			flag = !flag;
			shake();
		}
	}

	void shake()
	{
		transform.DOShakeRotation (duration, strength, vibrato, randomness);
	}
}
