using Fluent.StruXML.Bars.Section.Interface;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;
using Fluent.StruXML.Shells.Geometry;

namespace Fluent.StruXML.Bars.Section
{
    /// <summary>
    /// Every step of the chain that the builder class implements, in order.
    /// </summary>
    public interface ISectionBuilder :
        IGuidBuilder<INameBuilder<IMaterialType>>,
        ISectionType,
        ISectionNameType,
        IOuterGeometry<ISectionGeometryBuilder>,
        ISectionNameSize,
        ISectionNameCode,
        INameBuilder<IMaterialType>,
        IMaterialType,
        ISectionGeometryBuilder,
        IHoleBuilder<ISectionGeometryBuilder>
    {
    }
}
