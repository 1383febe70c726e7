/*
 * Answers geometric and load questions about bar elements by reading their start and end sections,
 * section parts and materials through a unit of work. Self-weight line loads are built per section
 * part for each load case flagged as self-weight. Drawing helpers project bar sections onto a
 * viewing plane: visible contours come from one-dimensional visibility of section edges, and
 * bounding boxes come either from those contours or from 3D section segments. Fictitious bars get
 * a four-edge outline from a private helper. Section part, section and material lists from the
 * repository are paired by index, so their order and counts must line up.
 */
using Common.Extensions;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder;
using Common.Geometry.LineRayCalculations;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Section;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.Services.Material;
using Domain.UnitOfWork;
using WelveTia.Converters.Section;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.SectionMaterial;

namespace WelveTia.Services.Bars
{
    public class BarService: IBarService
    {
        /// <summary>
        /// Every repository read here goes through this unit of work: sections, section materials,
        /// materials and load cases.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IMaterialService materialService;
        /// <summary>
        /// Supplies the 3D line segments of the start and end sections that GetBarBoundingBox3D
        /// collects.
        /// </summary>
        private readonly IBarSectionService bareSectionService;

        public BarService(IUnitOfWork unitOfWork, IMaterialService materialService, IBarSectionService bareSectionService)
        {
            this.unitOfWork = unitOfWork;
            this.materialService = materialService;
            this.bareSectionService = bareSectionService;
        }
        /// <summary>
        /// Materials are read from the start section only. The Select is deferred, so each
        /// repository lookup runs when the result is enumerated.
        /// </summary>
        public IEnumerable<IMaterial> GetMaterials(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.StartSection).Select(x => unitOfWork.MaterialRepository.Get(x));
        }

