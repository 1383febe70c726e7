
namespace Fluent.StruXML.Supports.Rigidity
{
    /// <summary>
    /// The stiffness and plastic-limit steps of a rigidity, each returning T.
    /// </summary>
    public interface IRigidityBuilder<out T> :
        IMotionBuilder<T>,
        IRotationBuilder<T>
    {
    }
}
