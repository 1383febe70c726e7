/*
 * Section geometry step that combines outer-contour and hole steps, both of which return here,
 * until BuildSection returns to the panel.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Shells.Panel
{
    public interface IPanelSectionGeometryBuilder : IOuterGeometry<IPanelSectionGeometryBuilder>, IFluentInterface,
        IHoleBuilder<IPanelSectionGeometryBuilder>
    {
        IPanelBuilder BuildSection();
    }
}
