namespace ThreeCS
{
    /// <summary>
    /// An interface for objects that have layers.
    /// <see href="https://threejs.org/docs/#api/en/core/Layers"/>
    /// </summary>
    public interface ILayered : IThreeReference
    {
        /// <summary>
        /// Defines the layers a object is a member of.
        /// <see href="https://threejs.org/docs/#api/en/layers/Layers/mask"/>
        /// </summary>
        ILayers Layers { get; }
    }
}
