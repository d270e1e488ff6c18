/*
 * Wraps a mesh held on the JavaScript side. Each CreateAsync overload builds the instance and
 * awaits RegisterAsync with the geometry and material references, so a Mesh is ready only once its
 * factory completes. DisposeAsync releases the JS object reference, and SubscribeToOnBeforeRender
 * passes the mesh reference and tile indices to a viewer interop object.
 */
using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS;

public partial class Mesh : Object3DBase, IAsyncDisposable
{
    public override string TypeIdentifier => "mesh";

    public new static async Task<Mesh> CreateAsync(Three three, IGeometry geometry, IMaterial material, int layer, object identifier)
    {
        var instance = new Mesh(three);

        // A null material sends a null reference, but a null geometry throws here.
        await instance.RegisterAsync(geometry.Reference, material?.Reference, layer, identifier);

        return instance;
    }

    public new static async Task<Mesh> CreateAsync(Three three, IGeometry geometry, IMaterial material)
    {
        var instance = new Mesh(three);

        await instance.RegisterAsync(geometry.Reference, material?.Reference);

        return instance;
    }

    public static async Task<Mesh> CreateAsync(Three three, IGeometry geometry, IEnumerable<IMaterial> materials)
    {
        var instance = new Mesh(three);

        // A null sequence or null element throws before RegisterAsync is reached.
        await instance.RegisterAsync(geometry.Reference, materials.Select(m => m.Reference).ToArray());

        return instance;
    }


    public async ValueTask DisposeAsync()
    {
        await Reference.DisposeAsync();
    }

    /// <summary>
    /// Triggered before rendering the scene.
    /// </summary>
    public async Task SubscribeToOnBeforeRender(IJSObjectReference r2sViewerInteropReference, int subAssetIndex, int level,
        int faceNumber, int xIndex, int yIndex)
    {
        ((IJSInProcessObjectReference)r2sViewerInteropReference).InvokeVoid("subscribeMeshToOnBeforeRender", Reference, subAssetIndex, level, faceNumber, xIndex, yIndex);
        // The call above runs synchronously, and the cast throws unless the reference is
        // in-process.
        await Task.CompletedTask;
    }
}
