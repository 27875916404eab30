/*
 * Builds a Unity mesh for one track from an optional rail cross-section mesh and an optional tie
 * mesh. SetMeshes must run first: it splits the rail source's triangles into a rail part, whose
 * faces straddle z = 0, and a cap part, whose faces lie wholly on one side, and caches both.
 * GenerateMesh then sweeps the rail part between consecutive curve samples from GetSteps. It adds
 * end caps at ends with no neighbouring track, or at both ends when forced, and places evenly
 * spaced ties. Finally it writes all of this into the target mesh in one pass.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace ZenFulcrum.Track
{

/**
 * Generates meshes to be drawn along tracks that go along with the track system.
 *
 * To explain this process: We resample the curve along its length, then at each sample point
 * we generate a slice of geometry based on the source mesh. The first resampled point is discarded
 * (so all slices accumlate distance correctly) and an last slice is created using the 
 * point sampled at position "1".
 * 
 * End caps are placed at the ends of a track that have no previous or next track, or at both ends
 * when end caps are forced.
 */
public class TrackMeshGenerator
{
	protected struct Vertex
	{
		public Vector3 pos;
		public Vector3 normal;
		public Vector2 uv;
	}

	/// <summary>
	/// Standalone vertex and triangle lists; tris holds three indices into verts for each face.
	/// </summary>
	protected class MiniMesh
	{
		public List<Vertex> verts = new List<Vertex>();
		public List<int> tris = new List<int>();
	}

	/// <summary>
	/// Signature of the face-copying lambda in SetMeshes, which remaps three source indices through
	/// a dictionary kept per destination.
	/// </summary>
	private delegate void _addFaceSig(int v1, int v2, int v3, Dictionary<int, int> mapping, MiniMesh dest);

	protected Mesh sourceRailMesh;
	protected Mesh tieMesh;

	/// <summary>
	/// The rail part and cap part of the source rail mesh, filled by SetMeshes. Each is null when
	/// there is no source mesh or when that part has no faces.
	/// </summary>
	protected MiniMesh railMesh;
	protected MiniMesh capMesh;

	/// <summary>
	/// Bounds only the tie count in GenerateMesh, not the rail or cap vertex counts.
	/// </summary>
	const int MaxTiesCount = 800; //causes problems w 16 bit indices if it gets too high...

	public TrackMeshGenerator()
	{

	}

	/// <summary>
	/// Returns count + 1 evenly spaced curve parameters from 0 to 1, where count is resolution
	/// times length, rounded and clamped to 1..300. Example: resolution 2 and length 10.3 give
	/// Round(20.6) = 21 segments, so the values are 0, 1/21, …, 1.
	/// </summary>
	protected float[] GetSteps(Track track)
	{
		int count = (int)Mathf.Clamp(Mathf.Round(track.resolution * track.Length), 1, 300);
		var pts = new float[count + 1];
		for (int i = 0; i <= count; i++) {
			pts[i] = (float)i / count;
		}
		return pts;
	}

