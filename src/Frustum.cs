using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS
{
    /// <summary>
    /// Frustum represents the volume formed by the six planes that make up the camera's
    /// view frustum. Corresponds to Three.js Frustum.
    /// </summary>
    public sealed partial class Frustum : ThreeReference
    {
        /// <summary>
        /// Constructor for Frustum.
        /// </summary>
        public static async Task<Frustum> CreateAsync(Three three)
        {
            // Until RegisterAsync completes the wrapper has no JS frustum behind it.
            var frust = new Frustum(three);
            await frust.RegisterAsync();
            return frust;
        }

        /// <inheritdoc />
        public override string TypeIdentifier { get; }

        /// <summary>
        /// Updates the frustum from the provided camera (projection and world matrices).
        /// </summary>
        /// <param name="camera">The camera whose frustum should be updated.</param>
        public async Task SetFromCameraAsync(ICamera camera)
        {
            // Goes through a helper on the Three reference rather than the frustum itself, passing
            // both references; the result depends on the camera's matrices as held in JS, not the
            // cached C# copies.
            await Three.Reference.InvokeVoidAsync("setFrustumFromCamera", Reference, camera.Reference);
        }

        /// <summary>
        /// Tests whether the given point lies within the frustum.
        /// </summary>
        /// <param name="point">Three-dimensional point to check.</param>
        /// <returns>True if the point is inside the frustum, otherwise false.</returns>
        public async Task<bool> ContainsPointAsync(Vector3D point)
        {
            // The point is sent as an anonymous object with X, Y and Z so it serialises to a plain
            // JS object; each call is an interop round trip.
            return await Reference.InvokeAsync<bool>("containsPoint", new { X = point.X, Y = point.Y, Z = point.Z });
        }
    }
}
