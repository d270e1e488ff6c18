/*
 * Wraps a JavaScript texture, either by adopting an existing object reference through
 * FromReference or by registering a canvas through CreateAsync, and frees it in DisposeAsync.
 */
using Microsoft.JSInterop;

namespace ThreeCS;

public class Texture : ThreeReference, ITexture
{
    protected Texture(Three three)
        : base(three)
    {
    }

    public override string TypeIdentifier => nameof(Texture);

    /// <summary>
    /// Nothing is registered here, and the given reference is used as it is.
    /// </summary>
    public static Texture FromReference(Three three, IJSObjectReference reference) => new Texture(three) { Reference = reference };

    public static async Task<Texture> CreateAsync(
        Three three,
        IJSObjectReference canvas)
    {
        var instance = new Texture(three);
        await instance.RegisterAsync(canvas);
        return instance;
    }

    public void SetImage(object tileManagerReference, IMaterial material, Mesh backgroundMesh, IMaterial backgroundMaterial, Uri uri, CancellationToken ct = default)
        => SetImageFromUri(tileManagerReference, material, backgroundMesh, backgroundMaterial, uri, ct);

    /// <summary>
    /// The cast throws unless the reference is in-process, so dispose finishes synchronously before
    /// the reference is released.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        ((IJSInProcessObjectReference)this.Reference).InvokeVoid("dispose");
        await this.Reference.DisposeAsync();
    }
}
