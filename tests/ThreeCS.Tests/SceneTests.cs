/*
 * Exercises the wrappers against live three.js objects, reading state back through GetAsync
 * property paths and checking it with Equal or Near. The tests cover the scene graph, transforms
 * and matrices, layers, cameras, geometries, materials, lines, sprites, lights and helpers, the
 * frustum, renderer settings, and PositionHelpers' bounding boxes. Many expected values follow
 * from three.js formulas, and the comments trace them.
 */
using System.Numerics;
using Microsoft.JSInterop;
using ThreeCS.Utilities;
using WELSAVEL.R2S.Core.DataTransfer;

namespace ThreeCS.Tests;

public static partial class Tests
{
    /// <summary>
    /// Reads the length of the three.js children array of the parent.
    /// </summary>
    static async Task<int> Children(Three three, IThreeReference parent) => await three.GetAsync<int>(parent, "children.length");

    static async Task SceneGraph(Three three)
    {
        var scene = await three.CreateSceneAsync();
        var geometry = await BoxGeometry.CreateAsync(three, 1, 1, 1, 1, 1, 1);
        var material = await MeshBasicMaterial.CreateAsync(three);
        var mesh = await Mesh.CreateAsync(three, geometry, material, 3, "tile-a");
        // Layer 3 gives mask 1 << 3 = 8.
        Equal(8, await three.GetAsync<int>(mesh, "layers.mask"), "mesh layer");
        Equal("tile-a", await three.GetAsync<string>(mesh, "userData.identifier"), "mesh identifier");

        var first = await three.CreateObject3DAsync();
        var second = await three.CreateObject3DAsync();
        // The count of 2 limits the add to the first two items, mesh and first, so second stays
        // out and the scene has 2 children.
        await scene.Add([mesh, first, second], 2);
        Equal(2, await Children(three, scene), "children after Add of three with count 2");
        await scene.Add(second);
        await scene.Remove(first);
        // Adding second and removing first leaves mesh and second, which is still 2.
        Equal(2, await Children(three, scene), "children after Add and Remove");
        // A removed child is no longer the scene's: Clear leaves it alone once it is disposed.
        await first.DisposeAsync();
        await scene.Clear();
        Equal(0, await Children(three, scene), "children after Clear");
    }

    static async Task Transforms(Three three)
    {
        var item = await three.CreateObject3DAsync();
        item.SetPosition(new Vector3D(1, 2, 3));
        var position = await item.GetPosition();
        Equal((1d, 2d, 3d), (position.X, position.Y, position.Z), "position");
        await item.SetScale(2);
        await item.SetRenderOrder(5);
        Equal(5, await three.GetAsync<int>(item, "renderOrder"), "render order");
        await item.UpdateMatrixWorld(false);
        // Scale 2 puts 2 in M11, and position (1, 2, 3) lands in M41..M43, so M41 = 1 and M43 = 3;
        // MatrixWorld is read after UpdateMatrixWorld.
        Equal((2f, 1f, 3f), (item.MatrixWorld.M11, item.MatrixWorld.M41, item.MatrixWorld.M43), "matrix world scale and translation");
        // A matrix times its inverse is the identity, so each diagonal entry checked must come out
        // 1 within the tolerance.
        var identity = item.MatrixWorld * item.MatrixWorldInverse;
        Near(1, identity.M11, "matrix world inverse");
        Near(1, identity.M44, "matrix world inverse");

        await item.SetRotation(0, 0, Math.PI / 2, "ZYX");
        Equal("ZYX", await three.GetAsync<string>(item, "rotation.order"), "rotation order");
        // RotateZ(-π/2) undoes the z turn. The local RotateY and RotateX that follow give the
        // matrix Ry·Rx, and in ZYX order the Euler angles of that matrix are exactly y = 0.25 and
        // x = 0.5.
        await item.RotateZ(-Math.PI / 2);
        await item.RotateY(0.25);
        await item.RotateX(0.5);
        Near(0.25, await three.GetAsync<double>(item, "rotation.y"), "rotation after RotateZ, RotateY");
        Near(0.5, await three.GetAsync<double>(item, "rotation.x"), "rotation after RotateX");

        var turned = await three.CreateObject3DAsync();
        turned.SetPosition(1, 0, 0);
        // Turning (1, 0, 0) a quarter turn about the z axis through the origin gives (0, 1, 0) and
        // rotation.z = π/2.
        await turned.RotateAboutPoint(new Vector3D(0, 0, 0), new Vector3D(0, 0, 2), Math.PI / 2);
        position = await turned.GetPosition();
        Near(0, position.X, "x after RotateAboutPoint");
        Near(1, position.Y, "y after RotateAboutPoint");
        Near(Math.PI / 2, await three.GetAsync<double>(turned, "rotation.z"), "rotation after RotateAboutPoint");

        var looking = await three.CreateObject3DAsync();
        await looking.LookAt(new Vector3D(10, 0, 0));
        // Facing +x with y up makes the local x axis (0, 1, 0) × (1, 0, 0) = (0, 0, -1); that axis
        // fills the first row, so M13 = -1.
        Near(-1, looking.MatrixWorld.M13, "world matrix after LookAt");
    }

