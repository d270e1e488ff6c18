// The other halves of the partial loaders: their constructors and the members that the first
// halves call.
namespace ThreeCS.Loaders
{
    public partial class ExrLoader { public ExrLoader(Three three) : base(three) { TypeIdentifier = nameof(ExrLoader); } }

    public partial class FBXLoader { public FBXLoader(Three three) : base(three) { TypeIdentifier = nameof(FBXLoader); } }

    public partial class FontLoader { public FontLoader(Three three) : base(three) { TypeIdentifier = nameof(FontLoader); } }

    public partial class GLTFLoader { public GLTFLoader(Three three) : base(three) { TypeIdentifier = nameof(GLTFLoader); } }

    public partial class SvgLoader { public SvgLoader(Three three) : base(three) { TypeIdentifier = nameof(SvgLoader); } }

    public partial class TextureLoader { public TextureLoader(Three three) : base(three) { } }

    public partial class ModelLoaderProgress
    {
        public ModelLoaderProgress(Action<Scene, string> onComplete)
        {
            this.onComplete = onComplete;
        }

        /// <summary>
        /// The last progress reported by the current load, in percent.
        /// </summary>
        public decimal Progress { get; private set; }

        public void Report(decimal value) => Progress = value;

        /// <summary>
        /// Ends the current load: the error is null when the model arrived in Scene.
        /// </summary>
        public void Complete(string error) => onComplete(Scene, error);
    }
}
