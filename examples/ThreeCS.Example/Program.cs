/*
 * Builds a three.js scene from C#: a camera looking at the origin, an ambient and a directional
 * light, and a box, a wireframe sphere and a cone placed side by side. It then hands the renderer,
 * scene and camera references to the page's showScene script, which draws them. Each wrapper is
 * made through the registered Three instance, so RegisterAsync has to finish before any Create
 * call.
 */
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using ThreeCS;

// Builds a small scene through the library and hands it to the page's script to draw.
var host = WebAssemblyHostBuilder.CreateDefault(args).Build();
var js = host.Services.GetRequiredService<IJSRuntime>();
var three = new Three(js);
await three.RegisterAsync();

var scene = await three.CreateSceneAsync();
// 16 / 9.0 keeps the aspect in floating point; 16 / 9 would be integer division and give 1.
var camera = await PerspectiveCamera.CreateAsync(three, 60, 16 / 9.0, 0.1, 100);
camera.SetPosition(0, 2, 8);
await camera.LookAt(0, 0, 0);
await scene.Add(await AmbientLight.CreateAsync(three, 0xffffff, 0.5, 0), await DirectionalLight.CreateAsync(three, 0xffffff, 1, 0));

var box = await three.CreateMeshAsync(await BoxGeometry.CreateAsync(three, 2, 2, 2, 1, 1, 1), await MeshBasicMaterial.CreateAsync(three, color: 0x2277ff));
box.SetPosition(-3, 0, 0);
await box.SetRotation(0.4, 0.6, 0);
var sphere = await three.CreateMeshAsync(await SphereGeometry.CreateAsync(three, 1.2, 32, 16), await MeshBasicMaterial.CreateAsync(three, color: 0xff7722, wireframe: true));
var cone = await three.CreateMeshAsync(await ConeGeometry.CreateAsync(three, 1, 2, 32), await MeshBasicMaterial.CreateAsync(three, color: 0x22cc55));
cone.SetPosition(3, 0, 0);
await scene.Add(box, sphere, cone);

var renderer = await WebGlRenderer.CreateAsync(three, false, true, false);
// Only the script references cross over, so showScene works on the three.js objects themselves.
await js.InvokeVoidAsync("showScene", renderer.Reference, scene.Reference, camera.Reference);
