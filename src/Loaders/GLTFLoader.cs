/*
 * Wraps a JavaScript glTF loader. LoadGltfScene creates a scene, stores it on the progress object
 * before loading starts, then awaits the viewer module's loadGltfModel call.
 */
using Microsoft.JSInterop;
namespace ThreeCS.Loaders;

public sealed partial class GLTFLoader : ThreeReference {
    public override string TypeIdentifier { get; }

    public static async Task<GLTFLoader> CreateAsync(Three three) {
        var gltfLoader = new GLTFLoader(three);
        await gltfLoader.RegisterAsync();

        return gltfLoader;
    }

    public async Task<Scene> LoadGltfScene(
       ModelLoaderProgress progress,
       IJSObjectReference r2SViewerInteropReference,
       string url,
       string header,
       int layer) {
        var scene = progress.Scene = await Scene.CreateAsync(Three);
        var progressReference = DotNetObjectReference.Create(new JsProgressWrapper(progress));

        // The header and layer values pass through unchanged. The scene is returned only after the
        // JavaScript load call completes.
        await r2SViewerInteropReference.InvokeVoidAsync("loadGltfModel", Reference, scene.Reference, url, header, progressReference, layer);
        return scene;
    }
}
