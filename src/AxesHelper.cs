/*
 * Creates an axes helper of the given size, returning it only after its registration has been
 * awaited.
 */
namespace ThreeCS;

public partial class AxesHelper : ThreeReference
{
    public override string TypeIdentifier { get; }

    public static async Task<AxesHelper?> CreateAsync(Three three, double size)
    {
        var axesHelper = new AxesHelper(three);
        await axesHelper.RegisterAsync(size);
        return axesHelper;
    }
}
