namespace EarcutNet
{
    /// <summary>
    /// Implementation of Earcut polygon triangulation.
    /// See original implementation at https://github.com/mapbox/earcut
    /// </summary>
    public class Earcut
    {
        private class Node
        {
            /// <summary>
            /// Index of this vertex in the flat input coordinate list, used when emitting
            /// triangles.
            /// </summary>
            public int i { get; set; }

            public double x { get; set; }
            public double y { get; set; }

            /// <summary>
            /// Null until the z-order hash is computed for this node.
            /// </summary>
            public int? z { get; set; }

            // previous and next vertice nodes in a polygon ring
            public Node prev { get; set; }
            public Node next { get; set; }

            // previous and next nodes in z-order
            public Node prevZ { get; set; }
            public Node nextZ { get; set; }

            // indicates whether this is a steiner point
            public bool steiner { get; set; }
        }
    }
}
