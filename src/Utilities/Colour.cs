/*
 * Turns an RGB integer and an opacity into JavaScript-side line or mesh materials. Both kinds use
 * normal blending and depth testing.
 */
namespace ThreeCS.Utilities;

public sealed class Colour {
    public int Rgb { get; set; }
    public double Opacity { get; set; }
    private bool IsTransparent => Opacity < 1.0;

    /// <summary>
    /// lineWidth must be non-null, because reading Value on a null nullable throws
    /// InvalidOperationException.
    /// </summary>
    public async Task<LineBasicMaterial> GetLineBasicMaterialAsync(Three three, double? lineWidth) {
        return await LineBasicMaterial.CreateAsync(
            three,
            color: Rgb,
            linewidth: lineWidth!.Value,
            blending: Blending.NormalBlending,
            depthTest: true,
            opacity: Opacity,
            side: Side.FrontSide
        );
    }

    /// <summary>
    /// Mesh materials are double-sided so both faces render, while line materials use the front
    /// side only.
    /// </summary>
    public async Task<MeshBasicMaterial> GetMeshBasicMaterialAsync(Three three) {
        return await MeshBasicMaterial.CreateAsync(
           three,
           color: Rgb,
           map: null,
           blending: Blending.NormalBlending,
           depthTest: true,
           opacity: Opacity,
           side: Side.DoubleSide,
           transparent: false
        );
    }
}
