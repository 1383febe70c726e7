/*
 * Wraps one structural element and its type-specific mark so callers can ask for its material,
 * weight, centre of gravity, bounding boxes, plane membership, intersections and local/global
 * coordinate transforms. Most methods branch on the mark. Plane-like marks work on their 2D
 * outline, which is placed in space by the element's quaternion and placement. Other marks are
 * treated as bars running from the placement to the transformed end of their edge. Weight and
 * bounding boxes are cached in fields; data comes from the unit of work's repositories, and bar,
 * timber and shell services are resolved through IoC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Models.Dimension.Storey;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.Material.CrossLaminatedTimber;
using Domain.Services.Material.OrthotropicShell;
using Domain.UnitOfWork;

namespace WelveTia.Services.Element;

/// <summary>
/// CastMark and CastElementDefinition convert the mark through object, so a mark that does not
/// implement the requested interface throws InvalidCastException at run time.
/// </summary>
public class ElementDefinition<TMark> : IElementDefinition<TMark> where TMark : IElementMark
{
    /// <summary>
    /// Filled on the first GetWeight call. Nothing in this class clears it, so it survives Rotate
    /// and RecalculateBoundingBoxes.
    /// </summary>
    private double? weight;
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// Both boxes are cleared by RecalculateBoundingBoxes; Rotate clears only the 3D box.
    /// </summary>
    private BoundingBox2D boundingBox2D;
    private BoundingBox3D boundingBox3D;

    public ElementDefinition(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    #region Properties

    public IElement Element { get; set; }
    public TMark Mark { get; set; }

    #endregion

    #region Methodss
    public IStorey GetStorey()
    {
        return unitOfWork.StoreyRepository.Get(Element.Storey);
    }

    /// <summary>
    /// Sectioned types other than ProfiledPlate take the material of the first section material in
    /// the start section; First throws if that section has none. ProfiledPlate skips that branch,
    /// so its material is read through the slab-mark cast. Unknown and FictitiousShell marks return
    /// null.
    /// </summary>
    public IMaterial GetMaterial()
    {
        if (HasSection())
        {
            if (Mark.Type != ElementType.ProfiledPlate)
            {
                var sectionMaterialGuid = unitOfWork.SectionMaterialRepository
                    .GetAllSectionMaterialsInSection(CastMark<IBarMark>().StartSection).First().MaterialGuid;
                return unitOfWork.MaterialRepository.Get(sectionMaterialGuid);
            }
        }

        if (HasMaterial())
        {
            return unitOfWork.MaterialRepository.Get(CastMark<ISlabMark>().Material);
        }

        return null;
    }
    

    public bool IsOnPlane(Plane plane)
    {
        return IsOnPlane(plane, 6);
    }

    public bool IsOnPlane(Plane plane, int decimalTolerance)
    {
        // The decimal count becomes an absolute tolerance: 6 gives 10^-6.
        return IsOnPlane(plane, Math.Pow(10, -decimalTolerance));
    }

    public bool IsOnPlane(Plane plane, double tolerance)
    {
        // A planar mark must have the same plane as the element. A bar only needs its placement
        // point and the quaternion's left vector to lie in the given plane.
        if (Mark.IsPlane())
        {
            if (plane.Equals(Element.GetPlane(), tolerance))
                return true;
        }
        else
        {
            if (plane.IsOnPlane(Element.Placement, Element.Quaternion.GetLeftVector(), tolerance))
                return true;
        }

        return false;
    }

    public bool HasSection()
    {
        if (Mark.Type == ElementType.Beam)
            return true;
        if (Mark.Type == ElementType.Column)
            return true;
        if (Mark.Type == ElementType.ProfiledPlate)
            return true;
        if (Mark.Type == ElementType.Truss)
            return true;
        if (Mark.Type == ElementType.FictitiousBar)
            return true;
        return false;
    }

    /// <summary>
    /// Every type except Unknown and FictitiousShell counts as having a material.
    /// </summary>
    public bool HasMaterial()
    {
        if (Mark.Type == ElementType.Unknown)
            return false;
        if (Mark.Type == ElementType.Unknown)
            return false;
        if (Mark.Type == ElementType.FictitiousShell)
            return false;
        return true;
    }

    public bool HasThickness()
    {
        if (Mark.Type == ElementType.Plate)
            return true;
        if (Mark.Type == ElementType.Cover)
            return true;
        if (Mark.Type == ElementType.ProfiledPlate)
            return true;
        if (Mark.Type == ElementType.Wall)
            return true;
        return false;
    }

    /// <summary>
    /// Branches are checked in this order: no material (fictitious shell or zero), physical bar,
    /// profiled plate with a section, then the general slab case. The result is multiplied by 9.81,
    /// so it is a force when the density is a mass density.
    /// </summary>
    public double GetWeight()
    {
        if (weight.HasValue)
            return weight.Value;

        if (!HasMaterial())
        {
            if (Mark.Type == ElementType.FictitiousShell)
            {
                var mark = CastMark<IFictitiousShellMark>();
                // No thickness factor appears here, so the mark's Density is used per unit of
                // outline area.
                weight = mark.Density * mark.Geometry.Area() * 9.81;
                return weight.Value;
            }
            weight = 0;
            return weight.Value;
        }

        if (Mark.IsPhysicalBar())
        {
            var mark = CastMark<IBarMark>();
            var barSectionService = IoC.Get<IBarSectionService>();
            // Bar length times the section service's average weight per length over the bar's
            // sections.
            weight = mark.GetLength() * barSectionService.GetAverageWeightSections(mark) * 9.81;
            return weight.Value;
        }

        if (Mark.Type == ElementType.ProfiledPlate)
        {
            var mark = CastMark<IPanelMark>();
            // A profiled plate without a section falls through to the slab formula below and uses
            // the slab thickness.
            if (mark.SectionGuid != null)
            {
                weight = GetProfiledPlateVolume(mark) * GetDensity(mark.Material) * 9.81;
                return weight.Value;
            }
        }

        var plane = CastMark<ISlabMark>();
        var density = GetDensity(plane.Material);
        // Example: density 2500, area 10 and thickness 0.2 give volume 2 and weight 2500 × 2 ×
        // 9.81 = 49050.
        var volume = plane.Geometry.Area() * plane.Thickness;

        weight = density * volume * 9.81;
        return weight.Value;
    }

    public Point3D GetCenterOfGravity()
    {
        if (Mark.IsPlane())
        {
            // The centroid is computed in the outline's local 2D frame and then moved into global
            // coordinates.
            var point2D = CastMark<ICoverMark>().Geometry.CenterOfGravity();
            return TransformLocalToGlobal(point2D);
        }
        var lineSegment = GetBarLineSegment3D();
        if (Mark.IsPhysicalBar())
        {
            var barMark = CastMark<IBarMark>();
            var barSectionService = IoC.Get<IBarSectionService>();
            var centerOfGravityScalar = barSectionService.GetCenterOfGravityScalar(barMark);
            var length = lineSegment.GetLength();
            // The section service's scalar sets how far along the bar the centre lies, measured
            // from Point1. The start point is deep-copied so that Add does not move the segment's
            // own point.
            var direction = lineSegment.GetDirection().Scale(length * centerOfGravityScalar);
            return lineSegment.Point1.DeepCopy().Add(direction);
        }

        // Bars that are not physical use the segment midpoint.
        return lineSegment.GetCenter();
    }

    public T CastMark<T>() where T : IElementMark
    {
        return (T) (object) Mark;
    }

    /// <summary>
    /// The new definition shares the same Element and Mark objects rather than copies. It starts
    /// with empty caches, so it recomputes weight and boxes.
    /// </summary>
    public IElementDefinition<T> CastElementDefinition<T>() where T : IElementMark
    {
        return new ElementDefinition<T>(unitOfWork)
        {
            Element = Element, Mark = (T) (object) Mark
        };
    }

    public IEnumerable<IEdge> GetAllEdges()
    {
        if (Mark.IsPlane())
        {
            return CastMark<ICoverMark>().GetAllEdges();
        }

        return new List<IEdge> {CastMark<IBarMark>().Edge};
    }
    
    public IEnumerable<IEdge> GetEdgesOnIntersectingPoint(Point3D point)
    {
        // Edges are stored in the element's local 2D frame, so the global point is transformed
        // before the test.
        var point2d = TransformGlobalToLocal(point);

        return GetAllEdges().Where(edge => edge.IsPointOnEdge(point2d));
    }
    

    public Point2D GetMinimumPoint2D()
    {
        var placement = Element.GetPlacement2D();
        if (Mark.IsPlane())
        {
            // Geometry and edges are deep-copied so that adding the placement does not shift the
            // mark's stored data.
            return CastMark<ICoverMark>().Geometry.DeepCopy().Add(placement).GetMinimumSizesXY();
        }

        if (Mark.Type == ElementType.FictitiousBar)
        {
            return CastMark<IFictitiousBarMark>().Edge.DeepCopy().Add(placement).GetMinimumSizesXY();
        }
        else
        {
            return CastMark<IBarMark>().Edge.DeepCopy().Add(placement).GetMinimumSizesXY();
        }
    }

    /// <summary>
    /// Once a box is cached, later calls return it whatever quaternion is passed. Only the plane
    /// and fictitious-bar paths store a box; the bar path asks the bar service on every call.
    /// </summary>
    public BoundingBox2D GetBoundingBox2D(Quaternion quaternion)
    {
        if (boundingBox2D != null)
            return boundingBox2D;

        if (Mark.IsPlane())
        {
            // The plane box runs from the placement to placement plus the outline's maximum X and
            // Y, so it starts at the placement rather than at the outline's minimum.
            var maximumPoint =
                CastMark<ICoverMark>().Geometry.OuterGeometry.GetMaximumSizesXY();
            var placement = Element.GetPlacement2D();
            boundingBox2D = new BoundingBox2D(new List<Point2D>
            {
                new Point2D(placement.X, placement.Y),
                new Point2D(placement.X + maximumPoint.X, placement.Y + maximumPoint.Y)
            });

            return boundingBox2D;
        }

        var list = new List<Point2D>();
        if (Mark.Type == ElementType.FictitiousBar)
        {
            var definition = new ElementDefinition<IFictitiousBarMark>(unitOfWork)
            {
                Mark = CastMark<IFictitiousBarMark>(), Element = Element.DeepCopy()
            };
            foreach (var edge in IoC.Get<IBarService>().GetFictitiousBarContour(definition, quaternion).Edges)
            {
                // Each contour edge contributes only its first point; in a closed contour, each
                // edge's end is the next edge's start.
                list.Add(edge.Points[0]);
            }

            boundingBox2D = new BoundingBox2D(list);


            return boundingBox2D;
        }

        var bareElement = new ElementDefinition<IBarMark>(unitOfWork)
            {Mark = CastMark<IBarMark>(), Element = Element.DeepCopy()};
        return IoC.Get<IBarService>().GetBarBoundingBox(bareElement, quaternion);
    }

    public BoundingBox3D GetBoundingBox3D()
    {
        if (boundingBox3D != null)
            return boundingBox3D;

        if (Mark.IsPlane())
        {
            // The box is the outline's own 2D box, so outlines with negative coordinates are
            // covered too.
            var bb2D = CastMark<ICoverMark>().Geometry.OuterGeometry.GetBoundingBox2D();
            boundingBox3D = Element.Get3DLocation(bb2D);
            return boundingBox3D;
        }

        // Bars take their 2D box from the bar location mark and lift it into 3D with the element's
        // transform.
        var boundingBox2D = CastMark<IBarLocationMark>().GetBoundingBox2D();
        boundingBox3D = Element.Get3DLocation(boundingBox2D);
        return boundingBox3D;
    }

    public Point2D Get2DLocation(Point3D point)
    {
        return Element.Get2DLocation(point);
    }


    public LineSegment3D TransformLocalToGlobal(LineSegment2D lineSegment)
    {
        return lineSegment.TransformLocalToGlobal(Element.Quaternion, Element.Placement);
    }

    public Point3D TransformLocalToGlobal(Point2D point2D)
    {
        return Element.Get3DLocation(point2D);
    }

    public LineSegment2D TransformGlobalToLocal(LineSegment3D lineSegment)
    {
        return lineSegment.TransformGlobalToLocal(Element.Quaternion, Element.Placement);
    }

    public Point2D TransformGlobalToLocal(Point3D point2D)
    {
        return Element.Get2DLocation(point2D);
    }

    public Plane GetPlane()
    {
        return Element.GetPlane();
    }


    public bool IsPointOnElement(Point3D point)
    {
        var plane = GetPlane();
        // Cheap rejections run first: plane distance to 5 decimals, then the 3D box. Only then is
        // the exact 2D test done.
        if (!plane.IsPointOnPlane(point, 5))
            return false;

        var boundingBox = GetBoundingBox3D();
        if (!boundingBox.IsPointInside(point))
            return false;

        var point2D = Get2DLocation(point);

        if (Mark.IsPlane())
        {
            // Points on the outline boundary count here as on the element; holes are not consulted
            // because only OuterGeometry is used.
            return CastMark<ICoverMark>().Geometry.OuterGeometry.IsPointInside(point2D);
        }
        else
        {
            return CastMark<IBarLocationMark>().GetLineSegment()
                .IsOnSegment(point2D).ToleranceDefault();
        }
    }
    
    public bool IsPointInsideElement(Point3D point)
    {
        var plane = GetPlane();
        if (!plane.IsPointOnPlane(point, 5))
            return false;

        var boundingBox = GetBoundingBox3D();
        if (!boundingBox.IsPointInside(point))
            return false;

        var point2D = Get2DLocation(point);

        // Bars have no interior, so they never contain a point in this sense.
        if (!Mark.IsPlane())
            return false;
            
        // Unlike IsPointOnElement, a point lying on an outline edge returns false.
        return CastMark<ICoverMark>().Geometry.OuterGeometry.IsPointInsideNotOnEdge(point2D);
    }


    public bool IsIntersectingElement(Line3D line)
    {
        return IsIntersectingElement(line, Math.Pow(10, -6));
    }

    public bool IsIntersectingElement(Line3D line, double tolerance)
    {
        var points = GetIntersectingPoint(line, tolerance);
        // The point itself is discarded; a null result from the intersection means no hit.
        return points != null;
    }

    public bool IsIntersectingElement(LineSegment3D lineSegment)
    {
        return IsIntersectingElement(lineSegment, Math.Pow(10, -6));
    }

    public bool IsIntersectingElement(LineSegment3D lineSegment, double tolerance)
    {
        var points = GetIntersectingPoint(lineSegment, tolerance);
        return points != null;
    }

    public Point3D GetIntersectingPoint(Line3D line, double tolerance)
    {
        if (Mark.IsPlane())
        {
            // The line is intersected with the infinite plane first. The hit is then kept only if
            // its local 2D image lies inside the full geometry.
            var intersectingPoint = GetPlane().GetIntersectionPoint(line, tolerance);
            if (intersectingPoint == null) return null;
            var point2d = intersectingPoint.TransformGlobalToLocal(Element.Quaternion, Element.Placement);

            if (CastMark<ICoverMark>().Geometry.IsPointInside(point2d))
                return intersectingPoint;

            return null;
        }

        // For bars the answer is the intersection of the bar segment with the line, filtered by
        // the tolerance.
        return GetBarLineSegment3D().GetIntersection(line).Tolerance(tolerance);
    }

    public Point3D GetIntersectingPoint(LineSegment3D lineSegment, double tolerance)
    {
        var lineIntersectingPoint = GetIntersectingPoint(lineSegment.Get3DLine(), tolerance);
        // The line through the segment is intersected first. The hit is rejected if it falls
        // outside the segment's extent.
        if (!lineSegment.IsOnSegment(lineIntersectingPoint).Tolerance(tolerance))
            return null;
        return lineIntersectingPoint;
    }

    public IEnumerable<Point3D> GetIntersectingPoints(LineSegment3D lineSegment, double tolerance)
    {
        var points = new List<Point3D>();
        if (Mark.IsPlane())
        {
            // The segment must lie in the element's plane; a segment that merely pierces the plane
            // gives no points here.
            if (!GetPlane().IsOnPlane(lineSegment, tolerance))
                return points;

            if (!GetBoundingBox3D().IsBoxIntersecting(lineSegment))
                return points;

            var mark = CastMark<ICoverMark>();
            var lineSegment2D = TransformGlobalToLocal(lineSegment);

            // Every crossing with the outline is found in local 2D and mapped back to global
            // coordinates, so a segment can give several points.
            foreach (var item in mark.Geometry.GetLineSegmentIntersections(lineSegment2D))
            {
                points.Add(TransformLocalToGlobal(item));
            }

            return points;
        }

        // A bar yields at most one point.
        var point = GetBarLineSegment3D().GetIntersection(lineSegment).Tolerance(tolerance);
        if (point != null)
            points.Add(point);
        return points;
    }

    public bool IsLineIntersectingInPlane(LineSegment3D lineSegment)
    {
        // The segment must lie in the element's plane to 6 decimals, and the two boxes must
        // overlap, before the exact test runs.
        if (!GetPlane().IsOnPlane(lineSegment, 6))
            return false;

        if (!GetBoundingBox3D().IsIntersecting(lineSegment.GetBoundingBox3D()))
            return false;

        if (Mark.IsPlane())
        {
            var localLineSegment = lineSegment.TransformGlobalToLocal(Element.Quaternion, Element.Placement);
            return CastMark<ICoverMark>().Geometry.IsLineSegmentIntersecting(localLineSegment, 6);
        }

        var barLocationMark = CastMark<IBarLocationMark>();
        // Builds the same segment as GetBarLineSegment3D.
        return LineSegment3D.NewLineSegment().Point1(Element.Placement)
            .Point2(barLocationMark.Edge.GetEndPoint2D().TransformLocalToGlobal(Element.Quaternion, Element.Placement))
            .IsIntersecting(lineSegment).ToleranceDefault();
    }

    public Point3D Get3DPointAtPlacement(double placement)
    {
        // The argument is a scale along the bar direction from the placement. For a unit
        // direction, 0 gives the placement and the bar length gives the end point.
        return Element.Placement.DeepCopy().Add(GetBarLineSegment3D().GetDirection().Scale(placement));
    }

    public IElementDefinition<TMark> DeepCopy()
    {
        // Mark and Element are both deep-copied, and the copy starts with empty caches.
        return new ElementDefinition<TMark>(unitOfWork)
        {
            Mark = Mark.DeepCopy<TMark>(), Element = Element.DeepCopy()
        };
    }

    public IElementDefinition<TMark> ShallowCopy()
    {
        // MemberwiseClone shares Element, Mark and the unit of work with the original, and copies
        // the cached weight and boxes as they stand.
        return (IElementDefinition<TMark>) MemberwiseClone();
    }

    public IElementDefinition<TMark> Rotate(Quaternion quaternion)
    {
        // Mutates the element in place and returns this instance. Only the 3D box is cleared; the
        // cached 2D box and weight remain.
        Element.Rotate(quaternion);
        boundingBox3D = null;
        return this;
    }



    #endregion

    #region Privates
    /// <summary>
    /// The four steel variants share the steel repository; CLT and orthotropic shells delegate to
    /// their services by material guid. Any other material type throws ArgumentOutOfRangeException.
    /// </summary>
    internal double GetDensity(Guid materialGuid)
    {
        var material = unitOfWork.MaterialRepository.Get(materialGuid);
        switch (material.MaterialType)
        {
            case MaterialType.Steel:
            case MaterialType.SteelRolled:
            case MaterialType.SteelColdWorked:
            case MaterialType.SteelWelded:
                return unitOfWork.SteelMaterialRepositoryRepository
                    .Get(material.MaterialPropertyGuid).Density;
            case MaterialType.Concrete:
                return unitOfWork.ConcreteMaterialRepository
                    .Get(material.MaterialPropertyGuid).Density;
            case MaterialType.Timber:
                return unitOfWork.TimberMaterialRepository
                    .Get(material.MaterialPropertyGuid).Density;
            case MaterialType.CrossLaminatedTimber:
                return IoC.Get<ICrossLaminatedTimberService>().GetDensity(materialGuid);
            case MaterialType.OrthotropicShell:
                return IoC.Get<IOrthotropicShellService>().GetDensity(materialGuid);
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private ISection GetSection(Guid sectionGuid)
    {
        return unitOfWork.SectionRepository.Get(sectionGuid);
    }
    
    /// <summary>
    /// Treats the sheet as a repeated profile. The section area divided by the pitch (section width
    /// plus gap) is an equivalent thickness, applied over the panels' area. Example: panel area 12,
    /// section area 0.002, width 0.2 and gap 0.05 give 12 × 0.002 / 0.25 = 0.096.
    /// </summary>
    private double GetProfiledPlateVolume(IPanelMark panelMark)
    {
        // The caller checks SectionGuid for null before this runs, so Value does not throw there.
        var section = GetSection(panelMark.SectionGuid.Value);
        var sectionGeometry = section.Geometry;
        var materialArea = panelMark.InternalPanels.Sum(x => x.Geometry.Area());
        var sectionArea = sectionGeometry.Area();
        var sectionOffsetXtoX = sectionGeometry.GetBoundingBox2D().Size.X
                                + panelMark.Gap;

        return materialArea * sectionArea / sectionOffsetXtoX;
    }

    /// <summary>
    /// Projects every outline vertex onto the direction and returns the spread. Example: a 2 × 1
    /// rectangle with direction (1, 0) gives 2 − 0 = 2. A non-unit direction scales the result, and
    /// an outline with no points makes Max throw.
    /// </summary>
    private double GetProjectedExtent(IGeometry geometry, Point2D direction)
    {
        var projections = geometry.OuterGeometry.Edges
            .SelectMany(edge => edge.Points)
            .Select(point => point.DotProduct(direction))
            .ToList();

        return projections.Max() - projections.Min();
    }

    /// <summary>
    /// The area of the section between two vertical lines: the clipped outer area minus each
    /// clipped hole area.
    /// </summary>
    private double GetSectionSliceArea(IGeometry sectionGeometry, double xStart, double xEnd)
    {
        var area = GetContourAreaInBand(sectionGeometry.OuterGeometry, xStart, xEnd);
        foreach (var hole in sectionGeometry.Holes)
        {
            area -= GetContourAreaInBand(hole, xStart, xEnd);
        }

        return area;
    }

    private double GetContourAreaInBand(IContour contour, double xStart, double xEnd)
    {
        // The polygon is formed from each segment's start point. It is clipped against x ≥ xStart
        // and then x ≤ xEnd, leaving only the band between them.
        var polygon = contour.ToLineSegments().Select(segment => segment.Point1).ToList();
        if (polygon.Count < 3)
            return 0;

        polygon = ClipToVerticalEdge(polygon, point => point.X >= xStart, xStart);
        polygon = ClipToVerticalEdge(polygon, point => point.X <= xEnd, xEnd);

        return ShoelaceArea(polygon);
    }

    /// <summary>
    /// One Sutherland–Hodgman pass against a vertical line. Each edge runs from the previous vertex
    /// to the current one, wrapping at index 0. An inside-to-inside edge keeps the current vertex;
    /// outside-to-inside adds the crossing then the vertex; inside-to-outside adds only the
    /// crossing. Example: square (0,0),(2,0),(2,2),(0,2) clipped to x ≤ 1 gives
    /// (1,0),(1,2),(0,2),(0,0).
    /// </summary>
    private static List<Point2D> ClipToVerticalEdge(IReadOnlyList<Point2D> polygon, Func<Point2D, bool> isInside,
        double clipX)
    {
        var result = new List<Point2D>();
        if (polygon.Count == 0)
            return result;

        for (var i = 0; i < polygon.Count; i++)
        {
            var current = polygon[i];
            var previous = polygon[(i - 1 + polygon.Count) % polygon.Count];
            var currentInside = isInside(current);
            var previousInside = isInside(previous);

            if (currentInside)
            {
                if (!previousInside)
                    result.Add(IntersectVerticalLine(previous, current, clipX));

                result.Add(current);
            }
            else if (previousInside)
            {
                result.Add(IntersectVerticalLine(previous, current, clipX));
            }
        }

        return result;
    }

    private static Point2D IntersectVerticalLine(Point2D from, Point2D to, double clipX)
    {
        var segmentX = to.X - from.X;
        // A near-vertical edge has no usable slope, so the crossing takes the start point's Y.
        if (Math.Abs(segmentX) < 1e-12)
            return new Point2D(clipX, from.Y);

        // Example: from (0,0) to (4,2) with clipX 1 gives t = 0.25 and y = 0.5.
        var t = (clipX - from.X) / segmentX;
        var y = from.Y + (t * (to.Y - from.Y));
        return new Point2D(clipX, y);
    }

    private static double ShoelaceArea(IReadOnlyList<Point2D> polygon)
    {
        if (polygon.Count < 3)
            return 0;

        var sum = 0.0;
        for (var i = 0; i < polygon.Count; i++)
        {
            var p1 = polygon[i];
            var p2 = polygon[(i + 1) % polygon.Count];
            sum += (p1.X * p2.Y) - (p2.X * p1.Y);
        }

        // The absolute value makes the area independent of vertex order. Example: unit square
        // gives sum 2 and area 1.
        return Math.Abs(sum) * 0.5;
    }

    public LineSegment3D GetBarLineSegment3D()
    {
        // The segment starts at the element placement, not at the edge's own start point; only the
        // edge's end point is transformed.
        var barLocationMark = CastMark<IBarLocationMark>();
        var lineSegment = LineSegment3D.NewLineSegment().Point1(Element.Placement)
            .Point2(barLocationMark.Edge.GetEndPoint2D().TransformLocalToGlobal(Element.Quaternion, Element.Placement));
        return lineSegment;
    }

    public string GetStringIdentifier()
    {
        return string.Concat(Element.Name.Split('.').SkipLast());
    }

    public int GetIdentifierIndex()
    {
        // Parses the text after the last dot: "B.12" gives 12. A name without a dot is parsed
        // whole, and non-numeric text throws FormatException.
        return Convert.ToInt32(Element.Name.Split('.').Last());
    }

    public void RecalculateBoundingBoxes()
    {
        // The next GetBoundingBox2D or GetBoundingBox3D call recomputes; the cached weight is left
        // unchanged.
        boundingBox2D = null;
        boundingBox3D = null;
    }

    #endregion
}
