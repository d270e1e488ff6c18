/*
 * Wraps a plain JavaScript-side object: CreateAsync registers it with no arguments, and
 * DisposeAsync releases only its reference.
 */
using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS;

public partial class Object3D : Object3DBase, IAsyncDisposable
{
    public override string TypeIdentifier => "object";

    public new static async Task<Object3D> CreateAsync(Three three)
    {
        var instance = new Object3D(three);

        await instance.RegisterAsync();

        return instance;
    }

    public async ValueTask DisposeAsync()
    {
        await Reference.DisposeAsync();
    }
}
