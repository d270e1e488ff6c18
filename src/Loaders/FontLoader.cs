/*
 * Wraps a JavaScript font loader. ParseAsync sends font JSON to the Three interop module and wraps
 * the returned JavaScript font handle as a Font.
 */
using Microsoft.JSInterop;

namespace ThreeCS.Loaders;

public sealed partial class FontLoader : ThreeReference {
    public override string TypeIdentifier { get; }

    public async Task<Font> ParseAsync(string fontJson) {
        var jsReference = await Three.Reference.InvokeAsync<IJSObjectReference>("font", Reference, fontJson);
        return Font.FromReference(Three, jsReference);
    }

    public static async Task<FontLoader> CreateAsync(Three three) {
        var fontLoader = new FontLoader(three);
        await fontLoader.RegisterAsync();

        return fontLoader;
    }
}
