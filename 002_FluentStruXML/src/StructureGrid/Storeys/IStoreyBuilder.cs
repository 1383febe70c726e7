using Fluent.StruXML.Common;

namespace Fluent.StruXML.StructureGrid.Storeys
{
    /// <summary>
    /// The last step of a storey: Build returns to the document.
    /// </summary>
    public interface IStoreyBuilder : IBuilder<IFluentStruXML>
    {
    }
}
