/*
 * Gives access to StruXML results: the injected reaction converter comes back as the same instance
 * on every call, while the shell edge connections result is resolved from the IoC container each
 * time it is asked for.
 */
using Common.InversionOfControl.Base;
using Domain.Services.StruXML;
using Domain.Services.StruXML.Builders;

namespace WelveTia.Implementations.Domain.Services.StruXML;

public class StruXMLResultSelection : IStruXMLResultSelection
{
    private readonly IStruXMLReactionConverter struXMLReactionConverter;

    public StruXMLResultSelection(IStruXMLReactionConverter struXMLReactionConverter)
    {
        this.struXMLReactionConverter = struXMLReactionConverter;
    }
    public IStruXMLReactionConverter Reactions()
    {
        return struXMLReactionConverter;
    }

    public IStruXMLShellEdgeConnectionsResult ShellsEdgeConnectionsResult()
    {
        return IoC.Get<IStruXMLShellEdgeConnectionsResult>();
    }
}
