/*
 * Describes a bar mark that lies on an edge and has an end condition at each end. It gives the bar
 * 2D segment, line and direction behaviour and a 2D bounding box. Its table builder is typed on
 * element definitions of this mark, not on the mark itself.
 */
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Interfaces;
using Domain.Services.Element;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Forces;
using Common.Interfaces.Geometry;

namespace Domain.Models.Dimension.Mark.Bars
{
    public interface IBarLocationMark : IElementMark, IModel, ILineSegment2DExtension, ILine2DExtensions,
        IDirection<Point2D>, ITextTableBuilder<IElementDefinition<IBarLocationMark>>
    {
        IEdge Edge { get; set; }
        IEndCondition StartEndCondition { get; set; }
        IEndCondition EndEndCondition { get; set; }
        Point3D GetOffsetToShellCorner(Point2D maxSize);
        BoundingBox2D GetBoundingBox2D();
    }
}
