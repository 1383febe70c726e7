/*
 * Export policy that asks for an edge connection on every slab and never marks one as free,
 * whatever slab is given.
 */
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.Custom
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
