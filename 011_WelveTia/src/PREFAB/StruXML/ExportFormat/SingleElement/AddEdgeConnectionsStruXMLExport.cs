/*
 * Decides how a slab's edge connections are exported: connections are added only when the slab's
 * plane is not vertical, and edges are always exported as free.
 */
using Common.Geometry;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.SingleElement {
    public class AddEdgeConnectionsStruXMLExport : IAddEdgeConnectionsStruXMLExport {
        public bool ShouldAddEdgeConnection(IElementDefinition<ICoverMark> slab) {
            return !slab.GetPlane().IsVerticalPlane();
        }

        public bool ShouldBeFree(IElementDefinition<ICoverMark> slab) {
            return true;
        }
    }
}
