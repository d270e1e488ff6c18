using Microsoft.JSInterop;

namespace ThreeCS
{
    /// <summary>
    /// Allows access to three.js typed reference.
    /// </summary>
    public interface IThreeReference
    {
        /// <summary>Gets the IJS Object reference.</summary>
        IJSObjectReference Reference { get; }
    }
}
