/*
 * Mirrors a JavaScript scene object from C#. A private list tracks the children added here, and
 * each Add or Remove makes the JS call first, then updates that list. The bulk overloads rent a
 * pooled array of references for one interop call and return it in finally. Transform setters go
 * through the Three helper. The world matrix and its inverse are cached only when
 * UpdateMatrixWorld or SyncMatrixWorld reads them back from JS.
 */
using System.Buffers;
using System.Numerics;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS;

public abstract partial class Object3DBase : ThreeReference, IObject3D {
	
	private readonly List<IThreeReference> _threeItems = new List<IThreeReference>();
	private List<IThreeReference> ThreeItems => this._threeItems;

	private readonly  ILayers _layers;
	public virtual ILayers Layers => _layers;
	
	public Matrix4x4 MatrixWorld { get; private set; }
	
	public Matrix4x4 MatrixWorldInverse { get; private set; }
	
	public async Task Add(IThreeReference item)
	{
		((IJSInProcessObjectReference)Reference).InvokeVoid("add", item.Reference);
		// The item is recorded only after the JS call returns, so an exception there leaves the
		// list unchanged.
		ThreeItems.Add(item);
		await Task.CompletedTask;
	}

	public async Task Add(IEnumerable<IThreeReference> items, int count)
	{
		// Rent may return an array longer than count, so the JS call is given i, the number of
		// slots actually filled.
		var references = ArrayPool<IJSObjectReference>.Shared.Rent(count);
		try
		{
			var i = 0;
			foreach (var item in items)
			{
				if(i == count) break;
				// Items without a reference are skipped and don't use up count; for example, count
				// 3 over a, b (no reference), c, d sends a, c and d.
				if (item.Reference != null)
				{
					references[i++] = item.Reference;
					ThreeItems.Add(item);
				}
			}

			// When nothing was collected, as with count 0, no JS call is made.
			if (i > 0)
			{
				((IJSInProcessObjectReference)Three.Reference).InvokeVoid("add", Reference, references, i);
			}
			await Task.CompletedTask;
		}
		finally
		{
			ArrayPool<IJSObjectReference>.Shared.Return(references);
		}
	}

	public async Task Add(params IThreeReference[] items)
	{
		
		if (items == null)
		{
			return;
		}
		await Add(items, items.Length);
	}

	public async Task Remove(IThreeReference? item)
	{
		if (item != null)
		{
			try
			{
				((IJSInProcessObjectReference)Reference).InvokeVoid("remove", item.Reference);
				// Matches by reference and drops every duplicate entry of the item, not just the
				// first.
				ThreeItems.RemoveAll(child => child == item);
			}
			catch(JSException ex)
			{
				// A failed JS removal is only logged, and the item stays in the list.
				Console.WriteLine(ex);
			}
            
            await Task.CompletedTask;
		}
	}

	public async Task Remove(IList<IThreeReference> items,int count)
	{
		var references = ArrayPool<IJSObjectReference>.Shared.Rent(count);
		try
		{
			var i = 0;
			foreach (var item in items)
			{
				if(i == count) break;
				references[i++] = item.Reference;
			}
			((IJSInProcessObjectReference)Three.Reference).InvokeVoid("remove", Reference, references, count);
			// Only the i filled slots are used, since the rest of the pooled array may hold other
			// data.
			var removed = new HashSet<IJSObjectReference>(references.Take(i));
			ThreeItems.RemoveAll(child => removed.Contains(child.Reference));
			await Task.CompletedTask;
		}
		finally
		{
			ArrayPool<IJSObjectReference>.Shared.Return(references);
		}
	}
	
	public async Task Remove(params IThreeReference[] items)
	{
		
		if (items == null)
		{
			return;
		}
		await Remove(items, items.Length);
	}
	
	public async Task Clear()
	{
		await Remove(this.ThreeItems, this.ThreeItems.Count);
		// Empties the list even when some entries' references were not matched above.
		this.ThreeItems.Clear();
	}
	
	public async Task SetRenderOrder(double renderOrder)
	{
		await Three.SetAsync(this, "renderOrder", renderOrder);
	}

	public async Task<Vector3D> GetPosition()
	{
		var pos = await Three.GetAsync<Position>(this, "position");
		return new Vector3D(pos.X, pos.Y, pos.Z);
	}

	public void SetPosition(Vector3D vector)
	{
		SetPosition(vector.X, vector.Y, vector.Z);
	}
	
	public async Task LookAt(double x, double y, double z)
	{
		await Reference.InvokeVoidAsync("lookAt", x, y, z);
		// lookAt only turns the object, so the world matrix is updated, then re-read, for
		// MatrixWorld and MatrixWorldInverse to reflect the new orientation.
		await UpdateMatrixWorld(false);
	}

	public async Task RotateAboutPoint(Vector3D point, Vector3D axis, double angle)
	{
		// The point and the axis are serialized as plain objects with lowercase x, y and z
		// members.
		await Three.Reference.InvokeVoidAsync("rotateAboutPoint", Reference, new
		{
			x = point.X,
			y = point.Y,
			z = point.Z
		}, new
		{
			x = axis.X,
			y = axis.Y,
			z = axis.Z
		}, angle);
	}

	public async Task RotateX(double rad)
	{
		await Reference.InvokeVoidAsync("rotateX", rad);
	}

	public async Task RotateY(double rad)
	{
		await Reference.InvokeVoidAsync("rotateY", rad);

	}

	public async Task RotateZ(double rad)
	{
		await Reference.InvokeVoidAsync("rotateZ", rad);

	}

	public async Task SetRotation(Vector3D rotation, string order = "XYZ")
	{
		await SetRotation(rotation.X, rotation.Y, rotation.Z, order);
	}

	public async Task SetRotation(double x, double y, double z, string order = "XYZ")
	{
		await Three.SetRotationAsync(this, x, y, z, order);
	}
	
	public async Task SetScale(double scale)
	{
		await Three.SetScaleAsync(this, scale);
	}
	
	public async Task SetScale(double x, double y, double z)
	{
		await Three.SetScaleAsync(this, x, y, z);
	}

	public async Task SyncMatrixWorld()
	{
		var elements = await Three.GetAsync<float[]>(this, "matrixWorld.elements");
		this.MatrixWorld = CreateMatrixFromElements(elements);
		// Invert fails on a singular matrix, for example one with a zero scale. MatrixWorld then
		// holds the new value while MatrixWorldInverse keeps the old one, and the exception is
		// thrown.
		if (Matrix4x4.Invert(this.MatrixWorld, out Matrix4x4 invert))
		{
			this.MatrixWorldInverse = invert;
		}
		else
		{
			throw new InvalidOperationException("Could not invert matrix");
		}
	}

	private Matrix4x4 _copyMatrix;
	private Matrix4x4 _copyMatrixWorld;

	public virtual async Task UpdateMatrixWorld(bool force)
	{
		// The JS recompute is awaited first, so the read-back in SyncMatrixWorld sees the updated
		// matrix rather than the previous one.
		await Reference.InvokeVoidAsync("updateMatrixWorld", force);
		await SyncMatrixWorld();
		
	}

}
