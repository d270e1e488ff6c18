using System.Numerics;
using Microsoft.JSInterop;

namespace ThreeCS
{
    /// <summary>
    /// Abstract base class for camera objects.
    /// Matches Three.js Camera class structure.
    ///
    /// <para><b>⚠️ Mutability Warning:</b> The <see cref="ProjectionMatrix"/> and
    /// <see cref="ProjectionMatrixInverse"/> properties are set when the camera is
    /// constructed from the JS reference. If the camera's projection parameters
    /// (FOV, aspect ratio, etc.) are changed at runtime on the JS side via
    /// <c>Reference.SetAsync</c> or similar, these matrices will NOT automatically
    /// update on the C# side. You must call
    /// <see cref="SyncProjectionMatrix"/> (or <see cref="UpdateProjectionMatrixAsync"/>)
    /// to pull the latest values.
    /// </para>
    /// </summary>
    public abstract class Camera : Object3DBase, ICamera
    {
        protected Camera(Three three) : base(three)
        {
        }

        /// <summary>
        /// The projection matrix (camera -> NDC).
        /// Corresponds to Three.js camera.projectionMatrix.
        ///
        /// <para><b>⚠️ Not automatically synced.</b> This matrix is read from the JS
        /// camera object via <see cref="SyncProjectionMatrix"/> during
        /// construction. If the projection parameters change on the JS side at runtime
        /// (e.g. after a FOV or aspect ratio change), call
        /// <see cref="SyncProjectionMatrix"/> to update it.</para>
        /// </summary>
        public Matrix4x4 ProjectionMatrix { get; private set; }

        /// <summary>
        /// The inverse projection matrix (NDC -> camera).
        /// Corresponds to Three.js camera.projectionMatrixInverse.
        ///
        /// <para><b>⚠️ Not automatically synced.</b> This matrix is read from the JS
        /// camera object via <see cref="SyncProjectionMatrix"/> during
        /// construction. If the projection parameters change on the JS side at runtime
        /// (e.g. after a FOV or aspect ratio change), call
        /// <see cref="SyncProjectionMatrix"/> to update it.</para>
        /// </summary>
        public Matrix4x4 ProjectionMatrixInverse { get; private set; }

        /// <summary>
        /// Clones the camera on the JavaScript side.
        /// </summary>
        /// <returns>A new JS object reference for the cloned camera.</returns>
        public async Task<IJSObjectReference?> CloneAsync()
        {
            // The clone is a bare JS reference, not wrapped in a C# camera, so the caller owns it
            // and must dispose it; the nullable return type is not enforced by the call itself.
            return await Reference.InvokeAsync<IJSObjectReference>("clone");
        }

        /// <summary>
        /// Called after construction once Three is available.
        /// Performs transform and projection matrix synchronization.
        /// </summary>
        public override async Task CompleteConstructionAsync()
        {
            // Base construction must finish first so the JS object and its transform exist before
            // the projection and world matrices are read from it.
            await base.CompleteConstructionAsync();
            // Projection is read before the world matrix; both are cached on the C# side and go
            // stale until synced again.
            await SyncProjectionMatrix();
            await SyncMatrixWorld();
        }

        /// <summary>
        /// Reads the projection matrices from the JavaScript camera object.
        /// Called during construction; call again, or via
        /// <see cref="UpdateProjectionMatrixAsync"/>, to re-sync after changes.
        /// </summary>
        public async Task SyncProjectionMatrix()
        {
            try
            {
                // Three.js stores matrix elements column-major as sixteen floats; the conversion
                // to a Matrix4x4 layout is left to CreateMatrixFromElements.
                float[] projectionArray = await Three.GetAsync<float[]>(this, "projectionMatrix.elements");
                ProjectionMatrix = Object3DBase.CreateMatrixFromElements(projectionArray);

                // A singular projection, for example from a zero aspect ratio or equal near and
                // far planes, cannot be inverted; the throw keeps ProjectionMatrixInverse from
                // taking a meaningless value.
                if (!Matrix4x4.Invert(ProjectionMatrix, out var projInv))
                {
                    // Caught just below, so this only ends the sync early: ProjectionMatrix keeps
                    // the new value while ProjectionMatrixInverse keeps its previous one.
                    throw new InvalidOperationException("Could not invert matrix");
                }

                // Assigned only after a successful inversion, so the inverse always belongs to a
                // projection that was read at some point.
                ProjectionMatrixInverse = projInv;
            }
            catch (Exception e)
            {
                // Every failure, interop errors included, is written to the console and swallowed;
                // callers never see an exception and cannot tell whether the sync worked.
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Recomputes the JS camera's projection matrix from its current FOV,
        /// aspect ratio, near/far settings and zoom. Call this after changing any
        /// camera projection parameter on the C# or JS side.
        /// </summary>
        public async Task UpdateProjectionMatrixAsync()
        {
            // Must run before the sync below, or the cached matrices would reflect the projection
            // parameters as they were before the change.
            await Reference.InvokeVoidAsync("updateProjectionMatrix");

            // Refresh cached C# matrices after the projection is rebuilt.
            await SyncProjectionMatrix();
            // The world matrix is refreshed as well, so both cached matrices describe the camera
            // at the same moment.
            await SyncMatrixWorld();
        }
    }
}
