/*
 * Tests loading models into scenes, and tile reporting, through the page's viewerInterop.js
 * module. Load runs a loader call and also waits for ModelLoaderProgress's completion callback,
 * then checks that the returned scene and the scene passed to the callback are the same one.
 * Models loads a glTF and an FBX triangle onto layer 6 and then a missing glTF file. Tiles renders
 * a mesh subscribed to onBeforeRender and reads back the tile it stored.
 */
using Microsoft.JSInterop;
using ThreeCS.Loaders;

namespace ThreeCS.Tests;

public static partial class Tests
{
    static async Task<(Scene Scene, string? Error, ModelLoaderProgress Progress)> Load(
        Func<ModelLoaderProgress, Task<Scene>> load)
    {
        var done = new TaskCompletionSource<(Scene, string?)>();
        // Complete completes the source; a second Complete would make SetResult throw.
        var progress = new ModelLoaderProgress((scene, error) => done.SetResult((scene, error)));
        var returned = await load(progress);
        // Awaiting after the loader returns still works if Complete ran first, because the source
        // keeps its result; WaitAsync throws TimeoutException after 20 seconds instead of hanging.
        var (scene, error) = await done.Task.WaitAsync(TimeSpan.FromSeconds(20));
        Equal(returned, scene, "the scene that onComplete gets");
        return (scene, error, progress);
    }

    static async Task Models(Three three, IJSRuntime js)
    {
        var viewer = await js.InvokeAsync<IJSObjectReference>("import", "./viewerInterop.js");
        var gltf = await GLTFLoader.CreateAsync(three);
        var fbx = await FBXLoader.CreateAsync(three);
        foreach (var (kind, loaded) in new[]
        {
            ("glTF", await Load(p => gltf.LoadGltfScene(p, viewer, "data/triangle.gltf", "X-Test: 1", 6))),
            ("FBX", await Load(p => fbx.LoadFbxScene(p, viewer, "data/triangle.fbx", "", 6)))
        })
        {
            Equal(null, loaded.Error, $"{kind} error");
            Equal(100m, loaded.Progress.Progress, $"{kind} progress");
            // Layer 6 gives mask 1 << 6 = 64; the path goes to the first child's first child,
            // where a triangle has 3 vertices.
            Equal((3, 64), (await three.GetAsync<int>(loaded.Scene, "children.0.children.0.geometry.attributes.position.count"),
                await three.GetAsync<int>(loaded.Scene, "children.0.children.0.layers.mask")), $"{kind} triangle on layer 6");
        }

        var missing = await Load(p => gltf.LoadGltfScene(p, viewer, "data/missing.gltf", "", 0));
        // Error?.Length > 0 is false for a null error, so the check needs a non-empty message and
        // an empty scene.
        Equal((true, 0), (missing.Error?.Length > 0, await Children(three, missing.Scene)), "a missing model ends with an error");
    }

    static async Task Tiles(Three three, IJSRuntime js)
    {
        var viewer = await js.InvokeAsync<IJSObjectReference>("import", "./viewerInterop.js");
        var scene = await three.CreateSceneAsync();
        var mesh = await three.CreateMeshAsync(await PlaneGeometry.CreateAsync(three), await MeshBasicMaterial.CreateAsync(three));
        await scene.Add(mesh);
        var camera = await PerspectiveCamera.CreateAsync(three, 60, 1, 0.1, 100);
        camera.SetPosition(0, 0, 5);
        await mesh.SubscribeToOnBeforeRender(viewer, 1, 2, 3, 4, 5);
        // Before any render, userData.renderedTile is unset and reads as null.
        Equal(null, await three.GetAsync<Tile?>(mesh, "userData.renderedTile"), "tile before a render");
        var renderer = await WebGlRenderer.CreateAsync(three, false, false, false);
        await renderer.Reference.InvokeVoidAsync("render", scene.Reference, camera.Reference);
        // Rendering runs the subscribed callback, which stores the five numbers given to
        // SubscribeToOnBeforeRender.
        Equal(new Tile(1, 2, 3, 4, 5), await three.GetAsync<Tile?>(mesh, "userData.renderedTile"), "tile after a render");
    }

    record Tile(int SubAssetIndex, int Level, int FaceNumber, int XIndex, int YIndex);
}
