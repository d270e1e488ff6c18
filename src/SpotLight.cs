/*
 * Creates a spot light through CreateAync, registering its colour, intensity and layer before the
 * caller receives it.
 */
namespace ThreeCS
{
    public sealed partial class SpotLight : Object3DBase
    {
        public static async Task<SpotLight> CreateAync(Three three, double colour, double intensity, int layer)
        {
            var spotLight = new SpotLight(three);
            await spotLight.RegisterAsync(colour, intensity, layer);
            return spotLight;
        }

        public override string TypeIdentifier { get; } = "SpotLight";
    }
}
