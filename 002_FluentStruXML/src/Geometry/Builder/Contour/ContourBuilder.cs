/*
 * Starts a fluent chain that appends edges to one contour. Each Add method creates a line, circle
 * or arc builder that shares this object and the same contour, so edges land in the contour in
 * call order. BuildContour ends the chain by returning the outer builder given to the constructor,
 * typed as TBuilder so the caller resumes its own chain.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Edge;
using Fluent.StruXML.Geometry.Builder.Edge.Arc;
using Fluent.StruXML.Geometry.Builder.Edge.Circle;
using Fluent.StruXML.Geometry.Builder.Edge.EdgeConnection;
using Fluent.StruXML.Geometry.Builder.Edge.Line;

namespace Fluent.StruXML.Geometry.Builder.Contour
{
    public class ContourBuilder<TBuilder> : IContourBuilder<TBuilder>
    {
        private readonly TBuilder builder;
        /// <summary>
        /// Passed by reference to every edge builder created here, so edges added through any of
        /// them accumulate in this single contour.
        /// </summary>
        private readonly Geometry.Contour.Contour contour;

        public ContourBuilder(TBuilder builder, Geometry.Contour.Contour contour)
        {
            this.builder = builder;
            this.contour = contour;
        }

        public IStartPointBuilder<TBuilder> AddLine()
        {
            return new LineBuilder<TBuilder>(this, contour);
        }

        public ICircleBuilder<TBuilder> AddCircle()
        {
            return new CircleBuilder<TBuilder>(this, contour);
        }

        public ICenterBuilder<IRadiusBuilder<IStartAngleBuilder<IEndAngleBuilder<IEdgeConnectionBuilder<TBuilder>>>>> AddArc()
        {
            return new ArcBuilder<TBuilder>(this, contour);
        }

        public TBuilder BuildContour()
        {
            return builder;
        }
    }
}
