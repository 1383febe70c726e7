/*
 * Pairs an edge with the definition of the element it belongs to and presents it as a 3D line
 * segment through ILineSegment3DExtension. The segment is placed once, in the constructor, through
 * the element's Get3DLocation, and every getter reads that stored result.
 */
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Mark;
using Domain.Services.Element;

namespace Domain.Models.Dimension.GeometryParts
{
    public class Edge3D<T> : ILineSegment3DExtension where T : IElementMark
    {
        private readonly LineSegment3D lineSegment3D;
        public IEdge Edge { get; }
        public IElementDefinition<T> ElementDefinition { get; }

        internal Edge3D(IEdge edge, IElementDefinition<T> elementDefinition)
        {
            Edge = edge;
            ElementDefinition = elementDefinition;
            // The segment is placed only here; the getters never recompute it.
            lineSegment3D = ElementDefinition.Element.Get3DLocation(Edge.GetLineSegment());
        }

        #region ILineSegment3D

        public Point3D GetDirection()
        {
            return lineSegment3D.GetDirection();
        }

        public Line3D Get3DLine()
        {
            return lineSegment3D.Get3DLine();
        }

        public LineSegment3D Get3DLineSegment()
        {
            return lineSegment3D;
        }

        #endregion
    }
}
