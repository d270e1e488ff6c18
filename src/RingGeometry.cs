/*
 * Creates ring geometry by constructing the wrapper and awaiting registration with all six shape
 * arguments.
 */
namespace ThreeCS
{
    public partial class RingGeometry : BufferGeometry
    {
        public static async Task<RingGeometry> CreateAsync(Three three, double innerRadius, double outerRadius, int thetaSegments, int phiSegments, double thetaStart, double thetaLength)
        {
            var ringGeometry = new RingGeometry(three);
            // The caller gets no object until this await completes, so a registration failure
            // surfaces as the returned task's exception.
            await ringGeometry.RegisterAsync(innerRadius, outerRadius, thetaSegments, phiSegments, thetaStart, thetaLength);
            return ringGeometry;
        }
        public override string TypeIdentifier { get; } = "RingGeometry";

    }
}
