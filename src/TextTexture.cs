/*
 * Creates a texture from text drawn on a canvas. CreateAsync builds the wrapper and awaits
 * RegisterAsync with every drawing option in one call, SetImage forwards image loading from a URI,
 * and DisposeAsync frees the JavaScript texture before releasing its reference.
 */
using Microsoft.JSInterop;

namespace ThreeCS;

/// <summary>
/// Wraps a texture with text rendered on a canvas.
/// </summary>
public sealed class TextTexture : ThreeReference, ITexture
{
    private TextTexture(Three three)
        : base(three)
    {
    }

    public override string TypeIdentifier => nameof(TextTexture);

    /// <summary>
    /// Renders a texture with text on a canvas and loads it into Three.js.
    /// </summary>
    public static async Task<TextTexture> CreateAsync(
        Three three,
        string text,
        int width = 256,
        int height = 256,
        string colour = "#129912",
        string backgroundColour = "rgba(255, 255, 255, 0.5)",
        string textAlign = "left",
        string verticalAlign = "center",
        string font = "32px sans-serif",
        bool wireframe = true,
        double? backgroundVerticalFillPercent = null,
        int marginTop = 0,
        int marginLeft = 0,
        string icon = "none")
    {
        var instance = new TextTexture(three);
        // The arguments go in declaration order. With the defaults, the canvas is 256 by 256, the
        // text is left-aligned and vertically centred, there are no margins and the vertical fill
        // percent is null.
        await instance.RegisterAsync(
            text,
            width,
            height,
            colour,
            backgroundColour,
            textAlign,
            verticalAlign,
            font,
            wireframe,
            backgroundVerticalFillPercent,
            marginTop,
            marginLeft,
            icon);
        return instance;
    }

    /// <summary>
    /// Forwards every argument unchanged to SetImageFromUri.
    /// </summary>
    public void SetImage(object tileManagerReference, IMaterial material, Mesh backgroundMesh, IMaterial backgroundMaterial, Uri uri, CancellationToken ct = default)
        => SetImageFromUri(tileManagerReference, material, backgroundMesh, backgroundMaterial, uri, ct);

    public async ValueTask DisposeAsync()
    {
        // Calling dispose before DisposeAsync keeps the reference valid for that call.
        await this.Reference.InvokeVoidAsync("dispose");
        await this.Reference.DisposeAsync();
    }
}