    static async Task LayersOfObjects(Three three)
    {
        var item = await three.CreateObject3DAsync();
        async Task Mask(int expected, string what) => Equal(expected, await three.GetAsync<int>(item, "layers.mask"), what);
        item.Layers.Set(2);
        await Mask(4, "Set");
        await item.Layers.Enable(5);
        // Enable adds a bit: 4 | (1 << 5) = 36.
        await Mask(4 | 32, "Enable");
        await item.Layers.Toggle(2);
        // Toggle clears bit 2, leaving 32.
        await Mask(32, "Toggle");
        await item.Layers.Disable(5);
        await Mask(0, "Disable");
        await item.Layers.EnableAll();
        // EnableAll sets all 32 bits, which reads back as the signed int -1.
        await Mask(-1, "EnableAll");
        await item.Layers.DisableAll();
        await Mask(0, "DisableAll");
        var raycaster = await Raycaster.CreateAsync(three);
        raycaster.Layers.Set(4);
        // Layer 4 gives 1 << 4 = 16.
        Equal(16, await three.GetAsync<int>(raycaster, "layers.mask"), "raycaster layer");
    }

    static async Task Cameras(Three three)
    {
        var camera = await PerspectiveCamera.CreateAsync(three, 90, 2, 0.1, 100);
        // With fov 90, M22 = 1 / tan(45°) = 1, so the C# copy is filled when the camera is made.
        Near(1, camera.ProjectionMatrix.M22, "projection synced at creation");
        await camera.SetFovAsync(60);
        await camera.SetZoomAsync(2);
        await camera.SetAspectAsync(1);
        await camera.SetNearAsync(1);
        await camera.SetFarAsync(50);
        // The setters change only the script camera, so ProjectionMatrix keeps its old values
        // until UpdateProjectionMatrixAsync runs.
        Near(1, camera.ProjectionMatrix.M22, "projection before UpdateProjectionMatrixAsync");
        await camera.UpdateProjectionMatrixAsync();
        // M22 = zoom / tan(fov / 2) = 2 / tan(30°) ≈ 3.464.
        Near(2 / Math.Tan(Math.PI / 6), camera.ProjectionMatrix.M22, "projection after the update");
        Near(camera.ProjectionMatrix.M22, camera.ProjectionMatrix.M11, "aspect 1");
        // M33 = -(far + near) / (far - near) = -(50 + 1) / (50 - 1) = -51/49.
        Near(-51.0 / 49, camera.ProjectionMatrix.M33, "near and far");
        Near(1, (camera.ProjectionMatrix * camera.ProjectionMatrixInverse).M22, "projection inverse");
        var clone = await PerspectiveCamera.CloneAsync(three, camera);
        Equal((60d, 2d, 1d, 50d), (await clone.GetFovAsync(), await clone.GetZoomAsync(), await clone.GetNearAsync(), await clone.GetFarAsync()), "clone");

        var orthographic = await OrthographicCamera.CreateAsync(three, -1, 1, 1, -1, 0.1, 100);
        // M11 = 2 / (right - left) = 2 / 2 = 1.
        Near(1, orthographic.ProjectionMatrix.M11, "orthographic projection");
        await orthographic.ResizeFrustumAsync(-4, 4, 1, -1);
        // After the resize, M11 = 2 / (4 - (-4)) = 0.25, read directly from the script's matrix.
        Near(0.25, (await three.GetAsync<float[]>(orthographic, "projectionMatrix.elements"))[0], "after ResizeFrustumAsync");
        await orthographic.SetZoomAsync(3);
        await orthographic.SetFarAsync(10);
        var orthographicClone = await OrthographicCamera.CloneAsync(three, orthographic);
        Equal((3d, 10d), (await orthographicClone.GetZoomAsync(), await orthographicClone.GetFarAsync()), "orthographic clone");
    }

