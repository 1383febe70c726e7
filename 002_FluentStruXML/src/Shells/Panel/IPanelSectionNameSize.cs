/*
 * Panel-section step that takes the name size, followed by the section's outer geometry.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionNameSize : IFluentInterface
    {
        IOuterGeometry<IPanelSectionGeometryBuilder> SectionNameSize(string nameSize);
    }
}
