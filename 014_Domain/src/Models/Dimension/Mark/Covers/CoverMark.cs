/*
 * Describes a slab-like cover by one geometry, a thickness, a vertical alignment offset and a span
 * direction. The edge and contour queries go through GetGeometries, and a subclass that overrides
 * it changes all of them. The methods that use edge-connection indices throw here; derived marks
 * override them. The alignment is stored as a single point whose Y is compared against half the
 * thickness.
 */
using Common.Enum;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Domain.DataTransferObject.Mark.Covers;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Domain.Models.Dimension.Mark.Slabs;

namespace Domain.Models.Dimension.Mark.Covers
{
    public class CoverMark : ElementMark, ICoverMark, IDto<CoverMarkDto>
    {
        public IGeometry Geometry { get; set; } = new GeometryParts.Geometry();
        /// <summary>
        /// The default single point at (0, 0) reads as Center in GetAlignment.
        /// </summary>
        public IEnumerable<Point2D> PhysicalAlignment { get; set; } = new List<Point2D> { new Point2D(0, 0) };

        public CoverMark()
        {
        }

        public CoverMark(CoverMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;
            Geometry = new GeometryParts.Geometry(dto.Geometry);
            Thickness = dto.Thickness;
            PhysicalAlignment = dto.PhysicalAlignment;
            SpanDirection = dto.SpanDirection;
        }

        public double Thickness { get; set; }

        public Point2D SpanDirection { get; set; }

        /// <summary>
        /// For example Thickness 0.2 with alignment (0, 0.1), which is Top, gives (0, 0, -0.2).
        /// </summary>
        public Point3D GetOffsetToShellCorner()
        {
            return new Point3D(0, -PhysicalAlignment.First().X, -Thickness / 2 - PhysicalAlignment.First().Y);
        }

        /// <summary>
        /// Y is divided by Thickness and rounded to one decimal: 0.5 is Top, 0 is Center, -0.5 is
        /// Bottom, and any other ratio throws; Thickness 0.2 with Y 0.1 gives 0.5, so Top. A zero
        /// thickness returns Center before the division.
        /// </summary>
        public TopBottomCenter GetAlignment()
        {
            if(Thickness == 0) return TopBottomCenter.Center;
            switch (Common.ExtensionMethods.ExtensionMethods.Round(PhysicalAlignment.First().Y / Thickness, 1))
            {
                case 0.5:
                    return TopBottomCenter.Top;
                case 0:
                    return TopBottomCenter.Center;
                case -0.5:
                    return TopBottomCenter.Bottom;
                default:
                    throw new Exception("Error in physical alignment.");
            }
        }

        /// <summary>
        /// Offsets are computed from the current Thickness, so changing Thickness afterwards can
        /// make GetAlignment throw; an enum value outside these three cases leaves the alignment
        /// unchanged.
        /// </summary>
        public void SetAlignment(TopBottomCenter alignment)
        {
            switch (alignment)
            {
                case TopBottomCenter.Top:
                    PhysicalAlignment = new List<Point2D>(1) { new Point2D(0, Thickness / 2) };
                    break;
                case TopBottomCenter.Center:
                    PhysicalAlignment = new List<Point2D>(1) { new Point2D(0, 0) };
                    break;
                case TopBottomCenter.Bottom:
                    PhysicalAlignment = new List<Point2D>(1) { new Point2D(0, -Thickness / 2) };
                    break;
            }
        }

        /// <summary>
        /// An unchecked cast that throws InvalidCastException when this object is not a T2.
        /// </summary>
        public T2 Cast<T2>() where T2 : ISlabMark
        {
            return (T2)(object)this;
        }

        public Point2D GetContourMaximumSizesXY(IContour contour)
        {
            return contour.GetMaximumSizesXY();
        }

        /// <summary>
        /// This method and the other index-based lookups below throw in the base class;
        /// FictitiousShellMark overrides them.
        /// </summary>
        public virtual int GetEdgeConnectionLineIndex(IEdge edge)
        {
            throw new Exception("Cover mark does not have any edge connections");
        }

        /// <summary>
        /// Returns the first non-null contour found across the geometries, or null when no geometry
        /// holds the edge.
        /// </summary>
        public IContour GetContour(IEdge edge)
        {
            return GetGeometries().Select(geometry => geometry.GetContour(edge)).FirstOrDefault(contour => contour != null);
        }

        public virtual IContour GetContour(int edgeConnectionLineIndex)
        {
            throw new Exception("Cover mark does not have any edge connections");
        }

        public virtual IEdge GetEdge(int edgeConnectionLineIndex)
        {
            throw new Exception("Cover mark does not have any edge connections");
        }

        public virtual IEnumerable<IGeometry> GetGeometries()
        {
            return new List<IGeometry> { Geometry };
        }