    static async Task Geometries(Three three)
    {
        IGeometry[] all =
        [
            await BufferGeometry.CreateAsync(three), await CircleGeometry.CreateAsync(three, 2, 8),
            await ConeGeometry.CreateAsync(three, 2, 3, 8), await CylinderGeometry.CreateAsync(three, 1, 2, 3, 8),
            await PlaneGeometry.CreateAsync(three, 2, 3), await RingGeometry.CreateAsync(three, 1, 2, 8, 1, 0, Math.PI),
            await SphereGeometry.CreateAsync(three, 2, 8, 6)
        ];
        Equal("BufferGeometry CircleGeometry ConeGeometry CylinderGeometry PlaneGeometry RingGeometry SphereGeometry",
            string.Join(" ", await Task.WhenAll(all.Select(g => TypeOf(three, g)))), "geometry types");
        Equal(2d, await three.GetAsync<double>(all[4], "parameters.width"), "plane width");

        // The box spans x ±0.5, y ±1 and z ±2. RotateX(π/2) maps y to z and z to -y, giving y ±2
        // and z ±1. Scale(2) doubles these to x ±1, y ±4 and z ±2, and Scale(1, 1, 0.5) halves z
        // to ±1. Translate moves x to 9..11.
        var box = await BoxGeometry.CreateAsync(three, 1, 2, 4, 1, 1, 1);
        await box.RotateX(Math.PI / 2);
        // Zero-angle rotations leave the box as it is.
        await box.RotateY(0);
        await box.RotateZ(0);
        await box.Scale(2);
        await box.Scale(1, 1, 0.5);
        await box.Translate(10, 0, 0);
        await box.ComputeBoundingBox();
        var min = await three.GetAsync<Position>(box, "boundingBox.min");
        var max = await three.GetAsync<Position>(box, "boundingBox.max");
        Near(9, min.X, "min x");
        Near(-4, min.Y, "min y after RotateX");
        Near(1, max.Z, "max z after both scales");
        await box.DisposeAsync();
    }

    static async Task Materials(Three three)
    {
        IMaterial[] all =
        [
            await MeshBasicMaterial.CreateAsync(three, transparent: true), await LineBasicMaterial.CreateAsync(three),
            await LineDashedMaterial.CreateAsync(three), await SpriteMaterial.CreateAsync(three, 0xffffff)
        ];
        foreach (var material in all)
        {
            // Each material type goes through the same setters and is then disposed.
            await material.SetOpacityAsync(0.5);
            await material.SetDepthTestAsync(false);
            Equal((0.5, false), (await three.GetAsync<double>(material, "opacity"), await three.GetAsync<bool>(material, "depthTest")), "opacity and depth test");
            await material.DisposeAsync();
        }

        var colour = new Colour { Rgb = 0x00ff00, Opacity = 0.25 };
        var line = await colour.GetLineBasicMaterialAsync(three, 3);
        // Side 0 is three.js FrontSide, and the linewidth of 3 and opacity of 0.25 come from the
        // Colour and the call.
        Equal((0x00ff00, 3d, 0.25, 0), (await three.GetAsync<int>(line, "color"), await three.GetAsync<double>(line, "linewidth"),
            await three.GetAsync<double>(line, "opacity"), await three.GetAsync<int>(line, "side")), "Colour's line material");
        var mesh = await colour.GetMeshBasicMaterialAsync(three);
        // Side 2 is DoubleSide and blending 1 is NormalBlending.
        Equal((0x00ff00, 2, 1), (await three.GetAsync<int>(mesh, "color"), await three.GetAsync<int>(mesh, "side"),
            await three.GetAsync<int>(mesh, "blending")), "Colour's mesh material");
    }

    static async Task Lines(Three three)
    {
        var geometry = await BufferGeometry.CreateAsync(three);
        await geometry.Reference.InvokeVoidAsync("setFromPoints", (object)new[] { new { x = 0, y = 0 }, new { x = 3, y = 0 }, new { x = 3, y = 4 } });
        var material = await LineDashedMaterial.CreateAsync(three, 0.5, 0.5);
        var line = await Line.CreateAsync(three, geometry, material);
        await line.ComputeLineDistancesAsync();
        // The points (0,0), (3,0), (3,4) give running lengths 0, 3 and 3 + 4 = 7.
        Equal(new[] { 0f, 3, 7 }, await three.GetAsync<float[]>(geometry, "attributes.lineDistance.array"), (a, b) => a.SequenceEqual(b), "line distances");
        var loop = await LineLoop.CreateAsync(three, geometry, material);
        await loop.ComputeLineDistancesAsync();
        // Both objects write into the same geometry; the expected values are the line's 0, 3 and 7
        // each raised by 5, the length from (3, 4) back to (0, 0).
        Equal(new[] { 5f, 8, 12 }, await three.GetAsync<float[]>(geometry, "attributes.lineDistance.array"), (a, b) => a.SequenceEqual(b), "loop distances");
        await loop.DisposeAsync();
    }

