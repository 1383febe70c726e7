/*
 * Arc step that takes the end angle and then returns the next builder.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface IEndAngleBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder EndAngle(double endAngle);
    }
}
