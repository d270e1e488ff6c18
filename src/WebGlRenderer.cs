/*
 * Creates a renderer through the base registration, then sets renderer properties by their
 * JavaScript names through Three.SetAsync. Each setter sends one property name and value to the
 * interop set function.
 */
using System.Threading.Tasks;

namespace ThreeCS
{
	public partial class WebGlRenderer : ThreeReference
	{
		/// <summary>
		/// Has no setter; the constructor assigns it.
		/// </summary>
		public override string TypeIdentifier { get; }

		public static async Task<WebGlRenderer> CreateAsync(
			Three three, bool alpha, bool antialias, bool preserveDrawingBuffer)
		{
			WebGlRenderer renderer = new WebGlRenderer(three);

			// The three flags are passed by position, so this order must match the order the
			// JavaScript function expects.
			await renderer.RegisterAsync(alpha, antialias, preserveDrawingBuffer);
			return renderer;
		}

		public async Task SetAutoClearAsync(bool shouldAutoClear)
		{
			await Three.SetAsync(this, "autoClear", shouldAutoClear);
		}

		/// <summary>
		/// A null value is not filtered out and is sent to the set call as it is.
		/// </summary>
		public async Task SetGammaFactorAsync(double? gammaFactor)
		{
			await Three.SetAsync(this, "gammaFactor", gammaFactor);
		}

		public async Task SetToneMappingExposureAsync(double? toneMappingExposure)
		{
			await Three.SetAsync(this, "toneMappingExposure", toneMappingExposure);
		}
	}
}
