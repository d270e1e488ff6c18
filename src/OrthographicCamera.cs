/*
 * Wraps an orthographic camera held on the JavaScript side. Static factories build the C# object,
 * then either register it with frustum bounds and clip distances or attach the reference returned
 * by cloning another camera. Instance members read and write named properties through the shared
 * Three instance, and the frustum resize goes through a JavaScript function given this object's
 * Reference.
 */
using Microsoft.JSInterop;

namespace ThreeCS
{

    public partial class OrthographicCamera : Camera
    {
        public override string TypeIdentifier { get; } = nameof(OrthographicCamera);

        /// <summary>
        /// The wrapper exists before it has a reference and gets one only after the source camera's
        /// clone call completes; the source may be any ICamera.
        /// </summary>
        public static async Task<OrthographicCamera> CloneAsync(Three three, ICamera camera)
        {
            var orthographicCamera = new OrthographicCamera(three);
            var result = await camera.CloneAsync();
            orthographicCamera.SetReference(result);
            return orthographicCamera;
        }

        /// <summary>
        /// Hides the base CreateAsync so callers get the typed wrapper, returned only after
        /// registration is awaited.
        /// </summary>
        public static new async Task<OrthographicCamera> CreateAsync(Three three, double left, double right, double top, double bottom, double near, double far)
        {
            var orthographicCamera = new OrthographicCamera(three);
            await orthographicCamera.RegisterAsync(left, right, top, bottom, near, far);
            return orthographicCamera;
        }

        public async Task<double> GetFarAsync() => await Three.GetAsync<double>(this, "far");

        public async Task<double> GetZoomAsync() => await Three.GetAsync<double>(this, "zoom");

        /// <summary>
        /// Sends all four bounds in one call instead of setting each property separately.
        /// </summary>
        public async Task ResizeFrustumAsync(double left, double right, double top, double bottom)
            => await Three.Reference.InvokeVoidAsync("resizeOrthographicFrustum", Reference, left, right, top, bottom);

        public async Task SetFarAsync(double far) => await Three.SetAsync(this, "far", far);

        public async Task SetZoomAsync(double zoom) => await Three.SetAsync(this, "zoom", zoom);
    }
}
