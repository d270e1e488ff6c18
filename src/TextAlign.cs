/*
 * Lists the horizontal text alignment options: left, center, right and justified.
 */
namespace ThreeCS
{
    public enum TextAlign
    {
        Left, Center, Right, Justify
    }
}
