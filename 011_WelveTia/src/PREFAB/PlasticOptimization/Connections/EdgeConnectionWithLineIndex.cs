/*
 * Pairs an edge connection with an integer line index; both are set once in the constructor and
 * exposed through get-only properties.
 */
using Domain.Models.Dimension.EdgeConnection;

namespace PREFAB.PlasticOptimization.Connections
{
    public class EdgeConnectionWithLineIndex
    {
        public IEdgeConnection EdgeConnection { get; }
        public int LineIndex { get; }

        public EdgeConnectionWithLineIndex(IEdgeConnection edgeConnection, int lineIndex)
        {
            EdgeConnection = edgeConnection;
            LineIndex = lineIndex;
        }
    }
}
