/*
 * Specialises the generic load and line load contracts for 3D, with ILineLoad3D as T in
 * ILoadGeneric, so clone, rotate and scale return this interface. It adds settable end values and
 * points, operations that cut or split the load into further line loads, and projections onto 2D
 * planes from a quaternion or a forward vector.
 */
using System.Collections.Generic;
using Domain.Interfaces;
using Domain.Models.Dimension.ElementDefinition;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Point3D = Common.Geometry.Point3D;

namespace Domain.Models.Dimension.Loads.LineLoad
{
    /// <summary>
    /// ILineLoad&lt;Point3D&gt; compiles only because Point3D derives from Point2D, as that
    /// interface's constraint requires.
    /// </summary>
    public interface ILineLoad3D : ILoadGeneric<ILineLoad3D>, ILineLoad<Point3D>, ILineSegment3DExtension,
        ILine3DExtensions, IDirection<Point3D>
    {
        double StartValue { get; set; }
        double EndValue { get; set; }

        Point3D Start { get; set; }

        Point3D End { get; set; }

        ILineLoad3D SwapLineSegmentDirection();
        double AreaMomentAroundStart();
        /// <summary>
        /// SelectPart takes either two points or a LineSegment3D, each with or without an int
        /// decimal tolerance. RemovePartOfLineLoad follows the same tolerance pattern but returns a
        /// sequence.
        /// </summary>
        ILineLoad3D SelectPart(Point3D point1, Point3D point2);
        ILineLoad3D SelectPart(Point3D point1, Point3D point2, int decimalTolerance);
        ILineLoad3D SelectPart(LineSegment3D lineSegment3D);
        ILineLoad3D SelectPart(LineSegment3D lineSegment3D, int decimalTolerance);
        IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D);
        IEnumerable<ILineLoad3D> RemovePartOfLineLoad(LineSegment3D lineSegment3D, int decimalTolerance);

        List<Point2D> TransformPointsTo2D(Quaternion quaternion);
        List<double> Force2DOnPlaneNormalToLine(Point3D forwardVector3D);
        double Resultant2DOnPlaneNormalToLine(Point3D forwardVector3D);
        List<double> Force2DOnPlaneShear(Point3D forwardVector3D);
        double Resultant2DOnPlaneShear(Point3D forwardVector3D);
        LineSegment2D ProjectionLineLoadToElementLineSegment2D(IElement element);
        Point3D GetLocationWhereValue0();
        Point3D GetStartForceVector();
        Point3D GetEndForceVector();
        IEnumerable<ILineLoad3D> SplitIntoPositiveNegative();
    }
}
