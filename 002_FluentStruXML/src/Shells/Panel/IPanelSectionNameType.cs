/*
 * Panel-section step that takes the name type, followed by the name size.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionNameType : IFluentInterface
    {
        IPanelSectionNameSize SectionNameType(string nameType);
    }
}
