/*
 * Builds a JavaScript-backed EXR loader wrapper and returns it only after its asynchronous
 * registration completes.
 */
using Microsoft.JSInterop;
namespace ThreeCS.Loaders;
public partial class ExrLoader : ThreeReference {
    public override string TypeIdentifier { get; }
    public static async Task<ExrLoader> CreateAsync(Three three) {
        var exrLoader = new ExrLoader(three);
        await exrLoader.RegisterAsync();

        return exrLoader;
    }
}
