using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.PointSupport.Rigidity
{
    /// <summary>
    /// A point support takes a predefined group or a custom rigidity.
    /// </summary>
    public interface IPointSupportConnectionTypeBuilder :
        IConnectionTypeBuilder<IPointSupportRigidityBuilder>
    {
    }
}
