/*
 * Collects edges into a contour. AddLine and AddArc each open a typed chain that ends in an
 * edge-connection step, and that step returns here. BuildContour hands back the owning builder.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Edge;
using Fluent.StruXML.Geometry.Builder.Edge.Circle;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Builder.Edge.Line;

namespace Fluent.StruXML.Geometry.Builder.Contour
{
    public interface IContourBuilder<out TBuilder> : IFluentInterface
    {
        IStartPointBuilder<TBuilder> AddLine();

        ICircleBuilder<TBuilder> AddCircle();

        ICenterBuilder<IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>>
            AddArc();

        TBuilder BuildContour();
    }
}
