/*
 * Wraps a geometry held on the script side. Creation awaits registration, and each transform or
 * bounds call forwards its arguments to the same-named method on the held reference. Disposal
 * releases the script-side resources first, then the reference itself.
 */
using System.Numerics;
using Microsoft.JSInterop;

namespace ThreeCS;

public partial class BufferGeometry : ThreeReference, IGeometry
{
    public override string TypeIdentifier { get; }

    public static async Task<BufferGeometry> CreateAsync(Three three)
    {
        var geometry = new BufferGeometry(three);
        await geometry.RegisterAsync();
        return geometry;
    }

    new public async ValueTask DisposeAsync()
    {
        // The script-side dispose must run before the reference is released, because a released
        // reference can no longer be invoked.
        await Reference.InvokeVoidAsync("dispose");
        await Reference.DisposeAsync();
    }

    public async Task RotateX(double angle) => 
        await Reference.InvokeVoidAsync("rotateX", angle);

    public async Task RotateY(double angle) =>
        await Reference.InvokeVoidAsync("rotateY", angle);

    public async Task RotateZ(double angle) =>
        await Reference.InvokeVoidAsync("rotateZ", angle);

    /// <summary>
    /// Scales uniformly by sending one factor for all three axes, so Scale(2) sends (2, 2, 2).
    /// </summary>
    public async Task Scale(double scale) => 
        await Reference.InvokeVoidAsync("scale", scale, scale, scale);
    
    public async Task Scale(double x, double y, double z) => 
        await Reference.InvokeVoidAsync("scale", x, y, z);
    
    public async Task Translate(double xMid, double yMid, double zMid) => 
        await Reference.InvokeVoidAsync("translate", xMid, yMid, zMid);

    public async Task ComputeBoundingBox() => 
        await Reference.InvokeVoidAsync("computeBoundingBox");
}
