/*
 * Input and option types for tessellation: contour vertices pair a position with caller data, and
 * CombineCallback takes a position with matching data and weight arrays.
 */
namespace LibTessDotNet
{
    public delegate object CombineCallback(Vec3 position, object[] data, float[] weights);

    public enum ContourOrientation
    {
        Original = 0,
        Clockwise = 1,
        CounterClockwise = 2,
    }

    public struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }

    public enum ElementType
    {
        Polygons = 0,
        ConnectedPolygons = 1,
        BoundaryContours = 2,
    }

    public enum WindingRule
    {
        EvenOdd = 0,
        NonZero = 1,
        Positive = 2,
        Negative = 3,
        /// <summary>
        /// Winding rules run from 0 to 4, with no gaps.
        /// </summary>
        AbsGeqTwo = 4,
    }
}
