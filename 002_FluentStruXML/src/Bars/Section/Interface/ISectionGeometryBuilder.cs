using Fluent.StruXML.Common;

namespace Fluent.StruXML.Bars.Section.Interface
{
    /// <summary>
    /// After the section geometry: Build returns to the document.
    /// </summary>
    public interface ISectionGeometryBuilder :
        IBuilder<IFluentStruXML>
    {
    }
}