    static async Task SpritesLightsHelpers(Three three)
    {
        var map = await three.CreateTextureAsync();
        var sprite = await Sprite.CreateAsync(three, await SpriteMaterial.CreateAsync(three, 0xff0000, map));
        Equal((0xff0000, await three.GetAsync<string>(map, "uuid")),
            (await three.GetAsync<int>(sprite, "material.color"), await three.GetAsync<string>(sprite, "material.map.uuid")), "sprite material");

        Object3DBase[] lights =
        [
            await AmbientLight.CreateAsync(three, 0x111111, 0.5, 1), await DirectionalLight.CreateAsync(three, 0x222222, 1.5, 2),
            await PointLight.CreateAsync(three, 0x333333, 2.5, 3), await SpotLight.CreateAync(three, 0x444444, 3.5, 4)
        ];
        for (var i = 0; i < lights.Length; i++)
        {
            // For light i the colour is 0x111111·(i+1), the intensity is i + 0.5, and the layer is
            // i + 1, so the mask is 1 << (i+1) = 2 << i; for example SpotLight gets 0x444444, 3.5
            // and 16. The constructor name labels each check.
            Equal((0x111111 * (i + 1), i + 0.5, 2 << i), (await three.GetAsync<int>(lights[i], "color"),
                await three.GetAsync<double>(lights[i], "intensity"), await three.GetAsync<int>(lights[i], "layers.mask")),
                await TypeOf(three, lights[i]));
        }

        var axes = await AxesHelper.CreateAsync(three, 2);
        // The first axis runs from the origin to (size, 0, 0), so entry 3, the second vertex's x,
        // equals the size, 2.
        Near(2, await three.GetAsync<double>(axes!, "geometry.attributes.position.array.3"), "axes size");
        var mesh = await three.CreateMeshAsync(await BoxGeometry.CreateAsync(three, 2, 2, 2, 1, 1, 1), await MeshBasicMaterial.CreateAsync(three));
        var box = await BoxHelper.CreateAsync(three, mesh, 0xffff00);
        Equal(0xffff00, await three.GetAsync<int>(box, "material.color"), "box helper colour");
        // The box is 2 wide, so the first coordinate of the helper sits at half that width, 1.
        Near(1, await three.GetAsync<double>(box, "geometry.attributes.position.array.0"), "box helper around the mesh");
    }

    static async Task FrustumAndRenderer(Three three)
    {
        var camera = await PerspectiveCamera.CreateAsync(three, 60, 1, 0.1, 100);
        camera.SetPosition(0, 0, 5);
        // Updates the world matrix so the frustum sees the camera at z = 5; the camera looks down
        // -z, so (0, 0, -10) is in front of it and (0, 0, 10) is behind it.
        await camera.UpdateMatrixWorld(false);
        var frustum = await Frustum.CreateAsync(three);
        await frustum.SetFromCameraAsync(camera);
        Equal((true, false), (await frustum.ContainsPointAsync(new Vector3D(0, 0, -10)), await frustum.ContainsPointAsync(new Vector3D(0, 0, 10))),
            "points in front of and behind the camera");

        // The check at the end shows these three flags become alpha, antialias and
        // preserveDrawingBuffer.
        var renderer = await WebGlRenderer.CreateAsync(three, true, false, true);
        await renderer.SetAutoClearAsync(false);
        await renderer.SetToneMappingExposureAsync(2);
        await renderer.SetGammaFactorAsync(2.2);
        Equal((false, 2d, 2.2), (await three.GetAsync<bool>(renderer, "autoClear"), await three.GetAsync<double>(renderer, "toneMappingExposure"),
            await three.GetAsync<double>(renderer, "gammaFactor")), "renderer settings");
        var context = await renderer.Reference.InvokeAsync<IJSObjectReference>("getContext");
        var attributes = await context.InvokeAsync<ContextAttributes>("getContextAttributes");
        Equal((true, false, true), (attributes.Alpha, attributes.Antialias, attributes.PreserveDrawingBuffer), "context attributes");
    }

    record ContextAttributes(bool Alpha, bool Antialias, bool PreserveDrawingBuffer);

    static Task BoundingBoxes()
    {
        var box = PositionHelpers.GetBoundingBox([new Vector3D(1, 2, 3), new Vector3D(4, 0, 5)]);
        // Min and Max are taken component by component; Width = 4 - 1 = 3 and Height = 2 - 0 = 2.
        Equal((1d, 0d, 3d, 4d, 2d, 5d, 3d, 2d), (box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z, box.Width, box.Height), "3D box");
        var flat = PositionHelpers.GetBoundingBox([new Vector2D(-1, 2), new Vector2D(3, -2)]);
        // 2D points give a Z of 0, and the extents are 3 - (-1) = 4 and 2 - (-2) = 4.
        Equal((-1d, -2d, 0d, 4d, 4d), (flat.Min.X, flat.Min.Y, flat.Max.Z, flat.Width, flat.Height), "2D box");
        // With no points, min stays above max, so the width comes out negative.
        Equal(true, PositionHelpers.GetBoundingBox(Array.Empty<Vector3D>()).Width < 0, "no points give an inverted box");
        return Task.CompletedTask;
    }
}
