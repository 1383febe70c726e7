/*
 * Section chain step that records the name code, then asks for the name type.
 */
using Fluent.StruXML.Common;


namespace Fluent.StruXML.Bars.Section.Interface
{
    public interface ISectionNameCode : IFluentInterface
    {
        ISectionNameType SectionNameCode(string nameCode);
    }
}
