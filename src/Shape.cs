/*
 * Builds a 2D shape from a list of points and forwards scale, translate and bounding-box calls to
 * its JavaScript object through interop.
 */
using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS
{
    public partial class Shape : Object3DBase
    {
        public static async Task<Shape> CreateAsync(Three three, IList<Vector3D> points)
        {
            var shape = new Shape(three);
            // Only X and Y of each point are read, and Y is sent under the name Z, so a point (3,
            // 4) becomes { X = 3, Z = 4 }.
            var pairs = points.Select(p => new { X = p.X, Z = p.Y }).ToList();
            await shape.RegisterAsync(pairs);
            return shape;
        }

        public override string TypeIdentifier { get; } = "Shape";

        public async Task scale(double x, double y, double z)
        {
            await Reference.InvokeVoidAsync("scale", x, y, z);
        }

        public async Task translate(double xMid, int v1, int v2)
        {
            await Reference.InvokeVoidAsync("translate", xMid, v1, v2);
        }

        public async Task computeBoundingBox()
        { 
            await Reference.InvokeVoidAsync("computeBoundingBox");   
        }
    }
}
