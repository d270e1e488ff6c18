/*
 * Creates a scene and disposes it by releasing only its interop reference.
 */
namespace ThreeCS;

public partial class Scene : Object3DBase, IThreeReference, IAsyncDisposable
{
    public override string TypeIdentifier { get; } = "Scene";

    new public static async Task<Scene> CreateAsync(Three three)
    {
        var scene = new Scene(three);
        await scene.RegisterAsync();
        return scene;
    }

    /// <summary>
    /// Because Scene lists IAsyncDisposable itself, await using reaches this method, while a call
    /// through an Object3DBase variable binds to the hidden base member.
    /// </summary>
    public new async ValueTask DisposeAsync()
    {
        await Reference.DisposeAsync();
    }
}
