/*
 * Builds a ribbon mesh behind a moving blade from sampled pairs of base and tip positions. While
 * emitting, Update records a new Point when the transform has moved far enough and the tip path
 * bends or jumps, otherwise it drags the newest point along; each new point is mirrored into
 * _smoothedPoints, where Catmull-Rom results over the last four points replace placeholder copies.
 * Points older than _lifeTime are dropped from both lists, and the smoothed list becomes a quad
 * strip whose colour and width come from each point's age. The mesh lives on a separate parentless
 * object made in Start and kept in step by the enable, disable and destroy handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial class WeaponTrail : MonoBehaviour
{
    /// <summary>
    /// Update does nothing while this is false, including ageing out old points.
    /// </summary>
    public bool Use { 
        set { _use = value; }
    }
	
    #region Variables	

    /// <summary>
    /// Transform position when the last point was added; movement is measured from here.
    /// </summary>
    private Vector3 _lastPosition;
	    

	/* Settings */
	[SerializeField]
	float _minVertexDistanceSqr = 0.000001f;

	/// <summary>
	/// Squared thresholds; Start overwrites both from _minVertexDistance and _maxVertexDistance, so
	/// the serialized values here are replaced at runtime.
	/// </summary>
	[SerializeField]
    float _maxVertexDistanceSqr = 25f;

	/// <summary>
	/// Largest bend, in degrees, between the last two tip segments before a new point is forced;
	/// default 3.
	/// </summary>
	[SerializeField]
	float _maxAngle = 3f;

	/// <summary>
	/// Seconds a point lives; also the span over which colours and sizes run from their first to
	/// their last entry.
	/// </summary>
	[SerializeField]
	float _lifeTime = 0.1f;

	/// <summary>
	/// Each new point after the first adds 1 + subdivisions smoothed entries.
	/// </summary>
	[SerializeField, Range(0, 4)]
	int subdivisions = 4;

	/* Material */
	[SerializeField]
    Color[] _colors;

	/// <summary>
	/// Sampled across a point's life, entry 0 at birth and the last at _lifeTime; the width is
	/// added beyond both base and tip.
	/// </summary>
	[SerializeField]
	float[] _sizes;

	[SerializeField]
    Material _material;

	/* FX */
	[SerializeField]
	bool _emit;

	/// <summary>
	/// Countdown in seconds that stops emission once it passes zero; zero itself means no
	/// countdown.
	/// </summary>
	float _emitTime;

	/// <summary>
	/// With this set, the trail and this object are destroyed once emission has stopped and every
	/// point has expired.
	/// </summary>
	[SerializeField]
	bool _autoDestruct;

	[SerializeField]
    bool _use;

	GameObject _trailObject;
	Mesh _trailMesh;

	/// <summary>
	/// Raw samples; _smoothedPoints holds the denser list that is actually drawn.
	/// </summary>
	List<Point> _points = new List<Point>();
	List<Point> _smoothedPoints = new List<Point>();

	#endregion

	#region Inner classes
	[System.Serializable]
	public class Point
	{
		/// <summary>
		/// World positions of the two edges of the ribbon at sample time.
		/// </summary>
		public Vector3 basePosition,tipPosition;

		public float timeCreated;
	}
	#endregion

	#region MonoBehaviour functions
	/// <summary>
	/// The trail object is parentless at the origin with identity rotation and unit scale, so world
	/// positions written into the mesh land where they were sampled. Shadows are turned off on its
	/// renderer.
	/// </summary>
	void Start()
	{
		_lastPosition = transform.position;
        _trailObject = new GameObject("Trail");
		_trailObject.transform.parent = null;
		_trailObject.transform.position = Vector3.zero;
		_trailObject.transform.rotation = Quaternion.identity;
        _trailObject.transform.localScale = Vector3.one;
        _trailObject.AddComponent(typeof(MeshFilter));
        _trailObject.AddComponent(typeof(MeshRenderer));
		_trailObject.GetComponent<Renderer>().material = _material;
        _trailMesh = new Mesh();
        _trailMesh.name = name + "TrailMesh";
		_trailObject.GetComponent<MeshFilter>().mesh = _trailMesh;
		_trailObject.GetComponent<Renderer>().castShadows = false;
		_trailObject.GetComponent<Renderer>().receiveShadows = false;
        _minVertexDistanceSqr = _minVertexDistance * _minVertexDistance;
        _maxVertexDistanceSqr = _maxVertexDistance * _maxVertexDistance;
	}

    private void OnDisable()
    {
        // The trail object sits outside this hierarchy, so it is hidden here and shown again on
        // enable; it is destroyed explicitly on destroy.
        if (_trailObject) _trailObject.SetActive(false);
    }

    private void OnEnable()
    {
        if (_trailObject) _trailObject.SetActive(true);
    }

    private void OnDestroy()
    {
        if (_trailObject) Destroy(_trailObject);
    }

	void Update()
	{
        if (!_use)
        {
            return;
        }

        // Update emittime and check for self-destruction
        if (_emit && _emitTime != 0)
        {
            // An exact zero after subtracting is pushed to -1; otherwise the != 0 guard would halt
            // the countdown with _emit still true.
            _emitTime -= Time.deltaTime;
            if (_emitTime == 0)
                _emitTime = -1;
            if (_emitTime < 0)
                _emit = false;
        }

        // Self-destruct if points is 0 and emit is false
        if (!_emit && _points.Count == 0 && _autoDestruct)
        {
            Component.Destroy(_trailObject);
            Component.Destroy(gameObject);

        }

        // With no main camera the frame ends here, before expiry and mesh rebuilding.
        if (!Camera.main)
        {
            return;
        }

        if (_emit)
        {
            // Get component velocity^2 since last position
            float dirSqr = (_lastPosition - transform.position).sqrMagnitude;

            // Add new point if eligible
            if (dirSqr > _minVertexDistanceSqr)
            {
                // Both sides are squared, so a minimum distance of 0.1 becomes 0.01 and the
                // transform must have moved more than 0.1 units since the last added point.
                bool addPoint = false;

                // The first three points are always kept, since the bend test needs two tip
                // segments.
                if (_points.Count < 3)
                {
                    addPoint = true;
                }
                else
                {
                    Vector3 dir1 = (_points[_points.Count - 2].tipPosition - _points[_points.Count - 3].tipPosition);
                    Vector3 dir2 = (_points[_points.Count - 1].tipPosition - _points[_points.Count - 2].tipPosition);
                    // Vector3.Angle gives degrees between the segment into the second-newest tip
                    // and the segment into the newest.
                    float sqrAngle = Vector3.Angle(dir1, dir2);

                    /* If path is too sharp or point is too far from last, we add a new one */
                    if (sqrAngle > _maxAngle || dirSqr > _maxVertexDistanceSqr)
                    {
                        addPoint = true;
                    }
                    else
                    {
                        addPoint = false;
                    }
                }

                if (addPoint)
                {
                    var newPoint = new Point();
                    newPoint.basePosition = _base.position;
                    newPoint.tipPosition = _tip.position;
                    newPoint.timeCreated = Time.time;

                    _points.Add(newPoint);
                    _lastPosition = transform.position;

					// Generate and add 'hallucinated' smoothed points
					if (_points.Count == 1)
					{
						_smoothedPoints.Add(newPoint);
					}
					else if (_points.Count > 1)
					{
						// Each later point adds 1 + subdivisions entries that all refer to this
						// one Point object; with 4 subdivisions that is 5 entries, which the
						// spline pass below swaps for new points.
						for (int  i = 0; i < 1 + subdivisions; i++)
						{
							_smoothedPoints.Add(newPoint);
						}
					}

					// If we have enough points, we build a catmull-rom spline
					if (_points.Count >= 4)
					{
						// Splines through the last four tips and, separately, the last four bases,
						// then overwrites the tail of _smoothedPoints with the results, newest at
						// the end.
						Vector3[] pipo = new Vector3[4];
						pipo[0] = _points[_points.Count - 4].tipPosition;
						pipo[1] = _points[_points.Count - 3].tipPosition;
						pipo[2] = _points[_points.Count - 2].tipPosition;
						pipo[3] = _points[_points.Count - 1].tipPosition;
						IEnumerable<Vector3> smoothTipPositions = Interpolate.NewCatmullRom(pipo, subdivisions, false);

						Vector3[] pipo2 = new Vector3[4];
						pipo2[0] = _points[_points.Count - 4].basePosition;
						pipo2[1] = _points[_points.Count - 3].basePosition;
						pipo2[2] = _points[_points.Count - 2].basePosition;
						pipo2[3] = _points[_points.Count - 1].basePosition;
						IEnumerable<Vector3> smoothBasePositions = Interpolate.NewCatmullRom(pipo2, subdivisions, false);

						List<Vector3> smoothTipPositionsList = new List<Vector3>(smoothTipPositions);
						List<Vector3> smoothBasePositionsList = new List<Vector3>(smoothBasePositions);

						// Replace 'hallucinated' points with real ones
						var timeCreated1 = _points[_points.Count - 4].timeCreated;
						var timeCreated2 = _points[_points.Count - 1].timeCreated;

						for (int j = 0; j < smoothTipPositionsList.Count; j++)
						{
							// Maps result j to the j-th of the last N smoothed entries, N being
							// the spline's result count; the range check skips any that would fall
							// before the start of the list.
							var index = _smoothedPoints.Count - (smoothTipPositionsList.Count - j);
                            if (index > -1 && index < _smoothedPoints.Count)
                            {
                                var p = new Point();
                                p.basePosition = smoothBasePositionsList[j];
                                p.tipPosition = smoothTipPositionsList[j];
                                // Creation time runs from the fourth-newest point's time toward
                                // the newest's, so these entries age out in order.
                                p.timeCreated = Mathf.Lerp(timeCreated1, timeCreated2, j / (float)smoothTipPositionsList.Count);

                                _smoothedPoints[index] = p;
                            }
						}
					}
                }
                else
                {
					/* Update last point with updated coordinates */
                    _points[_points.Count - 1].basePosition = _base.position;
                    _points[_points.Count - 1].tipPosition = _tip.position;

					// Update the last 'hallucinated' point
					_smoothedPoints[_smoothedPoints.Count - 1].basePosition = _base.position;
					_smoothedPoints[_smoothedPoints.Count - 1].tipPosition = _tip.position;
                }
            }
            else
            {
                // Just update last position to create ilusion of movement
                if (_points.Count > 0)
                {
                    _points[_points.Count - 1].basePosition = _base.position;
                    _points[_points.Count - 1].tipPosition = _tip.position;
                }

                // Update the last 'hallucinated' point too
                if (_smoothedPoints.Count > 0)
                {
                    _smoothedPoints[_smoothedPoints.Count - 1].basePosition = _base.position;
                    _smoothedPoints[_smoothedPoints.Count - 1].tipPosition = _tip.position;
                }
            }

        }
        
        // Remove old points
        RemoveOldPoints(_points);
		// Clearing on empty keeps the last mesh from staying on screen after every point has
		// expired.
		if (_points.Count == 0)
		{
			_trailMesh.Clear();
		}
		RemoveOldPoints(_smoothedPoints);
		if (_smoothedPoints.Count == 0)
		{
			_trailMesh.Clear();
		}


        var points = _smoothedPoints;
        // Two vertices per smoothed point and two triangles per gap: 5 points give 10 vertices and
        // 24 triangle indices.
        if (points.Count > 1)
		{
			Vector3[] newVertices = new Vector3[points.Count * 2];
			Vector2[] newUV = new Vector2[points.Count * 2];
			int[] newTriangles = new int[(points.Count - 1) * 6];
			Color[] newColors = new Color[points.Count * 2];
			
			for (int i = 0; i < points.Count; i++)
			{
				var point = points[i];

				// Age as a fraction of _lifeTime, 0 at creation and 1 when the point is about to
				// expire.
				float time = (Time.time - point.timeCreated) / _lifeTime;
                Color wantedColor = Color.Lerp(Color.white, Color.clear, time); // Fade to clear
				if (_colors != null && _colors.Length > 0)
				{
					// With three colours and time 0.75, colorTime is 1.5, so colours 1 and 2 are
					// blended half and half. With a single colour the clamp yields 1, the range
					// checks below pull it back to 0, and that colour is used alone.
					float colorTime = time * (_colors.Length - 1);
                    float min = Mathf.Floor(colorTime);
					float max = Mathf.Clamp(Mathf.Ceil(colorTime), 1, _colors.Length - 1);
					float lerp = Mathf.InverseLerp(min, max, colorTime);
                    if (min >= _colors.Length)
                    {
                        min = _colors.Length - 1;
                    }
                    if (min < 0)
                    {
                        min = 0;
                    }
                    if (max >= _colors.Length)
                    {
                        max = _colors.Length - 1;
                    }
                    if (max < 0)
                    {
                        max = 0;
                    }
                    wantedColor = Color.Lerp(_colors[(int)min], _colors[(int)max], lerp);
				}

				float sizeAtTime = 0;
				if (_sizes != null && _sizes.Length > 0)
				{
					// Same stepping for sizes; with no sizes the width stays 0, so vertices sit
					// exactly on base and tip.
					float sizeTime = time * (_sizes.Length - 1);
                    float min = Mathf.Floor(sizeTime);
					float max = Mathf.Clamp(Mathf.Ceil(sizeTime), 1, _sizes.Length - 1);
					float lerp = Mathf.InverseLerp(min, max, sizeTime);
                    if (min >= _sizes.Length)
                    {
                        min = _sizes.Length - 1;
                    }
                    if (min < 0)
                    {
                        min = 0;
                    }
                    if (max >= _sizes.Length)
                    {
                        max = _sizes.Length - 1;
                    }
                    if (max < 0)
                    {
                        max = 0;
                    }
					sizeAtTime = Mathf.Lerp(_sizes[(int)min], _sizes[(int)max], lerp);
				}

				// upDir is not normalised, so the extra width scales with blade length: size 0.2
				// pushes each edge out by 10% of the base-to-tip distance.
				Vector3 upDir = point.tipPosition - point.basePosition;

				newVertices[i * 2] = point.basePosition - upDir * (sizeAtTime * 0.5f);
				newVertices[(i * 2) + 1] = point.tipPosition + upDir * (sizeAtTime * 0.5f);
				
				newColors[i * 2] = newColors[(i * 2) + 1] = wantedColor;
				
				// u runs from 0 in steps of 1 / Count: 5 points give 0, 0.2, 0.4, 0.6, 0.8.
				float uvRatio = i / (float)points.Count;
				newUV[i * 2] = new Vector2(uvRatio, 0);
				newUV[(i * 2) + 1] = new Vector2(uvRatio, 1);
				
				if (i > 0)
				{
					// Each gap is a quad from the previous pair (2i-2, 2i-1) to this pair (2i,
					// 2i+1), split into two triangles.
					newTriangles[(i - 1) * 6] = (i * 2) - 2;
					newTriangles[((i - 1) * 6) + 1] = (i * 2) - 1;
					newTriangles[((i - 1) * 6) + 2] = i * 2;
					
					newTriangles[((i - 1) * 6) + 3] = i * 2 + 1;
					newTriangles[((i - 1) * 6) + 4] = i * 2;
					newTriangles[((i - 1) * 6) + 5] = (i * 2) - 1;
				}
			}
			
			// Clearing before assigning stops the new vertex array from being checked against the
			// old, possibly larger triangle list.
			_trailMesh.Clear();

			_trailMesh.vertices = newVertices;
			_trailMesh.colors = newColors;
			_trailMesh.uv = newUV;
			_trailMesh.triangles = newTriangles;
		}
	}
	#endregion

	#region Utils
	/// <summary>
	/// Collects points whose age exceeds _lifeTime into a separate list first, because removing
	/// from pointList while iterating it would throw; aliveList here holds the expired points.
	/// </summary>
	void RemoveOldPoints(List<Point> pointList)
	{
		List<Point> aliveList = new List<Point>();

		foreach (var point in pointList)
		{
			if (Time.time - point.timeCreated > _lifeTime)
			{
				aliveList.Add(point);
			}
		}

		foreach (var point in aliveList)
			pointList.Remove(point);
	}
	#endregion
}
