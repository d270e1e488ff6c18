/*
 * Builds a point light in two steps: construct the wrapper, then await registration with its
 * colour, intensity and layer before returning it.
 */
namespace ThreeCS
{
   public partial class PointLight : Object3DBase
    {
        public static async Task<PointLight> CreateAsync(Three three, double colour, double intensity, int layer)
        {
            var pointLight = new PointLight(three);
            await pointLight.RegisterAsync(colour, intensity, layer);
            return pointLight;
        }

        public override string TypeIdentifier { get; } = "PointLight";
    }
}