        public virtual IEnumerable<Guid> GetInternalGuids()
        {
            return new List<Guid>(0);
        }

        public IEnumerable<IEdge> GetAllEdges()
        {
            return GetGeometries().SelectMany(x => x.GetAllEdges());
        }

        /// <summary>
        /// Geometries whose bounding box misses the segment's box are skipped before clipping, and
        /// each clip result is passed through ToleranceDefault.
        /// </summary>
        public IEnumerable<LineSegment2D> Get2DLineSegmentsInside(ILineSegment2DExtension lineSegment2D)
        {
            var lineSegment = lineSegment2D.GetLineSegment();
            var lineSegmentBox = lineSegment.GetBoundingBox2D();
            var segments = new List<LineSegment2D>();
            foreach (var geometry in GetGeometries().Where(geometry => geometry.GetBoundingBox2D().IsIntersecting(lineSegmentBox)).ToList())
            {
                segments.AddRange(geometry.GetLineSegmentsInside(lineSegment).ToleranceDefault());
            }
            return segments;
        }
        public IEnumerable<IEdge> GetAllEdgesWithEdgeConnection()
        {
            return GetAllEdges().Where(edge => edge.IsEdgeConnection());
        }

        public IEnumerable<IEdge> GetAllEdgesWithoutEdgeConnection()
        {
            return GetAllEdges().Where(edge => !edge.IsEdgeConnection());
        }

        public int GetNumberOfEdgeConnections()
        {
            return GetAllEdgesWithEdgeConnection().Count();
        }

        public virtual IGeometry GetGeometry(int edgeConnectionLineIndex)
        {
            throw new Exception("Cover mark does not have any edge connections");
        }

        /// <summary>
        /// Only edges that overlap the segment collinearly, giving at least two parallel
        /// intersection points, add a segment, which is built from the first two points.
        /// </summary>
        public IEnumerable<LineSegment2D> GetSegmentsOnLineEdgeConnections(LineSegment2D lineSegment2DSegment)
        {
            var segments = new List<LineSegment2D>();
            foreach (var edge in GetAllEdgesWithEdgeConnection())
            {
                var parallelIntersections = edge.GetLineSegment().GetIntersection(lineSegment2DSegment)
                    .OnlyParallelIntersections().ToleranceDefault();
                if (parallelIntersections.Count >= 2)
                    segments.Add(LineSegment2D.NewLineSegment().Point1(parallelIntersections[0])
                        .Point2(parallelIntersections[1]));
            }
            return segments;
        }
        public IEnumerable<LineSegment2D> GetSegmentsOnEdgeWithNoEdgeConnection(LineSegment2D lineSegment2DSegment)
        {
            var segments = new List<LineSegment2D>();
            // Edges are selected by an empty connection-type Guid here, rather than by
            // IsEdgeConnection as in the other filters.
            foreach (var edge in GetAllEdges().Where(x => x.EdgeConnectionType == Guid.Empty))
            {
                var parallelIntersections = edge.GetLineSegment().GetIntersection(lineSegment2DSegment)
                    .OnlyParallelIntersections().ToleranceDefault();
                if (parallelIntersections.Count >= 2)
                    segments.Add(LineSegment2D.NewLineSegment().Point1(parallelIntersections[0])
                        .Point2(parallelIntersections[1]));
            }
            return segments;
        }

        public virtual IGeometry GetGeometry(IEdge edge)
        {
            // Edges are matched by FEMGuid, not by reference.
            return Geometry.GetAllEdges().Any(x => x.FEMGuid == edge.FEMGuid) ? Geometry : null;
        }

        public override double MaximumElevationHeight(IElement element)
        {
            // The result is the higher of the outer bounding box's transformed top Z and the
            // placement Z.
            return Math.Max(Geometry.OuterGeometry.GetBoundingBox2D().TransformLocalToGlobal(element.Quaternion, element.Placement).MaximumPoint.Z, element.Placement.Z);
        }

        /// <summary>
        /// PhysicalAlignment is shared with the copy rather than cloned; SpanDirection is cloned
        /// only when present.
        /// </summary>
        public override T1 DeepCopy<T1>()
        {
            return (T1)(object)new CoverMark
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Geometry = Geometry.DeepCopy(),
                Thickness = Thickness,
                PhysicalAlignment = PhysicalAlignment,
                SpanDirection = SpanDirection?.DeepCopy()
            };
        }

        /// <summary>
        /// Geometry must be the concrete GeometryParts.Geometry or the cast throws;
        /// PhysicalAlignment and SpanDirection are passed on as references.
        /// </summary>
        public CoverMarkDto ConvertToDto()
        {
            return new CoverMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                Geometry = ((GeometryParts.Geometry)Geometry).ConvertToDto(),
                Thickness = Thickness,
                PhysicalAlignment = PhysicalAlignment,
                SpanDirection = SpanDirection
            };
        }
    }
}
