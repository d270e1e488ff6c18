/*
 * Wraps a perspective camera held on the JavaScript side, with the same two construction paths as
 * the orthographic wrapper: register a new camera from field of view, aspect and clip distances,
 * or adopt the reference returned by cloning any ICamera. Each getter and setter forwards one
 * property name string to Three's GetAsync or SetAsync, so that string has to match the JavaScript
 * property it targets.
 */
using Microsoft.JSInterop;

namespace ThreeCS
{
    public partial class PerspectiveCamera : Camera
    {
        public override string TypeIdentifier { get; } = nameof(PerspectiveCamera);

        /// <summary>
        /// The new wrapper has no reference until the clone call returns one.
        /// </summary>
        public static async Task<PerspectiveCamera> CloneAsync(Three three, ICamera camera)
        {
            var perspectiveCamera = new PerspectiveCamera(three);
            var result = await camera.CloneAsync();
            perspectiveCamera.SetReference(result);
            return perspectiveCamera;
        }

        /// <summary>
        /// The argument order fov, aspect, near, far is passed to RegisterAsync unchanged.
        /// </summary>
        public static new async Task<PerspectiveCamera> CreateAsync(Three three, double fov, double aspect, double near, double far)
        {
            var perspectiveCamera = new PerspectiveCamera(three);
            await perspectiveCamera.RegisterAsync(fov, aspect, near, far);
            return perspectiveCamera;
        }

        public async Task<double> GetFarAsync() => await Three.GetAsync<double>(this, "far");

        public async Task<double> GetFovAsync() => await Three.GetAsync<double>(this, "fov");

        public async Task<double> GetNearAsync() => await Three.GetAsync<double>(this, "near");

        public async Task<double> GetZoomAsync() => await Three.GetAsync<double>(this, "zoom");

        /// <summary>
        /// Aspect can be written here but has no matching getter.
        /// </summary>
        public async Task SetAspectAsync(double aspect) => await Three.SetAsync(this, "aspect", aspect);

        public async Task SetFarAsync(double far) => await Three.SetAsync(this, "far", far);

        public async Task SetFovAsync(double fov) => await Three.SetAsync(this, "fov", fov);

        public async Task SetNearAsync(double near) => await Three.SetAsync(this, "near", near);

        public async Task SetZoomAsync(double zoom) => await Three.SetAsync(this, "zoom", zoom);
    }
}
