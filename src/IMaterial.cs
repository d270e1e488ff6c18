/*
 * Declares opacity and depth-test setters for a material that can also be disposed asynchronously.
 */
namespace ThreeCS
{
    public interface IMaterial : IThreeReference, IAsyncDisposable
    {
        Task SetOpacityAsync(double opacity);

        Task SetDepthTestAsync(bool depthTest);
    }
}
