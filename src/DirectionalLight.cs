namespace ThreeCS
{
    /// <summary>
    /// Light emitted uniformly in a single direction.
    /// </summary>
    public partial class DirectionalLight : Object3DBase
    {
        /// <summary>
        /// Constructor for DirectionalLight.
        /// </summary>
        /// <param name="three">The Three instance for managing JavaScript references.</param>
        /// <param name="colour">[param:Integer] — Hexadecimal colour of the light.</param>
        /// <param name="intensity">[param:Float] — Strength (in cd) of the light emitted from the source.</param>
        /// <param name="layer">Layer (0–31) written at construction time.</param>
        public static async Task<DirectionalLight> CreateAsync(Three three, double colour, double intensity, int layer)
        {
            // The light has no JS object until RegisterAsync completes, so the factory hides the
            // half-built state from callers.
            var light = new DirectionalLight(three);
            // The layer is applied once at creation; moving the light to another layer later needs
            // a separate change on the JS side.
            await light.RegisterAsync(colour, intensity, layer);
            return light;
        }

        /// <inheritdoc />
        public override string TypeIdentifier { get; }
    }
}
