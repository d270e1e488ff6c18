namespace ThreeCS;

/// <summary>
/// <see href="https://threejs.org/docs/#api/en/constants/Materials"/>
/// </summary>
public enum Side
{
    /// <summary>
    /// Front-side rendering.
    /// </summary>
    FrontSide,

    /// <summary>
    /// Back-side rendering.
    /// </summary>
    BackSide,

    /// <summary>
    /// Both sides.
    /// </summary>
    DoubleSide
}
