/*
 * Contract for turning imported contour, edge and rigidity records into domain contours, edges and
 * edge connections. A Quaternion, such as one ConvertGeometryToQuaternion derives from contours,
 * is passed to the contour, edge and clockwise helpers. Edge connections can be listed, cleared
 * through CleanEdgeConnections, or added to a library that hands back a Guid, and errors surface
 * through IErrorMessage.
 */
using System.Collections.Generic;
using Common.Geometry;
using Common.Interfaces;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using PribeDex.Interop.StruXml.Data;

namespace Domain.Converter.StruXML
{
    public interface IEdgeTypeConverter : IErrorMessage
    {
        Quaternion ConvertGeometryToQuaternion(List<Contour_type> contours);

        IEnumerable<IEdgeConnection> GetEdgeConnections();

        void CleanEdgeConnections();

        IEnumerable<IContour> CreateListOfContours(IEnumerable<Contour_type> contours, Quaternion quaternion);

        IEnumerable<IEdge> CreateListOfEdges(IReadOnlyList<Edge_type> edges, Quaternion quaternion);

        IEdge CreateEdge(Edge_type edge, Quaternion quaternion, Point3D placement);

        IEdgeConnection ConvertEdgeConnection(Rigidity_data_type2 propertiesEdgeConnection, string name);

        IEdgeConnection ConvertEdgeConnection(Rigidity_datalib_type2 propertiesEdgeConnection);

        System.Guid AddEdgeConnectionToLibraryGetLibraryGuid(IEdgeConnection edgeConnection);

        bool IsClockwise(Quaternion quaternion, Point_type_3d normalPoint, Point_type_3d xAxis);
    }
}
