// Stand-in for the maker's WELSAVEL.R2S.Core.DataTransfer package (not to be had): only the
// members that ThreeCS calls.
namespace WELSAVEL.R2S.Core.DataTransfer
{
    /// <summary>A point or direction in 3D.</summary>
    public class Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    /// <summary>A point in 2D.</summary>
    public class Vector2D
    {
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
