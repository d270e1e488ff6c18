/*
 * Declares scene-graph operations on an object: adding and removing children one at a time or in
 * batches, and setting render order, position, rotation and scale. Most members return Tasks, but
 * both SetPosition overloads return void.
 */
using WELSAVEL.R2S.Core.DataTransfer;

namespace ThreeCS
{
    /// <summary>
    /// <see href="https://threejs.org/docs/index.html#api/en/core/Object3D"/>.
    /// </summary>
    public interface IObject3D : IThreeReference, ILayered
    {
        Task Add(IEnumerable<IThreeReference> items, int count);

        Task Add(IThreeReference item);

        Task Remove(IList<IThreeReference> items, int count);

        Task Remove(IThreeReference item);

        Task SetRenderOrder(double renderOrder);

        void SetPosition(double x, double y, double z);

        void SetPosition(Vector3D vector);

        Task<Vector3D> GetPosition();

        /// <summary>
        /// The order string gives the axis sequence of the rotation and defaults to XYZ.
        /// </summary>
        Task SetRotation(double x, double y, double z, string order = "XYZ");

        Task SetRotation(Vector3D rotation, string order = "XYZ");

        /// <summary>
        /// <see href="https://threejs.org/docs/index.html#api/en/cameras/Camera.scale"/>.
        /// </summary>
        Task SetScale(double x, double y, double z);
    }
}
