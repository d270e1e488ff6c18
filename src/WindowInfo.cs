/*
 * Plain data holder for window size, position and device pixel ratio.
 */
namespace ThreeCS;

public sealed class WindowInfo {
    public float Width {get; set;}
    public float Height {get; set;}
    public float Left {get; set;}
    public float Top {get; set;}
    public double DevicePixelRatio {get; set;}
}
