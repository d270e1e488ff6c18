/*
 * Creates a box helper around an existing scene object, registering it with that object's
 * reference and a colour.
 */
namespace ThreeCS;

public partial class BoxHelper : Object3DBase
{
    public override string TypeIdentifier { get; }

    public static async Task<BoxHelper> CreateAsync(Three three, Object3DBase object3d, double colour)
    {
        var boxHelper = new BoxHelper(three);
        await boxHelper.RegisterAsync(object3d.Reference, colour);
        return boxHelper;
    }
}
