/*
 * Last naming step of a section; it records the name size, then opens the outer geometry contour.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Shells.Geometry;


namespace Fluent.StruXML.Bars.Section.Interface
{
    public interface ISectionNameSize : IFluentInterface
    {
        IOuterGeometry<ISectionGeometryBuilder> SectionNameSize(string nameSize);
    }
}
