using ThreeCS.Loaders;

namespace ThreeCS
{
    /// <summary>
    /// Factory for wrapped three.js objects; every creation is asynchronous because it crosses the
    /// JavaScript interop boundary.
    /// </summary>
    public interface IThree
    {
        /// <summary>
        /// Creates a Object3D
        /// </summary>
        /// <returns>An awaitable Task that represents a new Object3D</returns>
        Task<Object3D> CreateObject3DAsync();

        /// <summary>
        /// Creates a new ExrLoader
        /// </summary>
        Task<ExrLoader> CreateExrLoaderAsync();

        /// <summary>
        /// Creates a Texture
        /// </summary>
        /// <returns>An awaitable Task that represents a new Texture</returns>
        Task<Texture> CreateTextureAsync();

        /// <summary>
        /// Creates a Data Texture
        /// </summary>
        /// <returns>An awaitable Task that represents a new DataTexture</returns>
        Task<DataTexture> CreateDataTextureAsync();

        /// <summary>
        /// Creates a Scene
        /// </summary>
        /// <returns>An awaitable Task that represents a new Scene</returns>
        Task<Scene> CreateSceneAsync();

        /// <summary>
        /// Creates a Mesh
        /// </summary>
        /// <param name="geometry">A reference to a Geometry</param>
        /// <param name="material">A reference to a Material</param>
        /// <returns>An awaitable Task that Initializes a new instance of the Mesh class</returns>
        Task<Mesh> CreateMeshAsync(IGeometry geometry, IMaterial material);

        /// <summary>
        /// Creates a Mesh
        /// </summary>
        /// <param name="geometry">A reference to a Geometry</param>
        /// <param name="materials">A reference to a Material</param>
        /// <returns>An awaitable Task that Initializes a new instance of the Mesh class</returns>
        Task<Mesh> CreateMeshAsync(IGeometry geometry, IEnumerable<IMaterial> materials);

        /// <summary>
        /// Sets the specified value on the object and the property.
        /// </summary>
        /// <param name="threeReference">The target object.</param>
        /// <param name="method">The property name.</param>
        /// <param name="value">The new member.</param>
        /// <returns>An awaitable Task</returns>
        Task SetAsync(IThreeReference threeReference, string method, object value);
    }
}
