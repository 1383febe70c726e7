/*
 * Pairs an edge connection with a display color, white by default, and a mutable tally of
 * horizontal, vertical and other counts.
 */
using Domain.Models.Dimension.EdgeConnection;

namespace PREFAB.Print.Tables.EdgeConnections {
    public class EdgeConnectionTableInformation {
        public IEdgeConnection EdgeConnection { get; set; }
        public string Color    { get; set; } = "#FFFFFF";
        public EdgeConnectionCounts Counts { get; set; } = new EdgeConnectionCounts();
    }
    public class EdgeConnectionCounts {
        public int Horizontal;
        public int Vertical;
        public int Other;
    }
}
