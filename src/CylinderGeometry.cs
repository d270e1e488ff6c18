namespace ThreeCS
{
    /// <summary>
    /// A geometry class for a cylinder, the Y axis being the central axis.
    /// Matches Three.js CylinderGeometry API.
    /// </summary>
    public partial class CylinderGeometry : BufferGeometry
    {
        /// <summary>
        /// Constructor for CylinderGeometry.
        /// </summary>
        /// <param name="three">The Three instance for managing JavaScript references.</param>
        /// <param name="radiusTop">[param:Float] — Radius of the top face. Default 1.</param>
        /// <param name="radiusBottom">[param:Float] — Radius of the bottom face. Default 1.</param>
        /// <param name="height">[param:Float] — Height of the cylinder. Default 1.</param>
        /// <param name="radialSegments">[param:Integer] — Number of segmented faces around the circumference. Minimum 3. Default 32.</param>
        /// <param name="heightSegments">[param:Integer] — Number of rows of faces along the height. Minimum 1. Default 1.</param>
        /// <param name="openEnded">[param:Boolean] — A Boolean indicating whether the ends are open-ended. Default false.</param>
        /// <param name="thetaStart">[param:Float] — Start angle for first radial segment. Default 0.</param>
        /// <param name="thetaLength">[param:Float] — Central angle. Default Math.PI * 2.</param>
        public static async Task<CylinderGeometry> CreateAsync(Three three, double radiusTop = 1, double radiusBottom = 1, double height = 1, int radialSegments = 32, int heightSegments = 1, bool openEnded = false, double thetaStart = 0, double thetaLength = Math.PI * 2)
        {
            // The wrapper exists before its JS counterpart; awaiting registration is what makes
            // the returned object usable.
            var geometry = new CylinderGeometry(three);
            // All eight arguments are forwarded positionally. With the defaults, thetaStart 0 and
            // thetaLength 2π give a full closed cylinder; a thetaLength of π would give half of
            // one.
            await geometry.RegisterAsync(radiusTop, radiusBottom, height, radialSegments, heightSegments, openEnded, thetaStart, thetaLength);
            return geometry;
        }

        /// <inheritdoc />
        public override string TypeIdentifier { get; }
    }
}
