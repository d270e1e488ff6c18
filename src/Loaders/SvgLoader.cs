/*
 * Wraps a JavaScript SVG loader. ParseAsync passes SVG markup to the Three interop module and
 * wraps the returned handle as a Shape.
 */
using Microsoft.JSInterop;

namespace ThreeCS.Loaders;

public sealed partial class SvgLoader : ThreeReference {
    public override string TypeIdentifier { get; }

    public async Task<Shape> ParseAsync(string svgMarkup) {
        // Parsing runs in the browser.
        var jsReference = await Three.Reference.InvokeAsync<IJSObjectReference>("svg", Reference, svgMarkup);
        return Shape.FromReference(Three, jsReference);
    }
    
    public static async Task<SvgLoader> CreateAsync(Three three) {
        var svgLoader = new SvgLoader(three);
        await svgLoader.RegisterAsync();

        return svgLoader;
    }
}
