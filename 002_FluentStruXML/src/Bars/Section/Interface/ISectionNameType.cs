/*
 * Section chain step that records the name type before the name size.
 */
using Fluent.StruXML.Common;


namespace Fluent.StruXML.Bars.Section.Interface
{
    public interface ISectionNameType : IFluentInterface
    {
        ISectionNameSize SectionNameType(string nameType);
    }
}
