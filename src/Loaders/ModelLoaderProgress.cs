/*
 * Progress receiver for model loads that also holds the scene being filled.
 */
namespace ThreeCS.Loaders;

public partial class ModelLoaderProgress : IProgress<decimal> {
    public Scene Scene { get; set; }

    Action<Scene, string> onComplete;
}
