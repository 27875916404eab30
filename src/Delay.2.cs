/*
 * Hides this object and its children at start, reactivating them after delayTime seconds.
 */
using UnityEngine;

public partial class Delay : MonoBehaviour
{
	private void Start()
	{
		base.gameObject.SetActiveRecursively(state: false);
		Invoke("DelayFunc", delayTime);
	}

	private void DelayFunc()
	{
		base.gameObject.SetActiveRecursively(state: true);
	}
}
