/*
 * Marker that ArabReverse reads; HasMakeChange records that it already mirrored this object.
 */
using UnityEngine;

public partial class IsSpecialInArab : MonoBehaviour
{
	public bool HasMakeChange
	{
		get
		{
			return hasMakeChange;
		}
		set
		{
			hasMakeChange = value;
		}
	}

	private void Start()
	{
	}
}
