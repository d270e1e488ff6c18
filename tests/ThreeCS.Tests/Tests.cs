/*
 * Lists the tests as name and delegate pairs for the runner, and supplies the checks they share.
 * Equal throws on a mismatch under the default comparer or a given one, Near throws when a double
 * is off by more than the tolerance, and TypeOf reads a script object's constructor name. Start
 * checks a fresh Three: the default up, the factory methods, and that calls fail after
 * DisposeAsync.
 */
using Microsoft.JSInterop;
using ThreeCS.Loaders;
using WELSAVEL.R2S.Core.DataTransfer;

namespace ThreeCS.Tests;

/// <summary>
/// One short test a job, each reading back what three.js holds afterwards.
/// </summary>
public static partial class Tests
{
    /// <summary>
    /// Building the list runs nothing; each test runs only when the runner invokes its delegate.
    /// Most tests share the given three, while Start makes its own so that it can dispose it.
    /// </summary>
    public static IEnumerable<(string, Func<Task>)> All(Three three, IJSRuntime js) =>
    [
        ("start: register, default up, factories, dispose", () => Start(js)),
        ("scene graph: mesh layer and identifier, add, remove, clear", () => SceneGraph(three)),
        ("transforms: position, scale, rotation, render order, matrices, look at", () => Transforms(three)),
        ("layers: set, enable, toggle, disable, all; raycaster", () => LayersOfObjects(three)),
        ("cameras: projection sync, update, clone, orthographic resize", () => Cameras(three)),
        ("geometries: types, rotate, scale, translate, bounding box", () => Geometries(three)),
        ("materials: opacity, depth test, Colour", () => Materials(three)),
        ("lines: line and loop distances", () => Lines(three)),
        ("sprite, lights on layers, helpers", () => SpritesLightsHelpers(three)),
        ("frustum from camera; renderer settings", () => FrustumAndRenderer(three)),
        ("bounding boxes of points", BoundingBoxes),
        ("canvas textures: text, wrapped text, gradient, canvas", () => CanvasTextures(three, js)),
        ("images: TextureLoader, SetImage, cancelled SetImage", () => Images(three, js)),
        ("EXR into a data texture", () => Exr(three, js)),
        ("text from a typeface and shapes from SVG", () => TextAndSvg(three)),
        ("shape from points: scale, translate, bounding box, geometry", () => ShapesFromPoints(three)),
        ("models: glTF and FBX into a scene with progress; a missing one", () => Models(three, js)),
        ("tiles: a subscribed mesh reports its tile when rendered", () => Tiles(three, js)),
    ];

    static void Equal<T>(T expected, T actual, string what)
    {
        // Value tuples compare element by element, so one call checks several values; arrays
        // compare by reference, which is why the overload that takes a comparer exists.
        if (!EqualityComparer<T>.Default.Equals(expected, actual))
            throw new Exception($"{what}: expected {expected}, got {actual}");
    }

    static void Equal<T>(T expected, T actual, Func<T, T, bool> same, string what)
    {
        if (!same(expected, actual))
            throw new Exception($"{what}: expected {expected}, got {actual}");
    }

    /// <summary>
    /// The tolerance is absolute, so Near(1, 1.00005) passes, allowing for float matrix entries.
    /// </summary>
    static void Near(double expected, double actual, string what, double tolerance = 1e-4)
    {
        if (Math.Abs(expected - actual) > tolerance)
            throw new Exception($"{what}: expected {expected}, got {actual}");
    }

    static async Task<string> TypeOf(Three three, IThreeReference reference) =>
        await three.GetAsync<string>(reference, "constructor.name");

    static async Task Start(IJSRuntime js)
    {
        var three = new Three(js);
        await three.RegisterAsync();
        await three.SetDefaultUp(new Vector3D(0, 0, 1));
        var object3d = await three.CreateObject3DAsync();
        await three.SetDefaultUp(0, 1, 0);
        var up = await three.GetAsync<Position>(object3d, "up");
        // The object keeps (0, 0, 1) after the default is set back to y-up, so its up is copied
        // when the object is made.
        Equal((0f, 0f, 1f), (up.X, up.Y, up.Z), "up of an object made after SetDefaultUp");

        Equal("Object3D", await TypeOf(three, object3d), "CreateObject3DAsync");
        Equal("Scene", await TypeOf(three, await three.CreateSceneAsync()), "CreateSceneAsync");
        var geometry = await BoxGeometry.CreateAsync(three, 1, 2, 3, 1, 1, 1);
        var material = await MeshBasicMaterial.CreateAsync(three, color: 0xff0000);
        var mesh = await three.CreateMeshAsync(geometry, material);
        Equal(0xff0000, await three.GetAsync<int>(mesh, "material.color"), "CreateMeshAsync's material");
        // An array of two materials reads back as material.length 2.
        Equal(2, await three.GetAsync<int>(await three.CreateMeshAsync(geometry, [material, material]), "material.length"), "materials");
        Equal("Texture", await TypeOf(three, await three.CreateTextureAsync()), "CreateTextureAsync");
        Equal("DataTexture", await TypeOf(three, await three.CreateDataTextureAsync()), "CreateDataTextureAsync");
        // The name read back is the three.js class name, EXRLoader.
        Equal("EXRLoader", await TypeOf(three, await three.CreateExrLoaderAsync()), "CreateExrLoaderAsync");

        await three.DisposeAsync();
        // Only ObjectDisposedException passes; the exception thrown when the call succeeds, or any
        // other error, fails the test.
        try
        {
            await three.GetAsync<string>(object3d, "type");
            throw new Exception("calls go on after DisposeAsync");
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
