/*
 * When showGizmos is set, draws a black circle of radius 10 in the object's local XZ plane as
 * editor gizmos, stepping 0.01 radians for about 629 segments and closing the gap with a final
 * line back to the first point.
 */
using UnityEngine;

public partial class TestLogic : MonoBehaviour 
{
	private void Update()
	{
	}

	private void OnDrawGizmos()
	{
		if (!showGizmos) return;

		Gizmos.matrix = transform.localToWorldMatrix;
		Gizmos.color = Color.black;
		float increment = 0.01f;
		float radius = 10.0f;
		Vector3 beginPoint = Vector3.zero + FightUI.squareOffSet;
		Vector3 firstPoint = Vector3.zero;
		for (float theta = 0.0f; theta < Mathf.PI * 2;theta += increment)
		{
			float x = radius * Mathf.Cos(theta);
			float z = radius * Mathf.Sin(theta);
			Vector3 point = new Vector3(x, 0, z);
			if (theta == 0)
				firstPoint = point;
			else
				Gizmos.DrawLine(beginPoint, point);
			beginPoint = point;
		}
		Gizmos.DrawLine(firstPoint, beginPoint);
	}
}
