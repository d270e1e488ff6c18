/*
 * Computes axis-aligned bounding boxes over 3D or 2D point sequences in one pass, tracking the
 * minimum and maximum on each axis.
 */
using WELSAVEL.R2S.Core.DataTransfer;
namespace ThreeCS.Utilities;

public static class PositionHelpers {
    public static BoundingBox GetBoundingBox(IEnumerable<Vector3D> points) {
        // Each bound starts at the opposite extreme so the first point sets every bound. With no
        // points, Min stays at double.MaxValue and Max at double.MinValue, which makes Width
        // negative.
        double maxY = double.MinValue, minY = double.MaxValue;
        double maxX = double.MinValue, minX = double.MaxValue;
        double maxZ = double.MinValue, minZ = double.MaxValue;

        // Example: points (1,5,2) and (3,-1,4) give Min (1,-1,2) and Max (3,5,4).
        foreach (var point in points) {
            if (point.Y > maxY) {
                maxY = point.Y;
            }

            if (point.Y < minY) {
                minY = point.Y;
            }

            if (point.X > maxX) {
                maxX = point.X;
            }

            if (point.X < minX) {
                minX = point.X;
            }

            if (point.Z > maxZ) {
                maxZ = point.Z;
            }

            if (point.Z < minZ) {
                minZ = point.Z;
            }
        }

        return new BoundingBox {
            Min = new Vector3D(minX, minY, minZ),
            Max = new Vector3D(maxX, maxY, maxZ)
        };
    }

    public static BoundingBox GetBoundingBox(IEnumerable<Vector2D> points) {
        double maxY = double.MinValue, minY = double.MaxValue;
        double maxX = double.MinValue, minX = double.MaxValue;

        // The sequence is enumerated exactly once, so a lazy enumerable works too.
        foreach (var point in points) {
            if (point.Y > maxY) {
                maxY = point.Y;
            }

            if (point.Y < minY) {
                minY = point.Y;
            }

            if (point.X > maxX) {
                maxX = point.X;
            }

            if (point.X < minX) {
                minX = point.X;
            }
        }

        // 2D points yield a flat box with Z fixed at zero for both corners.
        return new BoundingBox {
            Min = new Vector3D(minX, minY, 0.0),
            Max = new Vector3D(maxX, maxY, 0.0)
        };
    }
}
