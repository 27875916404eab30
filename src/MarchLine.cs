/*
 * Stretches and turns a line object between two world points. Awake records the base texture
 * tiling and scale, and SetFromTo multiplies both along x by the distance. It then places the
 * object at the midpoint at height 0.2 and sets its yaw from the direction. SetColor tints the
 * material's "_Color".
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class MarchLine : MonoBehaviour {
	// The line's texture scale and scale before any stretch, so each SetFromTo stretches from them.
	Vector2 m_texScale;
	Vector3 m_scale;

	void Awake () {
		m_texScale = gameObject.GetComponent<Renderer>().material.mainTextureScale;
		m_scale = this.transform.localScale;
	}

	// Use this for initialization
	void Start () {
		
	}
	public void SetFromTo(Vector3 fromV, Vector3 toV)
	{
		float distance= Vector3.Distance(fromV, toV);

		Renderer rend = gameObject.GetComponent<Renderer>();
		Vector2 texScale = m_texScale;
		// Tiling grows at twice the distance, so a 3-unit line repeats the texture six times its
		// base x scale.
		rend.material.mainTextureScale = new Vector2(texScale.x * 2  * distance, texScale.y);

        Vector3 sc = m_scale;
		this.transform.localScale = new Vector3 (sc.x * distance, sc.y, sc.z);

		this.transform.position = new Vector3 ((fromV.x + toV.x)/2, 0.2f, (fromV.z + toV.z)/2);

        float sinVaule = (toV.z - fromV.z) / distance;

		// Asin of dz/distance gives -90..90 degrees. For (0,0,0) to (1,0,1) that is 45, and
		// because dx is positive the yaw becomes 180-45=135.
		float radian = Mathf.Asin(sinVaule);
		float rotate = radian * Mathf.Rad2Deg;

		float rotateLeft = (180 - rotate);
		if (toV.x - fromV.x < 0)
		{
			rotateLeft = rotate;
		}
		this.transform.localEulerAngles = new Vector3 (0, rotateLeft, 0);
	}

	public void SetColor(Color _color)
	{
		
		Renderer rend = gameObject.GetComponent<Renderer>();
		Vector2 texScale = rend.material.mainTextureScale;
		rend.material.SetColor("_Color", _color);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
