// Stand-in for Vectrosity (Starscene's line drawing): a VectorLine holds its points, colour, width and
// line type; MakeCircle computes the circle's points into the line's array. Nothing is rendered, so
// Draw3D only records that the line was drawn.
using UnityEngine;

namespace Vectrosity
{
    public enum LineType
    {
        Continuous,
        Discrete,
    }

    public class VectorLine
    {
        public string name;
        public Vector3[] points3;
        public Color color;
        public Material material;
        public float lineWidth;
        public LineType lineType;
        public int drawCount;

        public VectorLine(string name, Vector3[] points, Color color, Material material, float width, LineType lineType)
        {
            this.name = name;
            points3 = points;
            this.color = color;
            this.material = material;
            lineWidth = width;
            this.lineType = lineType;
        }

        // A closed circle in the XY plane: the last point repeats the first (the array's length sets
        // how many points are filled; segments of them make the circle).
        public void MakeCircle(Vector3 origin, float radius, int segments, float pointRotation)
        {
            int count = Mathf.Min(segments + 1, points3.Length);

            for (int i = 0; i < count; i++)
            {
                float angle = (pointRotation + 360f * i / segments) * Mathf.Deg2Rad;
                points3[i] = origin + new Vector3(Mathf.Sin(angle) * radius, Mathf.Cos(angle) * radius, 0f);
            }
        }

        public void SetColor(Color color)
        {
            this.color = color;
        }

        // Nothing is rendered, so destroying a line only lets go of it.
        public static void Destroy(ref VectorLine line)
        {
            line = null;
        }

        public void Draw3D()
        {
            drawCount++;
        }
    }
}
