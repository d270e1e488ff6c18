/*
 * Plain data holder for a plane given by a normal and a constant.
 */
namespace ThreeCS
{
    public sealed class Plane
    {
        public Position Normal { get; set; }
        public float Constant { get; set; }
    }
}
