/*
 * Supplies constructors and small interop members for the C# wrappers around three.js objects.
 * Every wrapper takes the shared Three instance, many set TypeIdentifier to their own class name,
 * and the types with layers build a Layers bound to themselves. The synchronous members cast
 * Reference to IJSInProcessObjectReference, which needs in-process WebAssembly interop, and call
 * dotted paths such as "position.set" on a member of the script object. OnRegistered lets
 * Object3DBase finish its construction once the script object exists, and FromReference wraps an
 * existing script object instead of registering a new one.
 */
using System.Numerics;
using Microsoft.JSInterop;
using WELSAVEL.R2S.Core.DataTransfer;

// The other halves of the partial wrappers: their constructors and the members that the first
// halves call.
namespace ThreeCS
{
    public abstract partial class ThreeReference
    {
        protected ThreeReference(Three three)
        {
            this.three = three;
        }

        /// <summary>
        /// Runs once RegisterAsync has set Reference.
        /// </summary>
        protected virtual Task OnRegistered() => Task.CompletedTask;

        /// <summary>
        /// Adopts a reference made elsewhere, without registering a new object.
        /// </summary>
        protected void SetReference(IJSObjectReference? reference) => Reference = reference!;

        /// <summary>
        /// Releases the interop handle held in Reference; calls made through that handle afterwards
        /// throw ObjectDisposedException.
        /// </summary>
        public virtual async ValueTask DisposeAsync() => await Reference.DisposeAsync();

        /// <summary>
        /// Loads the image at the uri into this texture and makes it the material's map, then gives
        /// the background mesh the background material and calls the tile manager's imageLoaded.
        /// A cancelled token keeps an image that has not arrived yet from being applied.
        /// </summary>
        protected void SetImageFromUri(object tileManagerReference, IMaterial material, Mesh backgroundMesh,
            IMaterial backgroundMaterial, Uri uri, CancellationToken ct)
        {
            // The tile manager's setImage is invoked synchronously and returns a handle to the
            // pending load; a null backgroundMesh or backgroundMaterial is passed on as null
            // through the ?. operators.
            var load = ((IJSInProcessObjectReference)Three.Reference).Invoke<IJSInProcessObjectReference>("setImage",
                tileManagerReference, Reference, material.Reference, backgroundMesh?.Reference, backgroundMaterial?.Reference, uri.ToString());
            // With the default token the callback never runs; if ct is already cancelled, Register
            // runs cancel at once, before anything else can happen.
            ct.Register(() => load.InvokeVoid("cancel"));
        }
    }

    public abstract partial class Object3DBase
    {
        protected Object3DBase(Three three) : base(three)
        {
            _layers = new Layers(this);
        }

        /// <summary>
        /// Ties registration to construction, so every subclass's CompleteConstructionAsync
        /// override runs after RegisterAsync has set Reference.
        /// </summary>
        protected override Task OnRegistered() => CompleteConstructionAsync();

        /// <summary>
        /// Runs once the script object exists; a camera syncs its matrices here.
        /// </summary>
        public virtual Task CompleteConstructionAsync() => Task.CompletedTask;

        /// <summary>
        /// new hides the ValueTask-returning base method rather than overriding it, so which one
        /// runs depends on the static type; either one releases only Reference.
        /// </summary>
        public new virtual async Task DisposeAsync() => await Reference.DisposeAsync();

        /// <summary>
        /// three.js keeps its elements column-major, so they fill the rows of a Matrix4x4, whose
        /// row-vector convention puts the translation in M41..M43.
        /// </summary>
        public static Matrix4x4 CreateMatrixFromElements(float[] e) => new Matrix4x4(
            e[0], e[1], e[2], e[3], e[4], e[5], e[6], e[7], e[8], e[9], e[10], e[11], e[12], e[13], e[14], e[15]);

        /// <summary>
        /// Runs in-process and returns before the caller goes on, so a later awaited read already
        /// sees the new position.
        /// </summary>
        public void SetPosition(double x, double y, double z) =>
            ((IJSInProcessObjectReference)Reference).InvokeVoid("position.set", x, y, z);

        /// <summary>
        /// Forwards the vector's components to the LookAt(x, y, z) overload.
        /// </summary>
        public async Task LookAt(Vector3D vector) => await LookAt(vector.X, vector.Y, vector.Z);
    }

    public partial class Layers
    {
        public Layers(IThreeReference object3d)
        {
            this.object3d = object3d;
        }

        /// <summary>
        /// Reads the owner's Reference at call time; Set(2) makes three.js set the mask to 1
        /// &lt;&lt; 2 = 4, the value the tests read back.
        /// </summary>
        public void Set(int layer) => ((IJSInProcessObjectReference)object3d.Reference).InvokeVoid("layers.set", layer);
    }

