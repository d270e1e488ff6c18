using Microsoft.JSInterop;

namespace ThreeCS
{
    /// <summary>
    /// Creates a texture directly from raw data, width and height.
    /// </summary>
    public partial class DataTexture : ThreeReference, ITexture, IAsyncDisposable
    {
        /// <summary>
        /// Constructor for DataTexture.
        /// </summary>
        public static async Task<DataTexture> CreateAsync(Three three)
        {
            // The texture is created with no data; content is supplied later, for example through
            // SetDataTextureExrImageAsync.
            var dataTexture = new DataTexture(three);
            await dataTexture.RegisterAsync();
            return dataTexture;
        }

        /// <inheritdoc />
        public override string TypeIdentifier { get; }

        /// <summary>
        /// Disposes the underlying JS object and releases its reference.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            ((IJSInProcessObjectReference)Reference).InvokeVoid("dispose", null);
            // The JS dispose call runs synchronously before the reference is released, because
            // once the reference is disposed the object can no longer be reached to free its
            // resources.
            await Reference.DisposeAsync();
        }

        /// <summary>
        /// Sets the data texture with the exr image.
        /// </summary>
        /// <param name="tileManagerReference">The unmanaged tile manager reference.</param>
        /// <param name="loader">The exr loader.</param>
        /// <param name="material">The material associated with the texture.</param>
        /// <param name="uri">The location of the exr image.</param>
        public async Task SetDataTextureExrImageAsync(object tileManagerReference, Loaders.ExrLoader loader, IMaterial material, Uri uri)
        {
            ((IJSInProcessObjectReference)Three.Reference).InvokeVoid("setDataTextureExrImage", tileManagerReference, loader.Reference, Reference, material.Reference, uri.ToString());
            // The work above is synchronous in-process interop; this await only satisfies the
            // async signature.
            await Task.CompletedTask;
        }
    }
}
