/*
 * Draws a rectangle outline from two corners taken from the required CoordinateBase. The other two
 * corners are derived from them, and each corner's LineRenderer draws the edge to the next corner.
 * Awake collects the child LineRenderers first, because ResetLines, DrawLine and PlayLines all
 * loop over that list.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

[RequireComponent(typeof(CoordinateBase))]
public class BoundariesCreater : MonoBehaviour
{
    public Transform bottomLeftMinPoint;
    public Transform bottomRight;
    public Transform topRightMaxPoint;
    public Transform topLeft;

    List<LineRenderer> lineRenders = new List<LineRenderer>();

    public Material materialForLines;

    public float lineWidth;

    /// <summary>
    /// Alpha on a 0–255 scale; DrawLine divides it by 255, so 255 gives full opacity and 128 gives
    /// about 0.5.
    /// </summary>
    public float colorAlpha = 255;

    Color colorLine = new Color(1, 1, 1, 1);

    [ContextMenu("Add LineRenderer and CoordinateBaseline")]
    void Awake()
    {
        lineRenders = GetComponentsInChildren<LineRenderer>().ToList();
        // Both corners are overwritten from CoordinateBase here, so any values set for them in the
        // inspector are not kept.
        bottomLeftMinPoint = GetComponent<CoordinateBase>().minPoint;
        topRightMaxPoint = GetComponent<CoordinateBase>().maxPoint;

        ResetLines();
        DrawLine();
    }

    [ContextMenu("DrawLine")]
    void DrawLine()
    {
        // Fills the remaining two corners from the x and y of the given ones, with z left at 0:
        // min (0,0) and max (4,3) give bottomRight (4,0) and topLeft (0,3).
        bottomRight.transform.position = new Vector3(topRightMaxPoint.position.x, bottomLeftMinPoint.position.y);
        topLeft.transform.position = new Vector3(bottomLeftMinPoint.position.x, topRightMaxPoint.position.y);

        ResetLines();

        // Edges run bottom-left, bottom-right, top-right, top-left and back to bottom-left; each
        // line starts at zero and ends at the offset from its own corner to the next one.
        bottomLeftMinPoint.GetComponent<LineRenderer>().SetPosition(0, new Vector3(0, 0, 0));
        bottomLeftMinPoint.GetComponent<LineRenderer>().SetPosition(1, bottomRight.position - bottomLeftMinPoint.position);

        bottomRight.GetComponent<LineRenderer>().SetPosition(0, new Vector3(0, 0, 0));
        bottomRight.GetComponent<LineRenderer>().SetPosition(1, topRightMaxPoint.position - bottomRight.position);

        topRightMaxPoint.GetComponent<LineRenderer>().SetPosition(0, new Vector3(0, 0, 0));
        topRightMaxPoint.GetComponent<LineRenderer>().SetPosition(1, topLeft.position - topRightMaxPoint.position);

        topLeft.GetComponent<LineRenderer>().SetPosition(0, new Vector3(0, 0, 0));
        topLeft.GetComponent<LineRenderer>().SetPosition(1, bottomLeftMinPoint.position - topLeft.position);

        {
            for (int i = 0; i < lineRenders.Count; i++)
            {
                lineRenders[i].material = materialForLines;
                lineRenders[i].SetWidth(lineWidth, lineWidth);
                colorLine = new Color(1, 1, 1, colorAlpha / 255f);
                lineRenders[i].SetColors(colorLine, colorLine);
                lineRenders[i].GetComponent<coordinatesLineBase>().PlayAnimation();
            }
        }
    }

    void ResetLines()
    {
        for (int i = 0; i < lineRenders.Count; i++)
        {
            lineRenders[i].SetPosition(0, new Vector3(0, 0, 0));
            lineRenders[i].SetPosition(1, new Vector3(0, 0, 0));
        }
    }

    public void PlayLines()
    {
        for (int i = 0; i < lineRenders.Count; i++)
        {
            coordinatesLineBase currentLine = lineRenders[i].gameObject.GetComponent<coordinatesLineBase>();
            // Lines without a coordinatesLineBase are skipped and the loop carries on with the
            // rest.
            if (null != currentLine)
            {
                currentLine.PlayAnimation();
            }
        }
    }

}
