/*
 * Wraps a JavaScript FBX loader. LoadFbxScene creates an empty scene, records it on the progress
 * object, and then has the viewer interop module fill that scene from the URL.
 */
using Microsoft.JSInterop;
namespace ThreeCS.Loaders;

public partial class FBXLoader : ThreeReference {
    public override string TypeIdentifier { get; }

    public static async Task<FBXLoader> CreateAsync(Three three) {
        var fbxLoader = new FBXLoader(three);
        await fbxLoader.RegisterAsync();

        return fbxLoader;
    }

    public async Task<Scene> LoadFbxScene(
       ModelLoaderProgress progress,
       IJSObjectReference r2SViewerInteropReference,
       string url,
       string header,
       int layer) {
        var scene = progress.Scene = await Scene.CreateAsync(Three);
        // Wrapping the progress object lets the JavaScript side call back into .NET with progress
        // while the model loads.
        var progressReference = DotNetObjectReference.Create(new JsProgressWrapper(progress));

        await r2SViewerInteropReference.InvokeVoidAsync("loadFbxModel", Reference, scene.Reference, url, header, progressReference, layer);
        return scene;
    }
}
