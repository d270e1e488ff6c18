/*
 * Declares scaling, per-axis rotation and translation of a geometry held through a JavaScript
 * object reference; each call returns an awaitable Task.
 */
namespace ThreeCS
{
    /// <summary>
    /// <see href="https://threejs.org/docs/index.html#api/en/core/BufferGeometry"/>.
    /// </summary>
    public interface IGeometry : IThreeReference
    {
        Task Scale(double scale);

        Task Scale(double x, double y, double z);

        Task RotateX(double angle);

        Task RotateY(double angle);

        Task RotateZ(double angle);

        Task Translate(double xMid, double yMid, double zMid);
    }
}
