/*
 * Exercises texture creation, image and EXR loading, font and SVG parsing, and shape transforms in
 * a running three.js page reached through JS interop. Each test builds objects with the ThreeCS
 * wrappers, then reads them back in one of two ways: three.GetAsync reads properties, and a
 * page-side "pixels" function reads raw RGBA values. Results are grouped into tuples and compared
 * with Equal. Loads that finish later are checked by polling with WaitFor, not by awaiting them.
 */
using Microsoft.JSInterop;
using ThreeCS.Loaders;
using WELSAVEL.R2S.Core.DataTransfer;

namespace ThreeCS.Tests;

public static partial class Tests
{
    /// <summary>
    /// Checks the condition up to 100 times, 50 ms apart, so it waits roughly five seconds before
    /// throwing. It returns as soon as the condition holds.
    /// </summary>
    static async Task WaitFor(Func<Task<bool>> condition, string what)
    {
        for (var i = 0; i < 100; i++)
        {
            if (await condition()) return;
            await Task.Delay(50);
        }
        throw new Exception($"timed out waiting for {what}");
    }

    /// <summary>
    /// Returns four channel values per pixel, so a w by h region yields w*h*4 integers.
    /// </summary>
    static async Task<int[]> Pixels(IJSRuntime js, IThreeReference texture, int x, int y, int w, int h) =>
        await js.InvokeAsync<int[]>("pixels", texture.Reference, x, y, w, h);

    /// <summary>
    /// Joins one pixel's channels with commas, for example "0,0,255,255" for opaque blue, so a
    /// whole pixel compares as one string.
    /// </summary>
    static async Task<string> Pixel(IJSRuntime js, IThreeReference texture, int x, int y) =>
        string.Join(",", await Pixels(js, texture, x, y, 1, 1));

    static async Task CanvasTextures(Three three, IJSRuntime js)
    {
        // On the 32-pixel-high canvas, a 50 percent background fill leaves row 0 transparent and
        // makes row 16 blue, as the next check expects.
        var text = await TextTexture.CreateAsync(three, "Hi", 64, 32, "#ff0000", "#0000ff", "center", "top", "20px sans-serif",
            wireframe: false, backgroundVerticalFillPercent: 50, marginTop: 8);
        Equal((64, "0,0,0,0", "0,0,255,255"), (await three.GetAsync<int>(text, "image.width"), await Pixel(js, text, 0, 0),
            await Pixel(js, text, 0, 16)), "text texture size and its half-height background band");
        // The first check expects no nonzero channel in rows 0 to 7, above the 8-pixel top margin.
        // The second takes only every fourth value, the red channel, in rows 8 to 23 and expects
        // strong red there.
        Equal((false, true), ((await Pixels(js, text, 0, 0, 64, 8)).Any(v => v > 0), (await Pixels(js, text, 0, 8, 64, 16)).Where((v, i) => i % 4 == 0).Any(v => v > 200)),
            "red text below the top margin, none above it");
        await text.DisposeAsync();

        var wrapped = await WrappedTextTexture.CreateAsync(three, "aa bb cc dd", 60, 100, "#00ff00", "sans-serif", "20px",
            TextAlign.Left, VerticalAlign.Top);
        // A width of 60 makes the four words wrap. Ink is expected in rows 0 to 19 and again in
        // rows 26 to 43 for the second line, with nothing from row 60 down.
        Equal((true, true, false), ((await Pixels(js, wrapped, 0, 0, 60, 20)).Any(v => v > 0), (await Pixels(js, wrapped, 0, 26, 60, 18)).Any(v => v > 0),
            (await Pixels(js, wrapped, 0, 60, 60, 40)).Any(v => v > 0)), "text wrapped over two lines from the top");
        await wrapped.DisposeAsync();

        var gradient = await GradientTexture.CreateAsync(three, 4, 10, [Tuple.Create(0f, "#ff0000"), Tuple.Create(1f, "#0000ff")]);
        // In column 1, index 0 is red at the top row and index 2 is blue at the bottom row,
        // matching the first and last stops.
        Equal((true, true), ((await Pixels(js, gradient, 1, 0, 1, 1))[0] > 200, (await Pixels(js, gradient, 1, 9, 1, 1))[2] > 200),
            "gradient from its first stop at the top to its last at the bottom");
        await gradient.DisposeAsync();

        // The test expects the texture of this 12-pixel-wide canvas to report version 1 right
        // after creation.
        var canvas = await js.InvokeAsync<IJSObjectReference>("document.createElement", "canvas");
        await three.SetAsync(canvas, "width", 12);
        var texture = await Texture.CreateAsync(three, canvas);
        Equal((12, 1), (await three.GetAsync<int>(texture, "image.width"), await three.GetAsync<int>(texture, "version")), "texture of a canvas");
        await texture.DisposeAsync();
    }