    public partial class Object3D
    {
        public Object3D(Three three) : base(three) { }

        /// <summary>
        /// Sets Reference in the initializer, wrapping a script object made elsewhere instead of
        /// registering a new one.
        /// </summary>
        public static Object3D FromReference(Three three, IJSObjectReference reference) => new Object3D(three) { Reference = reference };
    }

    public partial class Scene { public Scene(Three three) : base(three) { } }

    public partial class Mesh { public Mesh(Three three) : base(three) { } }

    public partial class PerspectiveCamera { public PerspectiveCamera(Three three) : base(three) { } }

    public partial class OrthographicCamera { public OrthographicCamera(Three three) : base(three) { } }

    public partial class Sprite { public Sprite(Three three) : base(three) { } }

    public partial class Shape
    {
        public Shape(Three three) : base(three) { }

        /// <summary>
        /// Same pattern as Object3D.FromReference: the shape wraps an existing script object.
        /// </summary>
        public static Shape FromReference(Three three, IJSObjectReference reference) => new Shape(three) { Reference = reference };
    }

    public partial class BufferGeometry
    {
        public BufferGeometry(Three three) : base(three) { TypeIdentifier = nameof(BufferGeometry); }
    }

    public partial class BoxGeometry { public BoxGeometry(Three three) : base(three) { TypeIdentifier = nameof(BoxGeometry); } }

    public partial class CircleGeometry { public CircleGeometry(Three three) : base(three) { TypeIdentifier = nameof(CircleGeometry); } }

    public partial class ConeGeometry { public ConeGeometry(Three three) : base(three) { TypeIdentifier = nameof(ConeGeometry); } }

    public partial class CylinderGeometry { public CylinderGeometry(Three three) : base(three) { TypeIdentifier = nameof(CylinderGeometry); } }

    public partial class PlaneGeometry { public PlaneGeometry(Three three) : base(three) { } }

    public partial class RingGeometry { public RingGeometry(Three three) : base(three) { } }

    public partial class SphereGeometry { public SphereGeometry(Three three) : base(three) { } }

    public partial class ShapeGeometry { public ShapeGeometry(Three three) : base(three) { } }

    public partial class MeshBasicMaterial { public MeshBasicMaterial(Three three) : base(three) { } }

    public partial class DataTexture
    {
        public DataTexture(Three three) : base(three) { TypeIdentifier = nameof(DataTexture); }

        /// <summary>
        /// Uses this texture as the image target; with the default ct the load cannot be cancelled.
        /// </summary>
        public void SetImage(object tileManagerReference, IMaterial material, Mesh backgroundMesh, IMaterial backgroundMaterial, Uri uri, CancellationToken ct = default)
            => SetImageFromUri(tileManagerReference, material, backgroundMesh, backgroundMaterial, uri, ct);
    }

    public partial class WrappedTextTexture
    {
        public WrappedTextTexture(Three three) : base(three) { TypeIdentifier = nameof(WrappedTextTexture); }

        /// <summary>
        /// Same as DataTexture.SetImage, with this wrapped text texture as the target.
        /// </summary>
        public void SetImage(object tileManagerReference, IMaterial material, Mesh backgroundMesh, IMaterial backgroundMaterial, Uri uri, CancellationToken ct = default)
            => SetImageFromUri(tileManagerReference, material, backgroundMesh, backgroundMaterial, uri, ct);
    }

    public partial class Frustum { public Frustum(Three three) : base(three) { TypeIdentifier = nameof(Frustum); } }

    public partial class Raycaster
    {
        public Raycaster(Three three) : base(three)
        {
            // Raycaster is not an Object3DBase, so it builds its own Layers bound to itself, which
            // lets raycaster.Layers.Set work just as it does on an object.
            _layers = new Layers(this);
        }
    }

    public partial class WebGlRenderer { public WebGlRenderer(Three three) : base(three) { TypeIdentifier = nameof(WebGlRenderer); } }

    public partial class AmbientLight { public AmbientLight(Three three) : base(three) { TypeIdentifier = nameof(AmbientLight); } }

    public partial class DirectionalLight { public DirectionalLight(Three three) : base(three) { TypeIdentifier = nameof(DirectionalLight); } }

    public partial class PointLight { public PointLight(Three three) : base(three) { } }

    public partial class SpotLight { public SpotLight(Three three) : base(three) { } }

    public partial class AxesHelper { public AxesHelper(Three three) : base(three) { TypeIdentifier = nameof(AxesHelper); } }

    public partial class BoxHelper { public BoxHelper(Three three) : base(three) { TypeIdentifier = nameof(BoxHelper); } }
}
