/*
 * Wraps a dashed line material that can be obtained only through CreateAsync, which sends the dash
 * and gap sizes ahead of the shared material options. Depth testing and opacity can be changed
 * later by property name through Three.SetAsync, and disposal frees the script-side material
 * first.
 */
using System.Numerics;
using Microsoft.JSInterop;

namespace ThreeCS;

public class LineDashedMaterial : ThreeReference, IMaterial
{
    public override string TypeIdentifier =>  nameof(LineDashedMaterial);

    private LineDashedMaterial(Three three) : base(three)
    {
    }

    public static async Task<LineDashedMaterial> CreateAsync(Three three,
        double dashSize = 1,
        double gapSize = 1,
        double color = 0xffffff,
        Blending blending = Blending.NormalBlending,
        bool depthTest = true,
        bool transparent = false,
        double opacity = 1,
        Side side = Side.FrontSide)
    { 
        var line = new LineDashedMaterial(three);
        // The order is positional and must be kept as it is: dash size, gap size, color, blending,
        // depth test, transparent, opacity, and side as an integer.
        await line.RegisterAsync(dashSize, gapSize, color, blending, depthTest, transparent, opacity, (int)side);
        return line;
    }
    
    public async Task SetDepthTestAsync(bool depthTest) 
    {
        await Three.SetAsync(this, nameof(depthTest), depthTest);
    }
    
    public async Task SetOpacityAsync(double opacity) 
    {
        // nameof yields "opacity", which is the property name passed to SetAsync.
        await Three.SetAsync(this, nameof(opacity), opacity);
    }

    public override async ValueTask DisposeAsync()
    {
        await Reference.InvokeVoidAsync("dispose", null);
        await Reference.DisposeAsync();
    }
}
