/*
 * Panel-section step that chooses a Sectiontype; the name code is required next.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionType : IFluentInterface
    {
        IPanelSectionNameCode SectionType(Sectiontype type);
    }
}
