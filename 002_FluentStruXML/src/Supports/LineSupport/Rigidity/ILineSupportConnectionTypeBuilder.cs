using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.LineSupport.Rigidity
{
    /// <summary>
    /// A line support takes a predefined group or a custom rigidity.
    /// </summary>
    public interface ILineSupportConnectionTypeBuilder :
        IConnectionTypeBuilder<ILineSupportRigidityBuilder>
    {
    }
}
