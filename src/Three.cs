/*
 * Wraps one JavaScript interop object that all other calls go through. RegisterAsync imports the
 * interop module, calls its create export and keeps the returned object. The getters, setters and
 * transform helpers then call named functions on that object synchronously, passing the target
 * object's reference, and return already completed tasks. The factory methods pass this instance
 * to each type's CreateAsync. RegisterAsync must finish first, because every interop call casts
 * the stored reference, which is null until then.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;
using ThreeCS.Loaders;

namespace ThreeCS
{
	public class Three : IThree, IThreeReference, IAsyncDisposable
	{
		/// <summary>
		/// Set only by RegisterAsync and stays null until it runs, so DisposeAsync checks for null
		/// before disposing.
		/// </summary>
		IJSObjectReference reference;

		public virtual IJSRuntime JSRuntime { get; }

		public virtual IJSObjectReference Reference => reference;

		public Three(IJSRuntime jsRuntime)
		{
			JSRuntime = jsRuntime;
		}

		public async Task<T> GetAsync<T>(IThreeReference threeReference, string method)
		{
			return await GetAsync<T>(threeReference.Reference, method);
		}

		/// <summary>
		/// Reads a member by name from the target object through the interop object's get function.
		/// The cast needs a reference that supports in-process calls, and the awaited completed
		/// task only keeps the method asynchronous.
		/// </summary>
		public async Task<T> GetAsync<T>(IJSObjectReference threeReference, string method)
		{
			await Task.CompletedTask;

			return ((IJSInProcessObjectReference)Reference).Invoke<T>("get", threeReference, method);
		}

		public async Task<Mesh> CreateMeshAsync(IGeometry geometry, IMaterial material)
		{
			return await Mesh.CreateAsync(this, geometry, material);
		}

		public async Task<Mesh> CreateMeshAsync(IGeometry geometry, IEnumerable<IMaterial> materials)
		{
			return await Mesh.CreateAsync(this, geometry, materials);
		}

		public async Task<ExrLoader> CreateExrLoaderAsync()
		{
			return await ExrLoader.CreateAsync(this);
		}

		public async Task<Texture> CreateTextureAsync()
		{
			return await Texture.CreateAsync(this, null!);
		}

		public async Task<DataTexture> CreateDataTextureAsync()
		{
			return await DataTexture.CreateAsync(this);
		}

		public async Task<Object3D> CreateObject3DAsync()
		{
			return await Object3D.CreateAsync(this);
		}

		public async Task<Scene> CreateSceneAsync()
		{
			return await Scene.CreateAsync(this);
		}

		/// <summary>
		/// Releases only the object created by RegisterAsync. If RegisterAsync never ran, nothing
		/// is disposed.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (reference != null)
			{
				await reference.DisposeAsync();
			}
		}

		/// <summary>
		/// Loads the interop script as an ES module through the runtime's import, then calls its
		/// create export.
		/// </summary>
		public async Task RegisterAsync()
		{
			var module = await JSRuntime.InvokeAsync<IJSObjectReference>(
				identifier: "import", ["./_content/Three/js/three.interop.js"]);

			// Only the created object is kept and later disposed; the module reference is released
			// once it has served.
			reference = await module.InvokeAsync<IJSObjectReference>(identifier: "create");
			await module.DisposeAsync();
		}

		public async Task SetAsync(IThreeReference threeReference, string method, object value)
		{
			await SetAsync(threeReference.Reference, method, value);
		}

		/// <summary>
		/// Calls the interop set function with the target, the member name and the value. The call
		/// runs synchronously, and any value, including null, is forwarded unchanged.
		/// </summary>
		public async Task SetAsync(IJSObjectReference threeReference, string method, object value)
		{
			((IJSInProcessObjectReference)Reference).InvokeVoid("set", threeReference, method, value);

			await Task.CompletedTask;
		}

		public async Task SetDefaultUp(Vector3D axis)
		{
			await SetDefaultUp(axis.X, axis.Y, axis.Z);
		}

		public async Task SetDefaultUp(double x, double y, double z)
		{
			((IJSInProcessObjectReference)reference).InvokeVoid("setDefaultUp", x, y, z);

			await Task.CompletedTask;
		}

		/// <summary>
		/// The rotation order string goes to setRotation unchanged, after the three angles.
		/// </summary>
		public async Task SetRotationAsync(IThreeReference threeReference, double x, double y, double z, string order)
		{
			((IJSInProcessObjectReference)reference).InvokeVoid("setRotation", threeReference.Reference, x, y, z, order);

			await Task.CompletedTask;
		}

		/// <summary>
		/// A single factor becomes the same value on all three axes, so 2 is sent as 2, 2, 2.
		/// </summary>
		public async Task SetScaleAsync(IThreeReference threeReference, double scale)
		{
			((IJSInProcessObjectReference)reference).InvokeVoid("setScale", threeReference.Reference, scale, scale, scale);

			await Task.CompletedTask;
		}

		public async Task SetScaleAsync(IThreeReference threeReference, double x, double y, double z)
		{
			((IJSInProcessObjectReference)reference).InvokeVoid("setScale", threeReference.Reference, x, y, z);

			await Task.CompletedTask;
		}
	}
}
