/*
 * Creates a sprite from a material's interop reference and tears it down in two awaited steps.
 */
using Microsoft.JSInterop;

namespace ThreeCS;

public sealed partial class Sprite : Object3DBase
{
    public static async Task<Sprite> CreateAsync(Three three, SpriteMaterial material)
    {
        var sprite = new Sprite(three);
        await sprite.RegisterAsync(material?.Reference);
        return sprite;
    }
    public override string TypeIdentifier { get; } = "Sprite";

    public new async Task DisposeAsync()
    {
        // The JavaScript dispose must run while the reference is still live, because the next line
        // releases it.
        await Reference.InvokeVoidAsync("dispose", null);
        await Reference.DisposeAsync();
    }
}
