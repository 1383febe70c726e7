/*
 * Starts the outer contour; finishing it leads to the hole steps and then to the caller's builder.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;

namespace Fluent.StruXML.Shells.Geometry
{
    public interface IOuterGeometry<out TBuilder> : IFluentInterface
    {
        IContourBuilder<IHoleBuilder<TBuilder>> OuterGeometry();
    }
}
