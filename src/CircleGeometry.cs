namespace ThreeCS
{
    /// <summary>
    /// Two-dimensional circle geometry, centred at the origin.
    /// Matches Three.js CircleGeometry API.
    /// </summary>
    public partial class CircleGeometry : BufferGeometry
    {
        /// <summary>
        /// Constructor for CircleGeometry.
        /// </summary>
        /// <param name="three">The Three instance for managing JavaScript references.</param>
        /// <param name="radius">[param:Float] — Radius of the circle. Default 1.</param>
        /// <param name="segments">[param:Integer] — Number of segments (triangles). Minimum 3. Default 32.</param>
        public static async Task<CircleGeometry> CreateAsync(Three three, double radius = 1, int segments = 32)
        {
            // The constructor only creates the C# wrapper; the JS geometry exists once
            // RegisterAsync completes, so callers must await this factory before use.
            var geometry = new CircleGeometry(three);
            // Radius and segments are passed to the JS constructor in this order, which must match
            // its parameter order.
            await geometry.RegisterAsync(radius, segments);
            return geometry;
        }

        /// <inheritdoc />
        public override string TypeIdentifier { get; }
    }
}
