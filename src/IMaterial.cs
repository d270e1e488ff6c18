namespace ThreeCS
{
    /// <summary>
    /// Implementers own a JavaScript material and must release it through async disposal.
    /// </summary>
    public interface IMaterial : IThreeReference, IAsyncDisposable
    {
        Task SetOpacity(double opacity);

        Task SetDepthTest(bool depthTest);
    }
}
