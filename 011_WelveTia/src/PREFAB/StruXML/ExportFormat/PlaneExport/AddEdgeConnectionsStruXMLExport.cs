/*
 * Answers the plane export's edge-connection questions with fixed values: every slab gets an edge
 * connection, and no slab is marked free, whatever is passed.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class AddEdgeConnectionsStruXMLExport : IAddEdgeConnectionsStruXMLExport
    {
        public bool ShouldAddEdgeConnection(IElementDefinition<ICoverMark> slab)
        {
            return true;
        }

        public bool ShouldBeFree(IElementDefinition<ICoverMark> slab)
        {
            return false;
        }
    }
}
