// Stand-in for Ferr2D Terrain Tools (Ferr's 2D terrain): a Ferr2D_Path holds the terrain's outline
// points; Ferr2DT_PathTerrain keeps its settings and RecreatePath builds the terrain's collider (with
// create3DCollider, a BoxCollider over the path's bounds, depth deep). No mesh is drawn.
using System.Collections.Generic;
using UnityEngine;

public enum Ferr2DT_FillMode
{
    Closed,
    Skirt,
    None,
    InvertedClosed,
    FillOnlyClosed,
    FillOnlySkirt,
}

public class Ferr2D_Path : MonoBehaviour
{
    public List<Vector2> pathVerts = new List<Vector2>();

    public void Add(Vector2 vert)
    {
        pathVerts.Add(vert);
    }
}

public class Ferr2DT_TerrainMaterial : MonoBehaviour
{
}

public class Ferr2DT_PathTerrain : MonoBehaviour
{
    public Ferr2DT_FillMode fill = Ferr2DT_FillMode.Closed;
    public float fillZ = 0.5f;
    public float fillY;
    public float pixelsPerUnit = 32f;
    public bool splitMiddle = true;
    public bool splitCorners = true;
    public bool create3DCollider = true;
    public float depth = 4f;
    public float[] surfaceOffset = new float[] { 0, 0, 0, 0 };

    private Ferr2DT_TerrainMaterial terrainMaterial;

    public Ferr2DT_TerrainMaterial TerrainMaterial
    {
        get { return terrainMaterial; }
    }

    public void SetMaterial(Ferr2DT_TerrainMaterial material)
    {
        terrainMaterial = material;
    }

    public void RecreatePath()
    {
        Ferr2D_Path path = GetComponent<Ferr2D_Path>();

        if (!create3DCollider || path == null || path.pathVerts.Count == 0)
        {
            return;
        }

        Vector2 min = path.pathVerts[0];
        Vector2 max = path.pathVerts[0];

        for (int i = 1; i < path.pathVerts.Count; i++)
        {
            min = Vector2.Min(min, path.pathVerts[i]);
            max = Vector2.Max(max, path.pathVerts[i]);
        }

        // Top, left, right and bottom offsets move the collider's edges outward.
        min.x -= surfaceOffset[1];
        max.x += surfaceOffset[2];
        max.y += surfaceOffset[0];
        min.y -= surfaceOffset[3];

        BoxCollider box = GetComponent<BoxCollider>();

        if (box == null)
        {
            box = gameObject.AddComponent<BoxCollider>();
        }

        box.center = new Vector3((min.x + max.x) / 2f, (min.y + max.y) / 2f, 0f);
        box.size = new Vector3(max.x - min.x, max.y - min.y, depth);
    }
}
