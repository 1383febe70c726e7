/*
 * Arc step that takes a 2D center point and then returns the next builder.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface ICenterBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Center(double x, double y);
    }
}
