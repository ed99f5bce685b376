/*
 * Recolors a UI Graphic's vertices with a two-color gradient along its vertical or horizontal
 * extent. ModifyMesh first scans the vertex stream for the lowest and highest coordinate on the
 * chosen axis. It then blends each vertex from EndColor at the low edge to StartColor at the high
 * edge, and Offset shifts where the blend falls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    [SerializeField] private Color32 StartColor = Color.white;
    [SerializeField] private Color32 EndColor = Color.black;

    /// <summary>
    /// The gradient direction.
    /// </summary>
    [SerializeField]
    public Gradient.Type GradientType = Type.Vertical;

    /// <summary>
    /// The progress/offset of the gradient.
    /// </summary>
    [SerializeField, Range(-1.5f, 1.5f)]
    public float Offset = 0;

    public override void ModifyMesh(VertexHelper helper)
    {
        // Skipping empty meshes also keeps vertices[0] from being read on an empty list.
        if (!IsActive() || helper.currentVertCount == 0)
        {
            return;
        }

        var vertices = new List<UIVertex>();

        helper.GetUIVertexStream(vertices);

        int nCount = vertices.Count;

        switch (GradientType)
        {
            case Type.Vertical:
                //first calculate the height of the graphic depending on the pivot
                float bottomY = vertices[0].position.y;
                float topY = vertices[0].position.y;
                float y = 0f;

                // Index 0 seeds both bounds, so the scan stops at 1. The stream repeats the shared
                // corners of each triangle, which leaves the bounds unchanged.
                for (int i = nCount - 1; i >= 1; --i)
                {
                    y = vertices[i].position.y;
                    if (y > topY)
                    {
                        topY = y;
                    }
                    else if (y < bottomY)
                    {
                        bottomY = y;
                    }
                }

                // Stored as a reciprocal so each vertex needs only a multiply; a height of 200
                // gives 0.005.
                float uiElementHeight = 1 / (topY - bottomY);

                //then apply the offset
                UIVertex uiVertex = new UIVertex();
                for (int i = 0; i < helper.currentVertCount; ++i)
                {
                    helper.PopulateUIVertex(ref uiVertex, i);
                    // Color32.Lerp clamps t to the range 0 to 1. Example: with bottomY 0, height
                    // 200, a vertex at y 150 and Offset 0.25, t is 0.75 minus 0.25, which gives
                    // 0.5 and a midway color. A positive Offset pushes more of the graphic toward
                    // EndColor.
                    uiVertex.color = Color32.Lerp(EndColor, StartColor, (uiVertex.position.y - bottomY) * uiElementHeight - Offset);
                    helper.SetUIVertex(uiVertex, i);
                }
                break;
            case Type.Horizontal:
                float leftX = vertices[0].position.x;
                float rightX = vertices[0].position.x;
                float x = 0f;

                for (int i = nCount - 1; i >= 1; --i)
                {
                    x = vertices[i].position.x;
                    if (x > rightX)
                    {
                        rightX = x;
                    }
                    else if (x < leftX)
                    {
                        leftX = x;
                    }
                }

                float uiElementWidth = 1 / (rightX - leftX);

                UIVertex uiVertexH = new UIVertex();
                for (int i = 0; i < helper.currentVertCount; ++i)
                {
                    helper.PopulateUIVertex(ref uiVertexH, i);
                    // The same blend runs along x: the left edge gets EndColor and the right edge
                    // StartColor.
                    uiVertexH.color = Color32.Lerp(EndColor, StartColor, (uiVertexH.position.x - leftX) * uiElementWidth - Offset );
                    helper.SetUIVertex(uiVertexH, i);
                }

                break;
            default:
                break;
        }
    }

    public enum Type
    {
        Vertical = 0,
        Horizontal = 1
    }
}
