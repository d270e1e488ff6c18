using Microsoft.JSInterop;

namespace ThreeCS;

public sealed class Line : Object3DBase
{
    public override string TypeIdentifier => nameof(Line);

    private Line(Three three) : base(three)
    {
    }

    /// <summary>
    /// The line draws the given geometry with the given material by their browser references; it
    /// keeps no .NET reference to either.
    /// </summary>
    public static async Task<Line> CreateAsync(Three three,IGeometry geometry, IMaterial material)
    {
        var line = new Line(three);
        await line.RegisterAsync(geometry.Reference, material.Reference);
        return line;
    }

    /// <summary>
    /// Call computeLineDistances on the line.
    /// This computes the distance values needed for dashed lines.
    /// </summary>
    public async Task ComputeLineDistancesAsync()
    {
        // This must run before a dashed material can draw dashes, and again after the geometry's
        // points change.
        await Reference.InvokeVoidAsync("computeLineDistances");
    }

    public override async Task DisposeAsync()
    {
        // Disposes the browser object before releasing the interop reference that reaches it.
        await Reference.InvokeVoidAsync("dispose", null);
        await Reference.DisposeAsync();
    }
}
