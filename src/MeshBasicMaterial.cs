/*
 * Wraps a JavaScript-side basic mesh material: CreateAsync registers all options in one call,
 * setters update single properties through Three.SetAsync, and disposal frees the JS material
 * before releasing its reference.
 */
using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS;

public partial class MeshBasicMaterial : ThreeReference, IMaterial, IAsyncDisposable
{
    /// <summary>
    /// Factory method and publicly accessible constructor.
    /// </summary>
    /// <param name="three">Three</param>
    /// <returns>MeshBasicMaterial</returns>
    public static async Task<MeshBasicMaterial> CreateAsync(Three three,
        double color = 0xffffff,
        ITexture? map = null,
        Blending? blending = null,
        bool depthTest = true,
        bool transparent = false,
        double opacity = 1,
        Side side = Side.FrontSide,
        bool wireframe = false)
    {
        // The default color 0xffffff is white; side is passed as its integer value.
        var instance = new MeshBasicMaterial(three);

        // A null map or blending is passed on as null.
        await instance.RegisterAsync(color, map?.Reference, blending, depthTest, transparent, opacity, (int)side, wireframe);

        return instance;
    }

    public override string TypeIdentifier => "meshBasicMaterial";


    public async ValueTask DisposeAsync()
    {
        // The reference must still be live to invoke dispose, so it is released only afterwards.
        await Reference.InvokeVoidAsync("dispose");
        await Reference.DisposeAsync();
    }

    public async Task SetDepthTestAsync(bool depthTest)
    {
        // nameof yields "depthTest", so renaming the parameter changes the name sent.
        await Three.SetAsync(this, nameof(depthTest), depthTest);
    }

    public async Task SetOpacityAsync(double opacity)
    {
        await Three.SetAsync(this, nameof(opacity), opacity);
    }
}
