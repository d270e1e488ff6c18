/*
 * Axis-aligned box given by its two corners. Width and Height are the X and Y extents.
 */
using WELSAVEL.R2S.Core.DataTransfer;
namespace ThreeCS.Utilities;

public sealed class BoundingBox {
    public Vector3D Min { get; set; }
    public Vector3D Max { get; set; }

    public double Width => Max.X - Min.X;
    public double Height => Max.Y - Min.Y;
}
