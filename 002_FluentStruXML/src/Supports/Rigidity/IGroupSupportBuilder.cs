using Fluent.StruXML.Common;

namespace Fluent.StruXML.Supports.Rigidity
{
    /// <summary>
    /// Refers a support to a predefined group by its Guid, then Build returns to the document.
    /// </summary>
    public interface IGroupSupportBuilder :
        IGuidBuilder<IBuilder<IFluentStruXML>>,
        IBuilder<IFluentStruXML>
    {
    }
}
