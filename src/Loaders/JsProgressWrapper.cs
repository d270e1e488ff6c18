namespace ThreeCS.Loaders
{
    /// <summary>
    /// This is a stown to make variable arguments persist until they are released by GC
    /// </summary>
    public class JsProgressWrapper
    {
        /// <summary>
        /// Kept in a field so the progress callback stays alive while the load runs.
        /// </summary>
        private readonly ModelLoaderProgress progress;
    }
}