        /// <summary>
        /// Resolves each section part guid of the start section to its section. Like
        /// GetEndSections, the query is deferred until enumerated.
        /// </summary>
        public IEnumerable<ISection> GetStartSections(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.StartSection).Select(x => unitOfWork.SectionRepository.Get(x));
        }
        public IEnumerable<ISection> GetEndSections(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.EndSection).Select(x => unitOfWork.SectionRepository.Get(x));
        }
        /// <summary>
        /// Loops over the start section parts and takes the end part and end material at the same
        /// index, so the end section needs at least as many parts and materials as the start or
        /// indexing throws. Each part adds one load per self-weight load case, so 2 parts and 3
        /// such cases give 6 loads.
        /// </summary>
        public IEnumerable<ILineLoad3D> GetDeadLoads(IElementDefinition<IBarMark> bar)
        {
            List<Guid> startSectionsGuids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.StartSection).ToList();
            List<Guid> endSectionsGuids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.EndSection).ToList();
            List<Guid> endMaterialsGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.Mark.EndSection).ToList();
            List<ILineLoad3D> selfLoads = new List<ILineLoad3D>();
            for (int i = 0; i < startSectionsGuids.Count; i++)
            {
                ISection startSection = unitOfWork.SectionRepository.Get(startSectionsGuids[i]);
                ISection endSection = unitOfWork.SectionRepository.Get(endSectionsGuids[i]);
                IMaterial endMaterial = unitOfWork.MaterialRepository.Get(endMaterialsGuids[i]);


                // Density comes from the end material but is applied to both the start and end
                // section areas below.
                double density = this.materialService.GetDensity(endMaterial);
                // The bar's local segment moved into global coordinates; every load of this bar
                // shares these end points.
                LineSegment3D lineSegment = bar.Mark.GetLineSegment().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement);

                IEnumerable<ILoadCase> loadCases = unitOfWork.LoadCaseRepository.GetAll();

                DeltaBeamTypes DeltaBeam;
                // The enum name is the section type name plus the size with dashes removed, so a
                // size "A-B" contributes "AB". On a failed parse TryParse leaves the default value
                // 0, which the check below treats as no match.
                Enum.TryParse(startSection.NameType + startSection.NameSize.Replace("-", ""), out DeltaBeam);

                double weight = 0;
                // A catalogue unit mass replaces area times density only when parsing gave a
                // nonzero value and the name code contains "Delta". The same weight is then used
                // at both ends.
                if (DeltaBeam != 0 && startSection.NameCode.Contains("Delta"))
                {
                    DeltaBeam DeltaBeam2 = new DeltaBeam(DeltaBeam);
                    weight = DeltaBeam2.UnitMass;
                }

                foreach (var lc in loadCases)
                {
                    if (lc.SelfWeight)
                    {
                        // Values are mass per length times 9.81 along global -Z. For example, an
                        // area of 0.01 and a density of 7850 give 78.5 × 9.81 ≈ 770.1 at that end.
                        // Start and end use their own section areas, so a tapered bar gets a
                        // linearly varying load.
                        selfLoads.Add(new LineLoad3D
                        {
                            LoadType = LoadType.Force,
                            LoadCaseGuid = lc.Guid,
                            Start = lineSegment.Point1,
                            End = lineSegment.Point2,
                            StartValue = (weight == 0 ? startSection.Geometry.Area() * density : weight) * 9.81,
                            EndValue = (weight == 0 ? endSection.Geometry.Area() * density : weight) * 9.81,
                            Direction = new Point3D(0, 0, -1)
                        });
                    }
                }
            }

            return selfLoads;
        }
        /// <summary>
        /// Takes only the first point of each contour edge, which still covers every vertex of a
        /// closed chain of edges.
        /// </summary>
        public BoundingBox2D GetBarBoundingBox(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion)
        {
            List<Point2D> points = GetVisibleBarContours(bar, planeQuaternion).SelectMany(x => x.GetContour().Edges).Select(edge => edge.Points[0]).ToList();
            
            return new BoundingBox2D(points);
        }
        

        /// <summary>
        /// Start and end section geometries are offset by the first and last physical alignment and
        /// grouped with the start materials. Their edges are reduced to 1D visible intervals seen
        /// from one direction. Each interval is laid along a projected reference axis and placed at
        /// the bar's start or end point on the plane, giving one start segment and one end segment
        /// per visible part, tagged with a material guid.
        /// </summary>
        public IEnumerable<ContourWithMaterial> GetVisibleBarContours(IElementDefinition<IBarMark> bar, Quaternion planeQuaternion)
        {
            List<ISectionMaterial> startSectionMaterial = unitOfWork.SectionMaterialRepository
                .GetAllSectionMaterialsInSection(bar.Mark.StartSection).ToList();
            List<ISectionMaterial> endSectionMaterial = unitOfWork.SectionMaterialRepository
                .GetAllSectionMaterialsInSection(bar.Mark.EndSection).ToList();

            IEnumerable<ISection> startSections = startSectionMaterial
                .Select(x => unitOfWork.SectionRepository.Get(x.SectionGuid));
            IEnumerable<ISection> endSections = endSectionMaterial
                .Select(x => unitOfWork.SectionRepository.Get(x.SectionGuid));

            // Only the start section's materials are read; the same list is paired with both the
            // start and end geometries.
            List<IMaterial> materials = startSectionMaterial
                .Select(x => unitOfWork.MaterialRepository.Get(x.MaterialGuid)).ToList();

            // DeepCopy keeps the alignment offset from moving the geometry stored in the
            // repository.
            List<IGeometry> startSectionGeometries = startSections
                .Select(x => x.Geometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.First())).ToList();

            List<IGeometry> endSectionGeometries = endSections
                .Select(x => x.Geometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.Last())).ToList();

            // Components of the plane's forward vector along the bar's up and forward axes,
            // negated and made unit length; this is the viewing direction for the 1D visibility
            // below.
            Point2D lineStart = new Point2D(planeQuaternion.GetForwardVector()
                .DotProduct(bar.Element.Quaternion.GetUpVector()),
                planeQuaternion.GetForwardVector().DotProduct(bar.Element.Quaternion.GetForwardVector())).Scale(-1).ConvertToUnitVector();
            
            // The cross product of the bar's left axis and the plane's forward vector, rotated by
            // the inverse plane quaternion into plane coordinates. Interval bounds are scaled
            // along this axis.
            Point3D projectToPlaneReferenceAxis = bar.Element.Quaternion.GetLeftVector().CrossProduct(planeQuaternion.GetForwardVector()).Rotate(planeQuaternion.DeepCopy().Inverse());
            
            List<ContourWithMaterial> contourWithMaterials = new List<ContourWithMaterial>();
            // When both components are zero, there is no viewing direction, so an empty list is
            // returned.
            if (lineStart.IsZero()) return contourWithMaterials;
                   
            GeometryMaterial geometryMaterialsStart = new GeometryMaterial(startSectionGeometries, materials);
            GeometryMaterial geometryMaterialsEnd = new GeometryMaterial(endSectionGeometries, materials);

            List<VisiblePart1DFromDirection> visibleBarStart = geometryMaterialsStart.GetAllEdges()
                .CommonGeometry2D().Get1DVisibleParts(lineStart).ToleranceDefault().ToList();
            List<VisiblePart1DFromDirection> visibleBarEnd = geometryMaterialsEnd.GetAllEdges()
                .CommonGeometry2D().Get1DVisibleParts(lineStart).ToleranceDefault().ToList();

            Point2D placementStart = bar.Element.Placement.DeepCopy().TransformToPoint2D(planeQuaternion);
            Point2D placementEnd = bar.Mark.Edge.Points.Last().TransformLocalToGlobal(bar.Element.Quaternion, bar.Element.Placement).TransformToPoint2D(planeQuaternion);

            // Start and end parts are paired by index, which assumes both sections yield the same
            // number of parts in the same order.
            for (int i = 0; i < visibleBarStart.Count; i++)
            {
                VisiblePart1DFromDirection visibleBarStartPart = visibleBarStart[i];
                VisiblePart1DFromDirection visibleBarEndPart = visibleBarEnd[i];
                // Intervals shorter than 1e-6 are skipped as degenerate.
                if (Math.Abs(visibleBarStartPart.VisiblePart1D[0] - visibleBarStartPart.VisiblePart1D[1]) <
                    Math.Pow(10, -6)) continue;
              
                LineSegment2D lineSegmentStart = LineSegment2D.NewLineSegment()
                    .Point1(projectToPlaneReferenceAxis.DeepCopy().Scale(visibleBarStartPart.VisiblePart1D[0]))
                    .Point2(projectToPlaneReferenceAxis.DeepCopy().Scale(visibleBarStartPart.VisiblePart1D[1]))
                    .Add(placementStart);

                LineSegment2D lineSegmentEnd = LineSegment2D.NewLineSegment()
                    .Point1(projectToPlaneReferenceAxis.DeepCopy().Scale(visibleBarEndPart.VisiblePart1D[0]))
                    .Point2(projectToPlaneReferenceAxis.DeepCopy().Scale(visibleBarEndPart.VisiblePart1D[1]))
                    .Add(placementEnd);

                // The material comes from the start geometry's edge index, so the end segment
                // carries the start part's material.
                IMaterial material =
                    geometryMaterialsStart.GetMaterialWithEdgeIndex(visibleBarStartPart.IndexLineRayIntersectionCountPart);
                contourWithMaterials.Add(new ContourWithMaterial(material.Guid, lineSegmentStart, lineSegmentEnd));
            }
            return contourWithMaterials;
        }
        /// <summary>
        /// The section outline is rotated by the angle between the bar's up axis and the plane's
        /// forward vector. Lines through the bar's start and end points run along the cross product
        /// of that forward vector and the bar's left axis.
        /// </summary>
        public IContour GetFictitiousBarContour(IElementDefinition<IFictitiousBarMark> fictitiousBar, Quaternion planeQuaternion)
        {
            Point3D alongLongitudinalAxisBar = planeQuaternion.GetForwardVector().CrossProduct(fictitiousBar.Element.Quaternion.GetLeftVector()).ConvertToUnitVector();

            IGeometry fictitiousBarGeometry = fictitiousBar.Mark.ConvertPropertiesToSection().Geometry;

            // Rounding to six decimals keeps the dot product within [-1, 1] for Acos, so
            // 1.0000000002 becomes 1 and gives angle 0 rather than NaN.
            double angle = Math.Acos(Math.Round(fictitiousBar.Element.Quaternion.GetUpVector().DotProduct(planeQuaternion.GetForwardVector()),6));

            fictitiousBarGeometry.Rotate(angle);

            Point3D pStart = fictitiousBar.Element.Placement;
            Point3D pEnd = fictitiousBar.Mark.Edge.Points.Last().TransformLocalToGlobal(fictitiousBar.Element.Quaternion, fictitiousBar.Element.Placement);

            Line3D lineStart = GeometryBuilder.Line3D().StartPoint(pStart).Direction(alongLongitudinalAxisBar);
            Line3D lineEnd = GeometryBuilder.Line3D().StartPoint(pEnd).Direction(alongLongitudinalAxisBar);

            // The same rotated geometry serves for both ends, so the outline has a constant depth.
            return GetBarContour(lineStart, lineEnd, fictitiousBarGeometry, fictitiousBarGeometry, planeQuaternion);
        }

        /// <summary>
        /// Works on a deep copy, so the repository's section is not changed. The sign of the
        /// plane's forward vector projected on the bar's left axis decides how the section is
        /// oriented.
        /// </summary>
        public ISection GetRotatedBarIntersectingPlaneSection(Guid sectionGuid, Point2D physicalAlignment, Quaternion barQuaternion, Quaternion plane)
        {
            ISection section = unitOfWork.SectionRepository.Get(sectionGuid).DeepCopy();

            double xProjection = plane.GetForwardVector().DotProduct(barQuaternion.GetLeftVector());

            Point2D twoDimensionalProjection = barQuaternion.GetUpVector().DeepCopy().TransformToPoint2D(plane);

            // X is negated before Atan2, so a projection of (0, 1) gives Atan2(1, -0) = π/2.
            double angle = Math.Atan2(twoDimensionalProjection.Y, -twoDimensionalProjection.X);
            // The offset is added before rotating, so it rotates and mirrors together with the
            // shape.
            section.Geometry.Add(physicalAlignment);
            if (0 < xProjection)
            {
                // Positive projection: rotate by -angle, then mirror both axes. Otherwise rotate
                // by +angle and mirror X only.
                section.Geometry.Rotate(-angle).MirrorX().MirrorY();
            }
            else
            {
                section.Geometry.Rotate(angle).MirrorX();
            }

            return section;
        }

        /// <summary>
        /// Collects the end points of every segment of the start and end section parts, so the box
        /// spans both end faces of the bar.
        /// </summary>
        public BoundingBox3D GetBarBoundingBox3D(IElementDefinition<IBarMark> elementDefinition)
        {
            Dictionary<ISectionMaterial, List<LineSegment3D>> startSections = this.bareSectionService.GetStartSection3DLineSegments(elementDefinition);
            Dictionary<ISectionMaterial, List<LineSegment3D>> endSections = this.bareSectionService.GetEndSection3DLineSegments(elementDefinition);

            List<Point3D> vertices = new List<Point3D>();
            vertices.AddRange(startSections.SelectMany(x => x.Value.SelectMany(y => y.GetEndPoints()))); 
            vertices.AddRange(endSections.SelectMany(x => x.Value.SelectMany(y => y.GetEndPoints()))); 
            
            return new BoundingBox3D(vertices);
        }

        private static IContour GetBarContour(Line3D lineStart, Line3D lineEnd, IGeometry startSectionRotatedToPlaneQuaternion, IGeometry endSectionRotatedToPlaneQuaternion, Quaternion planeQuaternion)
        {

            // Negating swaps the roles of min and max as distances along the lines. If the outer
            // geometry spans Y from -0.1 to 0.3, maxYStart is -0.3 and minYStart is 0.1.
            double maxYStart = -startSectionRotatedToPlaneQuaternion.OuterGeometry.GetMaximumSizesXY().Y;
            double minYStart = -startSectionRotatedToPlaneQuaternion.OuterGeometry.GetMinimumSizesXY().Y;

            double maxYEnd = -endSectionRotatedToPlaneQuaternion.OuterGeometry.GetMaximumSizesXY().Y;
            double minYEnd = -endSectionRotatedToPlaneQuaternion.OuterGeometry.GetMinimumSizesXY().Y;

            // Mirror y because of reference axis

            Contour contour = new Contour();


            // The four line edges go up the start side, along the max offset to the end, down the
            // end side, then back along the min offset. Each edge starts where the previous one
            // ends, closing the loop.
            contour.Edges = new List<IEdge>
            {
                new Edge
                {
                    EdgeType = EdgeType.Line,
                    Points = new List<Point2D>
                    {
                        new  Point2D(lineStart.GetPointOnLine(minYStart).TransformToPoint2D(planeQuaternion)),
                        new Point2D(lineStart.GetPointOnLine(maxYStart).TransformToPoint2D(planeQuaternion))
                    }
                },

                new Edge
                {
                    EdgeType = EdgeType.Line,
                    Points = new List<Point2D>
                    {
                        new Point2D(lineStart.GetPointOnLine(maxYStart).TransformToPoint2D(planeQuaternion)),
                        new Point2D(lineEnd.GetPointOnLine(maxYEnd).TransformToPoint2D(planeQuaternion))
                    }
                },

                new Edge
                {
                    EdgeType = EdgeType.Line,
                    Points = new List<Point2D>
                    {
                        new Point2D(lineEnd.GetPointOnLine(maxYEnd).TransformToPoint2D(planeQuaternion)),
                        new Point2D(lineEnd.GetPointOnLine(minYEnd).TransformToPoint2D(planeQuaternion))
                    }
                },

                new Edge
                {
                    EdgeType = EdgeType.Line,
                    Points = new List<Point2D>
                    {
                        new Point2D(lineEnd.GetPointOnLine(minYEnd).TransformToPoint2D(planeQuaternion)),
                        new Point2D(lineStart.GetPointOnLine(minYStart).TransformToPoint2D(planeQuaternion))
                    }
                }
            };

            return contour;
        }
    }
}
