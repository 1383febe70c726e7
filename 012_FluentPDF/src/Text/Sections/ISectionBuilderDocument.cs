using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Reference;

namespace FluentPDF.Text.Sections
{
    /// <summary>
    /// A section heading in the document flow: its text, style, action and destination name, then
    /// built or added at the current position.
    /// </summary>
    public interface ISectionBuilderDocument : ISectionBuilder<ISectionBuilderDocument>, ISectionTypeBuilder<ISectionBuilderDocument>,
        IActionBuilder<ISectionBuilderDocument>, IReferenceThisObject<ISectionBuilderDocument>, IAddHere
    {
        BlockElementAction Build();
    }
}
