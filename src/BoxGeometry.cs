/*
 * Builds box geometry, a buffer geometry subtype, through an async factory that passes width,
 * height, depth and their segment counts to registration in that order.
 */
using System.Numerics;

namespace ThreeCS;

public partial class BoxGeometry : BufferGeometry
{
    public override string TypeIdentifier { get; }

    public new static async Task<BoxGeometry> CreateAsync(Three three, double width, double height, double depth,
        int widthSegments, int heightSegments, int depthSegments)
    {
        var geometry = new BoxGeometry(three);
        await geometry.RegisterAsync(width, height, depth, widthSegments, heightSegments, depthSegments);

        return geometry;
    }
}
