/*
 * Panel-section step that takes the name, followed by the material type.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionNameBuilder : IFluentInterface
    {
        IPanelSectionMaterialType SetName(string name);
    }
}
