/*
 * Wraps a JavaScript texture loader: CreateAsync builds and registers the instance before
 * returning it, and LoadAsync wraps the loaded JavaScript object as a Texture.
 */
using Microsoft.JSInterop;

namespace ThreeCS.Loaders
{
    public partial class TextureLoader : ThreeReference
    {
        public override string TypeIdentifier => "textureLoader";

        public static async Task<TextureLoader> CreateAsync(Three three)
        {
            var instance = new TextureLoader(three);
            // Awaited so that callers only ever receive an instance that has been registered.
            await instance.RegisterAsync();

            return instance;
        }

        public async Task<Texture> LoadAsync(string textureUri)
        {
            // ConfigureAwait(false) lets the continuation run off the caller's synchronization
            // context.
            var intermediateReference = await Reference.InvokeAsync<IJSObjectReference>("load", textureUri).ConfigureAwait(false);
            return Texture.FromReference(Three, intermediateReference);
        }
    }
}
