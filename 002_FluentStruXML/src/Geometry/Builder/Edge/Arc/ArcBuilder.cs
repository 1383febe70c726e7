/*
 * Builds an arc edge in a fixed order set by the nested return interfaces. Center creates the edge
 * and stores the center as its first point. Radius and StartAngle fill in fields, and EndAngle
 * completes the edge, appends it to the shared contour and moves on to an edge-connection step for
 * that same edge.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Geometry.Builder.Edge.Arc
{
    public class ArcBuilder<TBuilder> : IArcBuilder<TBuilder>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly Geometry.Contour.Contour contour;

        private Geometry.Contour.Edge edge;

        public ArcBuilder(IContourBuilder<TBuilder> contourBuilder, Geometry.Contour.Contour contour)
        {
            this.contourBuilder = contourBuilder;
            this.contour = contour;
        }


        /// <summary>
        /// Must run first, because Radius, StartAngle and EndAngle all write to the edge created
        /// here; calling it again starts a fresh edge and drops the pending one.
        /// </summary>
        public IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>> Center(double x, double y)
        {
            edge = new Geometry.Contour.Edge
            {
                EdgeType = Geometry.Contour.EdgeType.Arc
            };

            edge.Points.Add(new Point2D(x, y));

            return this;
        }

        public IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>> Radius(double radius)
        {
            edge.Radius = radius;

            return this;
        }

        public IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>> StartAngle(double startAngle)
        {
            edge.StartAngle = startAngle;

            return this;
        }

        public IEdgeConnectionBuilder<TBuilder> EndAngle(double endAngle)
        {
            edge.EndAngle = endAngle;
            // The edge joins the contour only at this point, so a chain abandoned before EndAngle
            // leaves the contour unchanged.
            contour.Edges.Add(edge);

            return new EdgeConnectionBuilder<TBuilder>(contourBuilder, edge);
        }
    }
}
