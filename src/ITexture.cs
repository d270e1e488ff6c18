/*
 * Declares an asynchronously disposable texture whose image is set from a Uri together with
 * materials and a background mesh.
 */
namespace ThreeCS
{
    public interface ITexture : IThreeReference, IAsyncDisposable
    {
        void SetImage(object tileManagerReference,
        IMaterial material,
        Mesh backgroundMesh,
        IMaterial backgroundMaterial,
        Uri uri,
        CancellationToken ct = default);
    }
}
