using System.Numerics;

using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS
{
    /// <summary>
    /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera"/>
    /// </summary>
    public interface ICamera : IThreeReference, IObject3D
    {
        /// <summary>
        /// This is the projection matrix.
        /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera.projectionMatrix"/>
        /// </summary>
        Matrix4x4 ProjectionMatrix { get; }

        /// <summary>
        /// This is the inverse projection matrix.
        /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera.projectionMatrixInverse"/>
        /// </summary>
        Matrix4x4 ProjectionMatrixInverse { get; }

        /// <summary>
        /// This is the world matrix of the camera.
        /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera.matrixWorld"/>
        /// </summary>
        Matrix4x4 MatrixWorld { get; }

        /// <summary>
        /// This is the inverse of matrixWorld. MatrixWorldInverse transforms a vector from world space to camera space.
        /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera.matrixWorldInverse"/>
        /// </summary>
        Matrix4x4 MatrixWorldInverse { get; }

        /// <summary>
        /// This makes the camera look at the vector position in world space (and optionally another target).
        /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera.lookAt"/>
        /// </summary>
        /// <param name="vector">A vector representing a position in world space.</param>
        Task LookAt(Vector3D vector);

        /// <summary>
        /// This makes the camera look at the vector position in world space (and optionally another target).
        /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera.lookAt"/>
        /// </summary>
        /// <param name="x">world space.</param>
        /// <param name="y">world space.</param>
        /// <param name="z">world space.</param>
        Task LookAt(double x, double y, double z);

        /// <summary>
        /// This updates the camera projection matrix. Must be called after change of parameters.
        /// </summary>
        Task UpdateProjectionMatrixAsync();

        /// <summary>
        /// Updates the global transform of the object. Must be called after change of parameters.
        /// </summary>
        /// <param name="force">Updates the world matrix of the parent.</param>
        Task UpdateMatrixWorld(bool force = false);

        /// <summary>
        /// Returns a reference to a clone of this instance.
        /// </summary>
        Task<IJSObjectReference?> CloneAsync();
    }
}
