/*
 * Forks the chain: PredefinedType goes to group support building, and CustomRigidity goes to the
 * caller-chosen builder.
 */
using Fluent.StruXML.Supports.Rigidity;

namespace Fluent.StruXML.Supports.Rigidity
{
    public interface IConnectionTypeBuilder<out TCustomRigidityBuilder>
    {
        IGroupSupportBuilder PredefinedType();
        TCustomRigidityBuilder CustomRigidity();
    }
}
