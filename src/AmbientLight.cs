/*
 * Builds an ambient light through an async factory that awaits registration with colour, intensity
 * and layer before returning it.
 */
namespace ThreeCS;

public partial class AmbientLight : Object3DBase
{
    public override string TypeIdentifier { get; }

    public new static async Task<AmbientLight> CreateAsync(Three three, double colour, double intensity, int layer)
    {
        var ambientLight = new AmbientLight(three);
        await ambientLight.RegisterAsync(colour, intensity, layer);
        return ambientLight;
    }
}
