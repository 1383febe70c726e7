using Fluent.StruXML.Common;

namespace Fluent.StruXML.Supports.Rigidity
{
    /// <summary>
    /// A predefined support group: its Guid and name, then the rigidity steps T.
    /// </summary>
    public interface IPredefinedSupportGroupBuilder<out T> :
        IGuidBuilder<INameBuilder<T>>,
        INameBuilder<T>
    {
    }
}
