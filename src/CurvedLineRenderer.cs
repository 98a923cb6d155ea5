using UnityEngine;

public class CurvedLineRenderer : MonoBehaviour
{
    // Spacing of the smoothed points that LineSmoother puts between two points of the line.
    public float lineSegmentSize = 0.15f;

    /// <summary>
    /// Lays the LineRenderer through the CurvedLinePoint children in their order, smoothed.
    /// Public, so that a selected point can redraw the line.
    /// </summary>
    public void Update()
    {
        CurvedLinePoint[] linePoints = GetComponentsInChildren<CurvedLinePoint>();
        Vector3[] linePositions = new Vector3[linePoints.Length];
        for (int i = 0; i < linePoints.Length; i++)
        {
            linePositions[i] = linePoints[i].transform.position;
        }

        Vector3[] smoothedPoints = LineSmoother.SmoothLine(linePositions, lineSegmentSize);
        LineRenderer line = GetComponent<LineRenderer>();
        line.positionCount = smoothedPoints.Length;
        line.SetPositions(smoothedPoints);
    }
}
