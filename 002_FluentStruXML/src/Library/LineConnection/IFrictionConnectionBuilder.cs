/*
 * Friction step of a line connection. It also exposes rigidity, motion, detach and rotation steps,
 * plus a Build call that returns IFluentStruXML.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Supports.Common;
using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Library.LineConnection
{
    public interface IFrictionConnectionBuilder<out T> : IRigidityBuilder<T>, IMotionBuilder<T>, IBuilder<IFluentStruXML>, IFluentInterface, IDetachBuilder<T>, IRotationBuilder<T>
    {
        T Friction(double friction);
    }
}
