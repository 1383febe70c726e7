// The line step of a contour, called from ContourBuilder.AddLine.
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;

namespace Fluent.StruXML.Geometry.Builder.Edge.Line
{
    /// <summary>
    /// Builds a line edge from StartPoint and EndPoint; like the arc, it joins the contour only at
    /// the last step.
    /// </summary>
    public class LineBuilder<TBuilder> : IStartPointBuilder<TBuilder>, IEndPointBuilder<TBuilder>
    {
        private readonly IContourBuilder<TBuilder> contourBuilder;
        private readonly Geometry.Contour.Contour contour;

        private Geometry.Contour.Edge edge;

        public LineBuilder(IContourBuilder<TBuilder> contourBuilder, Geometry.Contour.Contour contour)
        {
            this.contourBuilder = contourBuilder;
            this.contour = contour;
        }

        public IEndPointBuilder<TBuilder> StartPoint(double x, double y)
        {
            edge = new Geometry.Contour.Edge
            {
                EdgeType = Geometry.Contour.EdgeType.Line
            };

            edge.Points.Add(new Point2D(x, y));

            return this;
        }

        public IEdgeConnectionBuilder<TBuilder> EndPoint(double x, double y)
        {
            edge.Points.Add(new Point2D(x, y));
            contour.Edges.Add(edge);

            return new EdgeConnectionBuilder<TBuilder>(contourBuilder, edge);
        }
    }
}
