namespace ThreeCS
{
    /// <summary>
    /// A geometry class for a cone — a cylinder with top radius 0, oriented along the Y axis.
    /// Matches Three.js ConeGeometry API.
    /// </summary>
    public partial class ConeGeometry : BufferGeometry
    {
        /// <summary>
        /// Constructor for ConeGeometry.
        /// </summary>
        /// <param name="three">The Three instance for managing JavaScript references.</param>
        /// <param name="radius">[param:Float] — Radius at the base. Default 1.</param>
        /// <param name="height">[param:Float] — Height along the Y axis. Default 1.</param>
        /// <param name="radialSegments">[param:Integer] — Number of segmented faces around the circumference. Minimum 3. Default 32.</param>
        public static async Task<ConeGeometry> CreateAsync(Three three, double radius = 1, double height = 1, int radialSegments = 32)
        {
            // Construction is split in two because the JS object must be created asynchronously;
            // the wrapper is not usable until registration finishes.
            var geometry = new ConeGeometry(three);
            // Arguments are positional on the JS side: radius, height, then radialSegments, so
            // reordering here would silently swap dimensions.
            await geometry.RegisterAsync(radius, height, radialSegments);
            return geometry;
        }

        /// <inheritdoc />
        public override string TypeIdentifier { get; }
    }
}
