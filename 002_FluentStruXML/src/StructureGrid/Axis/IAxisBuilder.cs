using Fluent.StruXML.Common;

namespace Fluent.StruXML.StructureGrid.Axis
{
    /// <summary>
    /// The last step of an axis: Build returns to the document.
    /// </summary>
    public interface IAxisBuilder : IBuilder<IFluentStruXML>
    {
    }
}
