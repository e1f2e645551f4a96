// Stand-in for LibTessDotNet: the vertex position type that the TessTypes.cs fragment in src names.
namespace LibTessDotNet
{
    public struct Vec3
    {
        public float X, Y, Z;
    }
}
