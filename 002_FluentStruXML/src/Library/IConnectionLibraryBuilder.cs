/*
 * Starts an edge-connection type entry whose chain requires a Guid, then a name, then rigidity.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.EdgeConnection;

namespace Fluent.StruXML.Library
{
    public interface IConnectionLibraryBuilder
    {
        IGuidBuilder<INameBuilder<IEdgeConnectionRigidityBuilder>> AddEdgeConnectionType();
    }
}
