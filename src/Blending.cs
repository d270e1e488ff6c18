namespace ThreeCS
{
    /// <summary>
    /// Blending modes of a material.
    /// <see href="https://threejs.org/docs/index.html#api/en/constants/Materials"/>
    /// </summary>
    public enum Blending
    {
        /// <summary>
        /// Members map by position to the three.js blending constants, so the order must not
        /// change.
        /// </summary>
        NoBlending,
        NormalBlending,
        AdditiveBlending,
        SubtractiveBlending,
        MultiplyBlending,
        CustomBlending
    }
}
