using Fluent.StruXML.Library.LineConnection;

namespace Fluent.StruXML.Shells.EdgeConnection
{
    /// <summary>
    /// The last step of a custom rigidity: motions, rotations, plastic limits, detach and friction, then Build.
    /// </summary>
    public interface IEdgeConnectionRigidityBuilder :
        IFrictionConnectionBuilder<IEdgeConnectionRigidityBuilder>
    {
    }
}
