/*
 * Wraps a JavaScript sprite material. CreateAsync registers a new wrapper with a colour, an
 * optional texture and two flags, the setters each push one named property through Three.SetAsync,
 * and DisposeAsync frees the material.
 */
using Microsoft.JSInterop;

namespace ThreeCS;

public class SpriteMaterial : ThreeReference, IMaterial
{
    protected SpriteMaterial(Three three)
        : base(three)
    {
    }

    public override string TypeIdentifier => nameof(SpriteMaterial);

    public static async Task<SpriteMaterial> CreateAsync(
        Three three,
        double color,
        ITexture? map = null,
        bool depthTest = false,
        bool transparent = true)
    {
        var instance = new SpriteMaterial(three);
        // map?.Reference sends null when no texture is given.
        await instance.RegisterAsync(
            color,
            map?.Reference,
            depthTest,
            transparent);
        return instance;
    }

    public async Task SetDepthTestAsync(bool depthTest)
    {
        await this.Three.SetAsync(this, "depthTest", depthTest);
    }

    public async Task SetOpacityAsync(double opacity)
    {
        await this.Three.SetAsync(this, "opacity", opacity);
    }

    public async ValueTask DisposeAsync()
    {
        // The JavaScript dispose runs first, while the reference can still be used.
        await this.Reference.InvokeVoidAsync("dispose");
        await this.Reference.DisposeAsync();
    }
}
