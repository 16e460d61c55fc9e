// Stand-in for the iTween plug-in's MoveTo: moves the object through the path's points over "time"
// seconds of scaled time with the named ease, ending on the last point.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static void MoveTo(GameObject target, Hashtable args)
    {
        float time = Convert.ToSingle(args["time"]);
        string ease = args["easeType"] as string ?? "linear";
        Vector3[] points = (Vector3[])args["path"];
        Vector3 start = target.transform.position;
        float elapsed = 0f;
        Engine.AddTween(target, "iTween", realDelta =>
        {
            elapsed += realDelta * Time.timeScale;
            float t = time <= 0f ? 1f : Math.Min(1f, elapsed / time);
            float eased = ease == "easeOutQuad" ? -t * (t - 2f) : t;
            target.transform.position = PointOnPath(start, points, eased);
            return t < 1f;
        });
    }

    // A straight-line path from the start through each point in turn, cut into equal legs.
    private static Vector3 PointOnPath(Vector3 start, Vector3[] points, float t)
    {
        if (points.Length == 0) return start;
        if (t >= 1f) return points[points.Length - 1];
        float scaled = t * points.Length;
        int leg = Math.Min((int)scaled, points.Length - 1);
        Vector3 from = leg == 0 ? start : points[leg - 1];
        float u = scaled - leg;
        return from + (points[leg] - from) * u;
    }
}
