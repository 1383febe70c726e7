/*
 * Panel-section step that takes the name code, followed by the name type.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionNameCode : IFluentInterface
    {
        IPanelSectionNameType SectionNameCode(string nameCode);
    }
}
