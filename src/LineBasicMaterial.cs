/*
 * Wraps a line material that can be obtained only through CreateAsync, which passes its options
 * positionally to registration. Depth testing and opacity can be changed afterwards by property
 * name through Three.SetAsync, and disposal frees the script-side material before the interop
 * reference.
 */
using System.Numerics;
using Microsoft.JSInterop;

namespace ThreeCS;

public class LineBasicMaterial : ThreeReference, IMaterial
{
    public override string TypeIdentifier =>  nameof(LineBasicMaterial);

    private LineBasicMaterial(Three three) : base(three)
    {
    }

    public static async Task<LineBasicMaterial> CreateAsync(Three three,
        double color = 0xffffff,
        double linewidth = 1,
        Blending blending = Blending.NormalBlending,
        bool depthTest = true,
        bool transparent = false,
        double opacity = 1,
        Side side = Side.FrontSide)
    {
        var line = new LineBasicMaterial(three);
        // The arguments are positional, so their order must match what registration expects, and
        // side is sent as its integer enum value.
        await line.RegisterAsync(color, linewidth, blending, depthTest, transparent, opacity, (int)side);
        return line;
    }
    
    public async Task SetDepthTestAsync(bool depthTest) 
    {
        // nameof yields "depthTest", which is the property name that gets set.
        await Three.SetAsync(this, nameof(depthTest), depthTest);
    }
    
    public async Task SetOpacityAsync(double opacity) 
    {
        await Three.SetAsync(this, nameof(opacity), opacity);
    }

    public override async ValueTask DisposeAsync()
    {
        // This must run before the reference is released, since a disposed reference can no longer
        // be invoked.
        await Reference.InvokeVoidAsync("dispose", null);
        await Reference.DisposeAsync();
    }
}
