/*
 * Section chain step that records the material type, then asks for the section type.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;


namespace Fluent.StruXML.Bars.Section.Interface
{
    public interface IMaterialType : IFluentInterface
    {
        ISectionType MaterialType(Fd_mat_type materialType);
    }
}
