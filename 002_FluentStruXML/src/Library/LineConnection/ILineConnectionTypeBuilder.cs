using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.EdgeConnection;

namespace Fluent.StruXML.Library.LineConnection
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ILineConnectionTypeBuilder :
        IGuidBuilder<INameBuilder<IEdgeConnectionRigidityBuilder>>,
        INameBuilder<IEdgeConnectionRigidityBuilder>
    {
    }
}
