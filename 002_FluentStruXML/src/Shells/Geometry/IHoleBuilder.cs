/*
 * After the outer contour, adds zero or more hole contours, each of which returns here, until
 * BuildGeometry returns the owner.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;

namespace Fluent.StruXML.Shells.Geometry
{
    public interface IHoleBuilder<out TBuilder> : IFluentInterface
    {
        IContourBuilder<IHoleBuilder<TBuilder>> AddHole();
        TBuilder BuildGeometry();
    }
}