	/// <summary>
	/// The tie mesh is always stored. The rail split is rebuilt only when a different rail mesh is
	/// passed. Passing null or a destroyed mesh leaves both the rail and cap parts null.
	/// </summary>
	public void SetMeshes(Mesh sourceRailMesh, Mesh tieMesh)
	{
		this.tieMesh = tieMesh;

		if (this.sourceRailMesh == sourceRailMesh) return;
		this.sourceRailMesh = sourceRailMesh;
		railMesh = null;
		capMesh = null;
		if (!sourceRailMesh) return;

		railMesh = new MiniMesh();
		capMesh = new MiniMesh();

		var verts = sourceRailMesh.vertices;
		var normals =  sourceRailMesh.normals;
		var uvs = sourceRailMesh.uv;
		var tris = sourceRailMesh.triangles;

		var railMapping = new Dictionary<int, int>();
		var capMapping = new Dictionary<int, int>();

		// Copies a source vertex into dest once per source index and returns its index there, so
		// faces that share a vertex also share it in the MiniMesh. Each destination keeps its own
		// mapping, so rail and cap indices stay independent.
		Func<int, Dictionary<int, int>, MiniMesh, int> mapVert = (int v, Dictionary<int, int> mapping, MiniMesh dest) => 
		{
			int newV;
			if (mapping.TryGetValue(v, out newV)) return newV;

			dest.verts.Add(new Vertex() {
				pos = verts[v],
				normal = normals[v],
				uv = uvs[v]
			});
			int idx = dest.verts.Count - 1;
			mapping[v] = idx;
			return idx;
		};

		_addFaceSig addFace = (v1, v2, v3, mapping, dest) =>
		{
			v1 = mapVert(v1, mapping, dest);
			v2 = mapVert(v2, mapping, dest);
			v3 = mapVert(v3, mapping, dest);
			dest.tris.Add(v1);
			dest.tris.Add(v2);
			dest.tris.Add(v3);
		};

		for (int i = 0; i < tris.Length; i += 3) {
			var a = tris[i];
			var b = tris[i+1];
			var c = tris[i+2];

			// Counts the corners at or behind z = 0; a corner with z exactly 0 counts as behind.
			int behindCount = 
				(verts[a].z > 0 ? 0 : 1) +
				(verts[b].z > 0 ? 0 : 1) +
				(verts[c].z > 0 ? 0 : 1);
			// Faces with every corner on one side go to the cap part, and faces that straddle z =
			// 0 become the swept rail. Example: corners at z = 0.5, 0.5 and -0.5 give behindCount
			// 1, so the face is rail.
			bool pullBack = behindCount == 0 || behindCount == 3;

			if (pullBack) {
				addFace(a, b, c, capMapping, capMesh);
			} else {
				addFace(a, b, c, railMapping, railMesh);
			}
		}
		// Empty parts become null, so GenerateMesh can skip them with a null check.
		if (railMesh.tris.Count == 0) railMesh = null;
		if (capMesh.tris.Count == 0) capMesh = null;
	}

