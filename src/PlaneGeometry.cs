/*
 * Builds plane geometry by constructing the wrapper and awaiting its registration with size and
 * segment counts; omitted arguments give a 1 by 1 plane with one segment each way.
 */
namespace ThreeCS
{
    public partial class PlaneGeometry : BufferGeometry
    {
        public override string TypeIdentifier { get; } = nameof(PlaneGeometry);

        public static new async Task<PlaneGeometry> CreateAsync(Three three, double width = 1, double height = 1, int widthSegments = 1, int heightSegments = 1)
        {
            var planeGeometry = new PlaneGeometry(three);
            await planeGeometry.RegisterAsync(width, height, widthSegments, heightSegments);
            return planeGeometry;
        }
    }

}
