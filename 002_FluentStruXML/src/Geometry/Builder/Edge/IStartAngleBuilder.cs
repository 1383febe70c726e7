/*
 * Arc step that takes the start angle and then returns the next builder.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Geometry.Builder.Edge
{
    public interface IStartAngleBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder StartAngle(double startAngle);
    }
}
