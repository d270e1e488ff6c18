/*
 * A plain mutable holder for three single-precision coordinates, with no behaviour.
 */
using WELSAVEL.R2S.Core.DataTransfer;

namespace ThreeCS;

public sealed class Position
{
    public float X { get; set; }
    public float Y { get; set; }
    public float Z { get; set; }
}
