using Fluent.StruXML.Library.LineConnection;

namespace Fluent.StruXML.Supports.LineSupport.Rigidity
{
    /// <summary>
    /// The last step of a custom rigidity: motions, rotations, plastic limits, detach and friction, then Build.
    /// </summary>
    public interface ILineSupportRigidityBuilder :
        IFrictionConnectionBuilder<ILineSupportRigidityBuilder>
    {
    }
}
