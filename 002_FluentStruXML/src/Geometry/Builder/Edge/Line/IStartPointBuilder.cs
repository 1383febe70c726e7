/*
 * Line step that takes the 2D start point; the end point is required next.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Geometry.Builder.Edge.Line
{
    public interface IStartPointBuilder<out TBuilder> : IFluentInterface
    {
        IEndPointBuilder<TBuilder> StartPoint(double x, double y);
    }
}
