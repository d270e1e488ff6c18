using Microsoft.JSInterop;

namespace ThreeCS.Loaders;

public sealed partial class SvgLoader : ThreeReference {
    public override string TypeIdentifier { get; }

    public async Task<Shape> ParseAsync(string fontJson) {
        // The parameter holds SVG markup even though it is named fontJson; parsing runs in the
        // browser.
        var jsReference = await Three.Reference.InvokeAsync<IJSObjectReference>("svg", Reference, fontJson);
        return Shape.FromReference(Three, jsReference);
    }
    
    public static async Task<SvgLoader> CreateAsync(Three three) {
        var svgLoader = new SvgLoader(three);
        await svgLoader.RegisterAsync();

        return svgLoader;
    }
}
