/*
 * Wraps a line loop that is built through CreateAsync from existing geometry and material
 * references. It can compute loop distances on the script side, and disposal frees the script-side
 * object before the interop reference.
 */
using Microsoft.JSInterop;

namespace ThreeCS;

public sealed class LineLoop : Object3DBase
{
    private LineLoop(Three three) : base(three)
    {
    }

    public static async Task<LineLoop> CreateAsync(Three three,IGeometry geometry, IMaterial material)
    {
        var lines = new LineLoop(three);
        // Only the interop references of the geometry and material are passed, so both must
        // already be created.
        await lines.RegisterAsync(geometry.Reference, material.Reference);
        return lines;
    }
    
    public override string TypeIdentifier => nameof(LineLoop);

    /// <summary>
    /// Call computeLineLoopDistances on the line loop.
    /// </summary>
    public async Task ComputeLineDistancesAsync()
    {
        // The C# method name differs from the script function that is invoked, which is
        // computeLineLoopDistances.
        await Reference.InvokeVoidAsync("computeLineLoopDistances");
    }

    public override async Task DisposeAsync()
    {
        await Reference.InvokeVoidAsync("dispose", null);
        await Reference.DisposeAsync();
    }
}
