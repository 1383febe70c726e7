/*
 * Arc step that takes the radius and then returns the next builder.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface IRadiusBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder Radius(double radius);
    }
}
