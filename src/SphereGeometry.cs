/*
 * Creates sphere geometry from a radius and width and height segment counts, and returns the
 * wrapper only after its registration is awaited.
 */
namespace ThreeCS;

public partial class SphereGeometry : BufferGeometry
{
    public static async Task<SphereGeometry> CreateAsync(Three three, double radius, int widthSegments, int heightSegments)
    {
        var sphereGeometry = new SphereGeometry(three);
        await sphereGeometry.RegisterAsync(radius, widthSegments, heightSegments);
        return sphereGeometry;
    }

    public override string TypeIdentifier { get; } = "SphereGeometry";
}
