/*
 * Creates geometry from a shape wrapper by passing that wrapper's interop reference to
 * registration.
 */
namespace ThreeCS
{
    public partial class ShapeGeometry : BufferGeometry
    {
        public static async Task<ShapeGeometry> CreateAsync(Three three, Object3DBase shapes)
        {
            var shapeGeometry = new ShapeGeometry(three);
            // A null shape does not throw here; null is forwarded to registration instead.
            await shapeGeometry.RegisterAsync(shapes?.Reference);
            return shapeGeometry;
        }

        public override string TypeIdentifier { get; } = "ShapeGeometry";

    }
}
