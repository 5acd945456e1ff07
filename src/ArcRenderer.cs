/*
 * Draws a curved line between two transforms as a quadratic Bezier arc, using a LineRenderer it
 * adds at startup and redrawing only when either endpoint moves.
 */
using UnityEngine;
public class ArcRenderer : MonoBehaviour
{
    public Transform start, end;
    public float startWidth = 0.1f, endWidth = 0.15f;

    public Material mat;

    public float arcDistPerc = 0.1f;
    public int segments = 10;
    LineRenderer line;

    Vector3 lastStartPos, lastEndPos;

	// Use this for initialization
	void Start ()
    {
        line = gameObject.AddComponent<LineRenderer>();
        line.SetWidth(startWidth, endWidth);
        line.material = mat;

        lastStartPos = start.position;
        lastEndPos = end.position;

        DrawArc();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Unity's Vector3 equality allows a tiny tolerance, so sub-threshold jitter won't trigger
        // a redraw.
        if (lastEndPos == end.position && lastStartPos == start.position)
            return;

        lastStartPos = start.position;
        lastEndPos = end.position;

        DrawArc();
    }

    void DrawArc()
    {
        Vector3 middle = (end.position + start.position) * 0.5f;
        // The control point is pushed sideways, perpendicular to both the line and start.up, by
        // arcDistPerc of the distance: 10 units at 0.1 gives 1 unit, and the arc's midpoint bulges
        // half that, 0.5.
        middle += Vector3.Cross((end.position - start.position).normalized, start.up) * arcDistPerc * Vector3.Distance(end.position, start.position);

        // One more vertex than segments, so both endpoints are included.
        line.SetVertexCount(segments + 1);
        for (int i = 0; i <= segments; i++)
        {
            float t = (float)i / segments;
            Vector3 pos = (1 - t) * (1 - t) * start.position + 2 * ( 1 - t) * t * middle + t * t * end.position;

            line.SetPosition(i, pos);
        }
    }
}