    static async Task Images(Three three, IJSRuntime js)
    {
        var loader = await TextureLoader.CreateAsync(three);
        var loaded = await loader.LoadAsync("data/pixels.png");
        // The loaded image's width is read as nullable and polled until it becomes 2.
        await WaitFor(async () => await three.GetAsync<int?>(loaded, "image.width") == 2, "the loaded image");

        var texture = await three.CreateTextureAsync();
        var material = await MeshBasicMaterial.CreateAsync(three);
        var background = await three.CreateMeshAsync(await PlaneGeometry.CreateAsync(three), await MeshBasicMaterial.CreateAsync(three));
        var backgroundMaterial = await MeshBasicMaterial.CreateAsync(three, color: 0x333333);
        var tileManager = await js.InvokeAsync<IJSObjectReference>("tileManager");
        var cancelled = await MeshBasicMaterial.CreateAsync(three);
        (await three.CreateTextureAsync()).SetImage(tileManager, cancelled, background, backgroundMaterial, new Uri("data/pixels.png", UriKind.Relative), new CancellationToken(true));
        texture.SetImage(tileManager, material, background, backgroundMaterial, new Uri("data/pixels.png", UriKind.Relative));
        var uuid = await three.GetAsync<string>(texture, "uuid");
        // SetImage is not awaited, so the test polls until the material's map carries this
        // texture's uuid.
        await WaitFor(async () => await three.GetAsync<string?>(material, "map.uuid") == uuid, "the material's map");
        // The background mesh is expected to end up with backgroundMaterial's 0x333333 color, and
        // the tile manager's first loaded entry to be this texture.
        Equal((2, 0x333333, uuid), (await three.GetAsync<int>(texture, "image.width"), await three.GetAsync<int>(background, "material.color"),
            await three.GetAsync<string>(tileManager, "loaded.0")), "image, background material and tile manager");
        // Gives the cancelled call time to act before asserting that it changed nothing.
        await Task.Delay(200);
        Equal((null, 1), (await three.GetAsync<string?>(cancelled, "map"), await three.GetAsync<int>(tileManager, "loaded.length")), "a cancelled SetImage");
    }

    static async Task Exr(Three three, IJSRuntime js)
    {
        var texture = await three.CreateDataTextureAsync();
        var material = await MeshBasicMaterial.CreateAsync(three);
        var tileManager = await js.InvokeAsync<IJSObjectReference>("tileManager");
        await texture.SetDataTextureExrImageAsync(tileManager, await three.CreateExrLoaderAsync(), material, new Uri("data/tiny.exr", UriKind.Relative));
        var uuid = await three.GetAsync<string>(texture, "uuid");
        // The EXR call is awaited, yet the map is still polled before the test checks the 2 by 1
        // size.
        await WaitFor(async () => await three.GetAsync<string?>(material, "map.uuid") == uuid, "the EXR map");
        Equal((2, 1, uuid), (await three.GetAsync<int>(texture, "image.width"), await three.GetAsync<int>(texture, "image.height"),
            await three.GetAsync<string>(tileManager, "loaded.0")), "EXR size and tile manager");
    }

    /// <summary>
    /// A typeface with one glyph: an 80 by 100 rectangle with an advance of 100, at resolution 100.
    /// </summary>
    const string Typeface = """
        { "resolution": 100, "boundingBox": { "yMin": 0, "yMax": 100 }, "underlineThickness": 5,
          "glyphs": { "A": { "ha": 100, "x_min": 0, "x_max": 80, "o": "m 0 0 l 0 100 l 80 100 l 80 0" } } }
        """;

    static async Task<Position> GeometryMax(Three three, IGeometry geometry)
    {
        // boundingBox stays unset until it is computed, so this step runs before the read.
        await ((BufferGeometry)geometry).ComputeBoundingBox();
        return await three.GetAsync<Position>(geometry, "boundingBox.max");
    }

    static async Task TextAndSvg(Three three)
    {
        var font = await (await FontLoader.CreateAsync(three)).ParseAsync(Typeface);
        var text = await ShapeGeometry.CreateAsync(three, await font.GenerateShapesAsync("AA", 10));
        var mesh = await three.CreateMeshAsync(text, await MeshBasicMaterial.CreateAsync(three));
        var textMax = await GeometryMax(three, text);
        // Size 10 at resolution 100 scales the glyph by 0.1. The first A spans x 0 to 8, and the
        // 10-unit advance places the second at 10 to 18. Both are 10 high.
        Equal((18f, 10f), (textMax.X, textMax.Y), "text geometry extent");
        Equal("ShapeGeometry", await three.GetAsync<string>(mesh, "geometry.type"), "text mesh");

        var svg = await (await SvgLoader.CreateAsync(three)).ParseAsync(
            "<svg xmlns='http://www.w3.org/2000/svg'><rect x='1' y='2' width='3' height='4'/><circle cx='20' cy='20' r='2'/></svg>");
        // One shape is expected for each SVG element.
        Equal(2, await three.GetAsync<int>(svg, "length"), "shapes from the SVG");
        var fromSvg = await ShapeGeometry.CreateAsync(three, svg);
        var svgMax = await GeometryMax(three, fromSvg);
        // The circle at 20,20 with radius 2 reaches 22 on both axes, beyond the rectangle's 4,6
        // corner.
        Equal((22f, 22f), (svgMax.X, svgMax.Y), "SVG geometry extent");
    }

    static async Task ShapesFromPoints(Three three)
    {
        var shape = await Shape.CreateAsync(three, [new Vector3D(0, 0, 9), new Vector3D(2, 0, 9), new Vector3D(2, 1, 9)]);
        await shape.scale(2, 5, 3);
        await shape.translate(1, 0, 1);
        await shape.computeBoundingBox();
        var min = await three.GetAsync<Position>(shape, "boundingBox.min");
        var max = await three.GetAsync<Position>(shape, "boundingBox.max");
        // The expected box puts the points' X and Y on the x and z axes, with the Z of 9 dropped
        // and y at 0. Scaling by 2 and 3 gives x 0 to 4 and z 0 to 3. Translating by (1,0,1) then
        // gives x 1 to 5 and z 1 to 4.
        Equal((1f, 0f, 1f, 5f, 0f, 4f), (min.X, min.Y, min.Z, max.X, max.Y, max.Z), "bounding box after scale and translate");
        var geometry = await ShapeGeometry.CreateAsync(three, shape);
        // The three input points give three vertices.
        Equal(3, await three.GetAsync<int>(geometry, "attributes.position.count"), "shape geometry");
    }
}
