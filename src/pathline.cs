/*
 * Builds a flat four-vertex strip between two points, colour-coded by an integer. SetFromTo
 * offsets both ends sideways by _Width to make the quad and tiles the texture along its length. It
 * then assigns a new mesh, destroying the one it made before. OnDestroy frees the last mesh.
 */
using SLua;
using System;
using UnityEngine;


[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[CustomLuaClass]
public class PathLine : MonoBehaviour
{

	
	public  void SetFromTo(Vector3 fromV, Vector3 toV, int color)
	{
		this._distance = Vector3.Distance(fromV, toV);
		// Two texture repeats per unit, rounded with Math.Round's default to-even rule: a distance
		// of 3.2 gives 6.
		this._Count = (float)Math.Round((double)(this._distance * 2f));
		// Together these form the perpendicular (-dz, dx) scaled to _Width, so the strip is 0.5
		// units wide in total.
		float width = (fromV.z - toV.z) / this._distance * this._Width;
		float height = (fromV.x - toV.x) / this._distance * this._Width;
		this._vertices = new Vector3[4];
		int pos = 0;
		for (int x = 0; x <= 1; x++)
		{
			float time = x * 1f;
			Vector3 vecIsMidPoint = Vector3.Lerp(fromV, toV, time);
			Vector3 leftTop = new Vector3(vecIsMidPoint.x - width, vecIsMidPoint.y, vecIsMidPoint.z + height);
			Vector3 rightTop = new Vector3(vecIsMidPoint.x + width, vecIsMidPoint.y, vecIsMidPoint.z - height);
			// Vertices 0 and 1 are the right and left corners at fromV, and 2 and 3 the same at
			// toV, which _triangles joins into two triangles.
			this._vertices[pos + x] = rightTop;
			this._vertices[pos + x + 1] = leftTop;
			pos++;
		}
		this._uv = new Vector2[]
		{
			new Vector2(this.length, 0f),
			new Vector2(this.length, 1f),
			new Vector2(this._Count + this.length, 0f),
			new Vector2(this._Count + this.length, 1f)
		};
		this._vetColors = new Color[this._vertices.Length];
		for (int x=0; x < this._vertices.Length; x++)
		{
			this._vetColors[x] = this.GetColor(color);
		}
		MeshFilter f = base.GetComponent<MeshFilter>();
		Mesh mesh = new Mesh();
		mesh.name = "path_mesh";
		mesh.hideFlags = HideFlags.HideAndDontSave;
		// Vertices are assigned before triangles so the triangle indices refer to existing
		// vertices.
		mesh.vertices = this._vertices;
		mesh.triangles = this._triangles;
		mesh.uv = this._uv;
		mesh.colors = this._vetColors;
		// Meshes flagged HideAndDontSave are not cleaned up by Unity, so the previous one is
		// destroyed here and the last one in OnDestroy.
		if (this._pathMesh != null)
		{
			Destroy(this._pathMesh);
		}
		this._pathMesh = mesh;
		f.mesh = mesh;
	}

	private void OnDestroy()
	{
		if (this._pathMesh != null)
		{
			Destroy(this._pathMesh);
			this._pathMesh = null;
		}
	}

	private void Awake()
	{
		this._filter = base.GetComponent<MeshFilter>();
		this._filter.mesh.Clear();
	}

	private float _Count;

	private float length;

	private float _distance;

	private int[] _triangles = new int[]
	{
		1,
		2,
		3,
		0,
		2,
		1
	};

	private Vector3[] _vertices;

	private Vector2[] _uv;

	private Color[] _vetColors;

	private float _Width = 0.25f;

	private MeshFilter _filter;

	private Mesh _pathMesh;

	/// <summary>
	/// 0 gives green, 1 yellow, 2 white, and any other value red.
	/// </summary>
	public Color GetColor(int color)
	{
		if (color == 0)
		{
			return Color.green;
		}
		if (color == 1)
		{
			return Color.yellow;
		}
		if (color == 2)
		{
			return Color.white;
		}
		return Color.red;
	}
}
