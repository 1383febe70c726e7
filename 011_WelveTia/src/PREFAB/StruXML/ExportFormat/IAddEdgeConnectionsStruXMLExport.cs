/*
 * Two per-slab decisions for StruXML export: whether to add an edge connection, and whether it is
 * free.
 */
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat
{
    public interface IAddEdgeConnectionsStruXMLExport
    {
        bool ShouldAddEdgeConnection(IElementDefinition<ICoverMark> slab);
        bool ShouldBeFree(IElementDefinition<ICoverMark> slab);
    }
}
