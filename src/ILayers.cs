namespace ThreeCS
{
    /// <summary>
    /// <see href="https://threejs.org/docs/#api/en/core/Layers"/>
    /// </summary>
    public interface ILayers
    {
        /// <summary>
        /// Enables the layer at the given index.
        /// <see href="https://threejs.org/docs/#api/en/layers/Layers.enable"/>
        /// </summary>
        /// <param name="layer">The zero based layer index.</param>
        Task Enable(int layer);

        /// <summary>
        /// Enables all layer indexes.
        /// <see href="https://threejs.org/docs/#api/en/layers/Layers.enableAll"/>
        /// </summary>
        Task EnableAll();

        /// <summary>
        /// Disables the layer at the given index.
        /// <see href="https://threejs.org/docs/#api/en/layers/Layers.disable"/>
        /// </summary>
        /// <param name="layer">The zero based layer index.</param>
        Task Disable(int layer);

        /// <summary>
        /// Disables all layer indexes.
        /// <see href="https://threejs.org/docs/#api/en/layers/Layers.disableAll"/>
        /// </summary>
        Task DisableAll();

        /// <summary>
        /// Toggles the layer at the given index.
        /// <see href="https://threejs.org/docs/#api/en/layers/Layers.toggle"/>
        /// </summary>
        Task Toggle(int layer);

        /// <summary>
        /// Sets this layer exclusively. Disables all previous layers.
        /// </summary>
        /// <param name="layer">The index to enable. All other layers are disabled.</param>
        void Set(int layer);
    }
}
