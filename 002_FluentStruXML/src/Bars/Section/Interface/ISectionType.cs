/*
 * Section chain step that records the section type, then asks for the name code.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;


namespace Fluent.StruXML.Bars.Section.Interface
{
    public interface ISectionType : IFluentInterface
    {
        ISectionNameCode SectionType(Sectiontype type);
    }
}
