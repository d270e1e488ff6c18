/*
 * Lists the vertical alignment options, top, middle and bottom, in that order.
 */
namespace ThreeCS
{
    public enum VerticalAlign
    {
        Top,
        Middle,
        Bottom
    }
}
