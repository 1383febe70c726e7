/*
 * Entry point that hands out either the reaction converter or the shell edge connection result
 * builder.
 */
using Domain.Services.StruXML.Builders;

namespace Domain.Services.StruXML
{
    public interface IStruXMLResultSelection
    {
        IStruXMLReactionConverter Reactions();
        IStruXMLShellEdgeConnectionsResult ShellsEdgeConnectionsResult();
    }
}
