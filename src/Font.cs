using Microsoft.JSInterop;

namespace ThreeCS
{
    /// <summary>
    /// Wrapper class around a <c>THREE.Font</c> JavaScript object.
    /// Provides access to <see cref="GenerateShapesAsync"/> which converts text
    /// into shapes using the typeface.
    /// </summary>
    public class Font : ThreeReference
    {
        public Font(Three three) : base(three)
        {
            TypeIdentifier = nameof(Font);
        }

        /// <inheritdoc />
        public override string TypeIdentifier { get; }

        public static Font FromReference(Three three, IJSObjectReference reference) => new Font(three) { Reference = reference };

        /// <summary>
        /// Generates the shapes that correspond to the given text string and size.
        /// </summary>
        /// <param name="text">The text to convert into shapes.</param>
        /// <param name="size">The size of the text.</param>
        public async Task<Object3D> GenerateShapesAsync(string text, int size)
        {
            // The returned JS object is wrapped rather than copied into C#, so the shapes stay on
            // the JS side and are reached only through the wrapper.
            var objJSRef = await Reference.InvokeAsync<IJSObjectReference>("generateShapes", text, size);

            // Wrapping through FromReference ties the new object to the same Three instance that
            // owns this font.
            return Object3D.FromReference(Three, objJSRef);
        }
    }
}
