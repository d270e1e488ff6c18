/*
 * Texture holding text drawn in JavaScript. Creation sends the text, box size and styling, with
 * the alignment enums passed by their member names.
 */
using Microsoft.JSInterop;
namespace ThreeCS;

public sealed partial class WrappedTextTexture : ThreeReference, ITexture {
    public override string TypeIdentifier { get; }
    public static async Task<WrappedTextTexture> CreateAsync(
        Three three,
        string text,
        double width,
        double height,
        string colour,
        string font,
        string fontSize,
        TextAlign textAlign,
        VerticalAlign verticalAlign
    ) {
        var wrappedTextTexture = new WrappedTextTexture(three);
        await wrappedTextTexture.RegisterAsync(
            text,
            width,
            height,
            colour,
            font,
            fontSize,
            textAlign.ToString(),
            verticalAlign.ToString()
        );

        return wrappedTextTexture;
    }

    public async ValueTask DisposeAsync() {
        // The JavaScript texture is disposed first, while the reference is still usable, and only
        // then is the interop handle itself released.
        await Reference.InvokeVoidAsync("dispose");
        await Reference.DisposeAsync();
    }
}
