/*
 * Builds a full-circle edge in two steps. Center creates the edge with its center as the only
 * point. Radius sets the radius, appends the edge to the shared contour and passes the edge to an
 * edge-connection step.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.Circle
{
    public class CircleBuilder<TBuilder> : ICircleBuilder<TBuilder>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly Geometry.Contour.Contour contour;

        private Geometry.Contour.Edge edge;

        public CircleBuilder(IContourBuilder<TBuilder> contourBuilder, Geometry.Contour.Contour contour)
        {
            this.contourBuilder = contourBuilder;
            this.contour = contour;
        }

        public IRadiusBuilder<IEdgeConnectionBuilder<TBuilder>> Center(double x, double y)
        {
            edge = new Geometry.Contour.Edge
            {
                EdgeType = Geometry.Contour.EdgeType.Circle
            };

            edge.Points.Add(new Point2D(x, y));

            return this;
        }

        /// <summary>
        /// The contour is changed only here, so a chain stopped after Center adds nothing; calling
        /// Center again replaces the pending edge before it is added.
        /// </summary>
        public IEdgeConnectionBuilder<TBuilder> Radius(double radius)
        {
            edge.Radius = radius;
            contour.Edges.Add(edge);

            return new EdgeConnectionBuilder<TBuilder>(contourBuilder, edge);
        }
    }
}