	/// <summary>
	/// Appends rail segments, then end caps, then ties into shared lists, and only then replaces
	/// the mesh contents. Each section offsets its triangle indices by the vertex count at its
	/// start.
	/// </summary>
	public void GenerateMesh(Mesh mesh, Track track)
	{
		// With nothing to draw, the mesh is emptied rather than left holding old geometry.
		if (railMesh == null && capMesh == null && !tieMesh) {
			mesh.Clear();
			return;
		}
		var verts = new List<Vector3>();
		var normals = new List<Vector3>();
		var uv = new List<Vector2>();
		var tris = new List<int>();

		if (railMesh != null) {
			int startOfTracks = verts.Count;
			{ //rails and end caps
				SimpleTransform prev = null;

				var steps = GetSteps(track);
				// Sized for steps.Length - 1 copies of the rail, because the first sample only
				// seeds prev.
				int vertCount = (steps.Length - 1) * railMesh.verts.Count;
				int triCount = (steps.Length - 1) * railMesh.tris.Count;
				verts.EnsureSpace(vertCount);
				normals.EnsureSpace(vertCount);
				uv.EnsureSpace(vertCount);
				tris.EnsureSpace(triCount);

				foreach (var stepD in steps) {
					float step = (float)stepD;
					var curr = track.Curve.GetPointAt(step);

					if (prev != null) {
						int startV = verts.Count;
						int vOffset = 0;
						foreach (var s in railMesh.verts) {
							var vert = s.pos;
							// Vertices behind z = 0 are shifted by +0.5 and placed with the
							// previous sample's transform; the rest are shifted by -0.5 and placed
							// with the current one. A source spanning z from -0.5 to 0.5 therefore
							// stretches between the two samples: z = -0.5 lands on prev's plane
							// and z = 0.5 on curr's.
							if (vert.z < 0) {
								vert.z += 0.5f;
								var realVert = prev * vert;
								verts.Add(realVert);
								normals.Add(prev.rotation * s.normal);
								uv.Add(s.uv);
							} else {
								vert.z -= 0.5f;
								var realVert = curr * vert;
								verts.Add(realVert);
								normals.Add(curr.rotation * s.normal);
								uv.Add(s.uv);
							}
							vOffset++;
						}

						foreach (var tri in railMesh.tris) {
							tris.Add(tri + startV + startOfTracks);
						}
					}

					prev = curr;
				}
			}
		}
		//end cap
		if (capMesh != null) {
			// Caps are built only when at least one end has no neighbour or caps are forced;
			// individual faces are then filtered per end below.
			if (!track.NextTrack || !track.PrevTrack || track.forceEndCaps) {
				var localVerts = new List<Vector3>();
				var localNormals = new List<Vector3>();
				var localUv = new List<Vector2>();
				var localTris = new List<int>();

				var startXform = new SimpleTransform(Vector3.zero, default(Quaternion));
				var endXform = track.Curve.GetPointAt(1);

				// Estimate assuming each open end uses half of the cap geometry. Example: no
				// previous track but a next one gives sideCount 1, so half the cap counts are
				// reserved.
				int sideCount = (!track.PrevTrack ? 1 : 0) + (!track.NextTrack ? 1 : 0);

				int vertCount = sideCount * capMesh.verts.Count / 2;
				int triCount = sideCount * capMesh.tris.Count / 2;
				verts.EnsureSpace(vertCount);
				normals.EnsureSpace(vertCount);
				uv.EnsureSpace(vertCount);
				tris.EnsureSpace(triCount);

				for (int i = 0; i < capMesh.tris.Count; i+= 3) {
					// A face is classed as back or front by its first corner's z alone. Back faces
					// go to the start and front faces to the end, and each is skipped when that
					// end has a neighbour and caps are not forced.
					var back = capMesh.verts[capMesh.tris[i]].pos.z < 0;

					SimpleTransform xform;
					float nudge;

					if (back) {
						if (track.PrevTrack && !track.forceEndCaps) continue;
						nudge = 0.5f;
						xform = startXform;
					} else {
						if (track.NextTrack && !track.forceEndCaps) continue;
						nudge = -0.5f;
						xform = endXform;
					}


					for (int j = 0; j < 3; j++) {
						var srcIdx = capMesh.tris[i + j];
						var s = capMesh.verts[srcIdx];
						var vert = s.pos;
						vert.z += nudge;
						// Cap corners are never shared; each becomes a new vertex, indexed by its
						// position in the local lists and offset by capStart when merged.
						localTris.Add(localVerts.Count);

						localVerts.Add(xform * vert);
						localNormals.Add(xform.rotation * s.normal);
						localUv.Add(s.uv);
					}
				}

				var capStart = verts.Count;
				verts.AddRange(localVerts);
				normals.AddRange(localNormals);
				uv.AddRange(localUv);
				foreach (var t in localTris) {
					tris.Add(t + capStart);
				}
			}
		}
		//ties
		if (tieMesh) {
			float length = track.Length;
			// nTies is the number of whole intervals that fit; a non-positive interval gives no
			// ties, and the count is capped. Example: length 10 and interval 3 give 3 ties spaced
			// 10/3 apart, the first at half that spacing, about 1.67.
			float nTies = Mathf.Floor(length / track.tieInterval);
			if (track.tieInterval <= 0) nTies = 0;
			if (nTies > MaxTiesCount) nTies = MaxTiesCount; //causes problems with unity's 16 bit indices
			float oneTieIn = length / nTies;
			float initialTieIn = oneTieIn * .5f;

			var tieVerts = tieMesh.vertices;
			var tieNormals = tieMesh.normals;
			var tieUv = tieMesh.uv;
			var tieTris = tieMesh.triangles;

			int vertEstimate = (int)nTies * tieVerts.Length;
			int triangleEstimate = (int)nTies * tieTris.Length;
			verts.EnsureSpace(vertEstimate);
			normals.EnsureSpace(vertEstimate);
			uv.EnsureSpace(vertEstimate);
			tris.EnsureSpace(triangleEstimate);

			// Each interval transform places one tie. If the curve yields fewer transforms than
			// nTies, a warning is logged and placement stops early.
			var intervals = track.Curve.GetIntervals(initialTieIn, oneTieIn).GetEnumerator();
			for (int i = 0; i < nTies; i++) {
				if (!intervals.MoveNext()) {
					Debug.LogWarning("Tie count didn't match up", track);
					break;
				}

				SimpleTransform xform = intervals.Current;
				int startV = verts.Count;
				// Vertices, normals and UVs for this tie copy are appended in parallel; its
				// triangles are offset by startV so they point at this copy.
				for (int j = 0; j < tieVerts.Length; j++) {
					verts.Add(xform * tieVerts[j]);
				}
				for (int j = 0; j < tieNormals.Length; j++) {
					normals.Add(xform.rotation * tieNormals[j]);
				}
				for (int j = 0; j < tieUv.Length; j++) {
					uv.Add(tieUv[j]);
				}
				for (int j = 0; j < tieTris.Length; j++) {
					tris.Add(startV + tieTris[j]);
				}
			}
		}

		// Clearing first drops the old triangles, so assigning a vertex array of a different size
		// does not conflict with them.
		mesh.Clear();
		mesh.vertices = verts.ToArray();
		mesh.normals = normals.ToArray();
		mesh.uv = uv.ToArray();
		mesh.triangles = tris.ToArray();
	}
}

}
