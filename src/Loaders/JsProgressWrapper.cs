using Microsoft.JSInterop;

namespace ThreeCS.Loaders
{
    /// <summary>
    /// This is a wrapper to make variable arguments persist until they are released by GC
    /// </summary>
    public class JsProgressWrapper
    {
        /// <summary>
        /// Kept in a field so the progress callback stays alive while the load runs.
        /// </summary>
        private readonly ModelLoaderProgress progress;

        public JsProgressWrapper(ModelLoaderProgress progress)
        {
            this.progress = progress;
        }

        /// <summary>
        /// Called by the viewer script as the model downloads, with the percentage loaded.
        /// </summary>
        [JSInvokable]
        public void ReportProgress(decimal percent) => progress.Report(percent);

        /// <summary>
        /// Called by the viewer script when the load ends: error is null when it succeeded.
        /// </summary>
        [JSInvokable]
        public void Complete(string error) => progress.Complete(error);
    }
}
