// Stand-in for Interpolate (Unify community script): the Catmull-Rom spline through a list of points.
using System.Collections.Generic;
using UnityEngine;

public static class Interpolate
{
    /// <summary>
    /// The first point, then slices + 1 points along each segment, each segment ending on its end point. Without loop
    /// the end points stand in for the missing neighbours; with loop the curve goes back to the first point and on.
    /// </summary>
    public static IEnumerable<Vector3> NewCatmullRom(Vector3[] points, int slices, bool loop)
    {
        if (points.Length < 2) yield break;
        yield return points[0];
        int last = points.Length - 1;
        for (int current = 0; loop || current < last; current++)
        {
            if (loop && current > last) current = 0;
            int previous = current == 0 ? (loop ? last : current) : current - 1;
            int end = current == last ? (loop ? 0 : current) : current + 1;
            int next = end == last ? (loop ? 0 : end) : end + 1;
            int stepCount = slices + 1;
            for (int step = 1; step <= stepCount; step++)
                yield return CatmullRom(points[previous], points[current], points[end], points[next], (float)step / stepCount);
        }
    }

    static Vector3 CatmullRom(Vector3 previous, Vector3 start, Vector3 end, Vector3 next, float t)
    {
        float t2 = t * t, t3 = t2 * t;
        return previous * (-0.5f * t3 + t2 - 0.5f * t)
            + start * (1.5f * t3 - 2.5f * t2 + 1f)
            + end * (-1.5f * t3 + 2f * t2 + 0.5f * t)
            + next * (0.5f * t3 - 0.5f * t2);
    }
}
