/*
 * Animates the object with two independent coroutines. After delay, it rotates by rotate every
 * frame. It also repeatedly waits, then moves up or down at speed for duration seconds while
 * easing its scale toward bigScale or smallScale, and switches direction after each run.
 */
using System.Collections;
using UnityEngine;

public partial class Transform_Demo : MonoBehaviour
{
	private void Awake()
	{
		xform = transform;
	}

	private void Start()
	{
		StartCoroutine (MoveTarget());
		StartCoroutine (RotateTarget());
	}

	private IEnumerator RotateTarget()
	{
		yield return new WaitForSeconds (delay);
		for (;;)
		{
			xform.Rotate(rotate);
			yield return null;
		}
	}

	private IEnumerator MoveTarget()
	{
		for (;;)
		{
			yield return new WaitForSeconds (delay);

			float savedTime = Time.time;

			while (Time.time - savedTime < duration)
			{	
				if (moveForward)
				{
					xform.Translate(Vector3.up * (Time.deltaTime * speed));
					// Each frame closes about deltaTime×4.75 of the remaining scale gap, which is
					// roughly 8% at 60 fps.
					xform.localScale = Vector3.Lerp(xform.localScale, bigScale, Time.deltaTime * 4.75f);
				}
				else
				{
					xform.Translate(Vector3.down * (Time.deltaTime * speed));
					xform.localScale = Vector3.Lerp(xform.localScale, smallScale, Time.deltaTime * 4.75f);
				}
				yield return null;			
			}
			moveForward = !moveForward;
		}
	}
}
