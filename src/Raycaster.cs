/*
 * Wraps a raycaster that is registered without arguments after construction, and exposes a layer
 * set for the ILayered contract.
 */
namespace ThreeCS;

public sealed partial class Raycaster : ThreeReference, ILayered
{
    public override string TypeIdentifier { get; } = "Raycaster";
    private readonly ILayers _layers;
    public ILayers Layers => _layers;

    public static async Task<Raycaster> CreateAsync(Three three)
    {
        var raycaster = new Raycaster(three);
        await raycaster.RegisterAsync();
        return raycaster;
    }
}
