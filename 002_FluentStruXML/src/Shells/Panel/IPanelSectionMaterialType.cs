/*
 * Panel-section step that chooses an Fd_mat_type; the section type is required next.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionMaterialType : IFluentInterface
    {
        IPanelSectionType MaterialType(Fd_mat_type materialType);
    }
}
