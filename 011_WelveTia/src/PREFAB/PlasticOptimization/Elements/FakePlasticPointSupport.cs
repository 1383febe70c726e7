/*
 * Pairs a point support with an edge connection in one object, and the constructor stores both
 * references exactly as they are passed, with nothing derived from them.
 */
namespace PREFAB.PlasticOptimization.Elements
{
    public class FakePlasticPointSupport
    {
        internal Domain.Models.Dimension.Support.IPointSupport PointSupport;
        internal Domain.Models.Dimension.EdgeConnection.IEdgeConnection EdgeConnection;

        public FakePlasticPointSupport(Domain.Models.Dimension.Support.IPointSupport pointSupport, Domain.Models.Dimension.EdgeConnection.IEdgeConnection edgeConnection)
        {
            PointSupport   = pointSupport;
            EdgeConnection = edgeConnection;
        }
    }
}
