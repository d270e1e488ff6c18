/*
 * Wraps a gradient texture that can be obtained only through CreateAsync, which registers its size
 * and color stops with the Three instance before returning it. Images are set by forwarding to
 * SetImageFromUri, and disposal releases the script-side object before the interop reference.
 */
using Microsoft.JSInterop;

    namespace ThreeCS;

    public sealed class GradientTexture : ThreeReference, ITexture
    {
        public override string TypeIdentifier => nameof(GradientTexture);

        private GradientTexture(Three three) : base(three)
        {
        }

        public static async Task<GradientTexture> CreateAsync(Three three, int width, int height, Tuple<float, string>[] colorStops)
        {
            var texture = new GradientTexture(three);
            // Each tuple becomes an anonymous object, so (0.5f, "#f00") is sent as { offset = 0.5,
            // color = "#f00" }.
            await texture.RegisterAsync(width, height, colorStops.Select(colorStop => new { offset = colorStop.Item1, color = colorStop.Item2 }));
            return texture;
        }

        public void SetImage(object tileManagerReference, IMaterial material, Mesh backgroundMesh, IMaterial backgroundMaterial, Uri uri, CancellationToken ct = default)
            => SetImageFromUri(tileManagerReference, material, backgroundMesh, backgroundMaterial, uri, ct);

        public override async ValueTask DisposeAsync()
        {
            // The script-side dispose has to come first, because the reference cannot be invoked
            // once it is disposed.
            await Reference.InvokeVoidAsync("dispose", null);
            await Reference.DisposeAsync();
        }
    }
