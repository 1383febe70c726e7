/*
 * Computes areas, weights, a centre-of-gravity ratio and 3D geometry (edge segments and faces) for
 * bar marks, reading bars, sections, section materials and materials through one unit of work.
 * Each Guid overload loads the bar from BarRepository and hands it to the matching IBarMark
 * overload. Areas sum the section geometry of every section material, and weights multiply each of
 * those areas by a density picked by material type. Start and end faces are built per section part
 * from the outer contour, and GetBodyFaces pairs them by index to form the side faces. Sections
 * and section materials are fetched as two lists and matched by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material.Types;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Section;
using Domain.Models.Dimension.SectionMaterial;
using Domain.Services.Bar;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace WelveTia.Services.Bars
{
    public class BarSectionService : IBarSectionService
    {
        /// <summary>
        /// Holds all repository access; nothing is cached, so every call queries the repositories
        /// again.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public BarSectionService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ISectionMaterial> GetStartSection(Guid markBarGuid)
        {
            // The loaded bar is passed on without a check, so what happens for an unknown Guid
            // depends on BarRepository.Get.
            var bar = unitOfWork.BarRepository.Get(markBarGuid);
            return GetStartSection(bar);
        }

        public IEnumerable<ISectionMaterial> GetStartSection(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.StartSection);
        }

        public IEnumerable<ISectionMaterial> GetEndSection(Guid markBarGuid)
        {
            var bar = unitOfWork.BarRepository.Get(markBarGuid);
            return GetEndSection(bar);
        }

        public IEnumerable<ISectionMaterial> GetEndSection(IBarMark bar)
        {
            return unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.EndSection);
        }

        public double GetStartSectionArea(Guid markBarGuid)
        {
            return GetStartSectionArea(unitOfWork.BarRepository.Get(markBarGuid));
        }
        /// <summary>
        /// Adds up the geometry area of each section material in the start section; a section with
        /// no materials gives 0.
        /// </summary>
        public double GetStartSectionArea(IBarMark bar)
        {
            double startSectionArea = 0;
            foreach (var x in GetStartSection(bar))
            {
                // Each section material is resolved to its section by SectionGuid, so a section
                // shared by two entries is counted twice.
                startSectionArea += unitOfWork.SectionRepository.Get(x.SectionGuid).Geometry.Area();
            }

            return startSectionArea;
        }
        public double GetEndSectionArea(Guid markBarGuid)
        {
            return GetEndSectionArea(unitOfWork.BarRepository.Get(markBarGuid));
        }
        public double GetEndSectionArea(IBarMark bar)
        {
            double endSectionArea = 0;
            foreach (var x in GetEndSection(bar))
            {
                endSectionArea += unitOfWork.SectionRepository.Get(x.SectionGuid).Geometry.Area();
            }

            return endSectionArea;
        }

        public double GetMaximumSectionArea(Guid markBarGuid)
        {
            var bar = unitOfWork.BarRepository.Get(markBarGuid);
            return GetMaximumSectionArea(bar);
        }

        public double GetMaximumSectionArea(IBarMark bar)
        {
            // Compares the summed start and end areas, e.g. start 200 and end 300 give 300; each
            // call repeats both area sums.
            return Math.Max(GetStartSectionArea(bar), GetEndSectionArea(bar));
        }

        public double GetMinimumSectionArea(Guid markBarGuid)
        {
            var bar = unitOfWork.BarRepository.Get(markBarGuid);
            return GetMinimumSectionArea(bar);
        }

        public double GetMinimumSectionArea(IBarMark bar)
        {
            // Same two sums as the maximum; a constant bar returns the same value from both.
            return Math.Min(GetStartSectionArea(bar), GetEndSectionArea(bar));
        }

        public double GetAverageWeightSections(IBarMark bar)
        {
            // When both ends share one section, its weight is computed once instead of being
            // averaged with itself.
            if (bar.StartSection == bar.EndSection)
            {
                return GetSectionMaterialWeight(bar.StartSection);
            }

            // Plain mean of the end weights, e.g. 10 and 30 give 20.
            return (GetSectionMaterialWeight(bar.StartSection) + GetSectionMaterialWeight(bar.EndSection)) / 2;
        }

        /// <summary>
        /// Returns where the weight centre lies along the bar as a fraction from the start,
        /// treating weight as varying linearly between the end values. For w0 = 10 and w1 = 30:
        /// measureSect = 20, y = 5 + 20/3 ≈ 11.667, areaTotal = 20, giving ≈ 0.583, which matches
        /// (w0 + 2·w1) / (3·(w0 + w1)).
        /// </summary>
        public double GetCenterOfGravityScalar(IBarMark bar)
        {

            if (bar.StartSection == bar.EndSection)
            {
                return 0.5;
            }

            double startSectionMaterialsWeight = GetSectionMaterialWeight(bar.StartSection);
            double endSectionMaterialsWeight = GetSectionMaterialWeight(bar.EndSection);
            // Relative tolerance of 1e-4 of the start weight, e.g. start 1000 treats any
            // difference below 0.1 as equal and returns the midpoint.
            if (Math.Abs(startSectionMaterialsWeight - endSectionMaterialsWeight) < startSectionMaterialsWeight * Math.Pow(10, -4))
            {
                return 0.5;
            }

            double measureSect = endSectionMaterialsWeight - startSectionMaterialsWeight;
            // measureSect / 2 * 2 / 3 reduces to measureSect / 3, the moment of the triangular
            // part of the trapezoid.
            double y = startSectionMaterialsWeight / 2 + measureSect / 2 * 2 / 3;
            double areaTotal = measureSect / 2 + startSectionMaterialsWeight;
            return y / areaTotal;
        }

        private IEnumerable<LineSegment3D> ConvertContourTo3DLineSegments(IContour contour, Quaternion quaternion, Point3D placement, Point2D physicalAlignment)
        {
             // Lazily maps each outer edge to a 3D segment, keeping edge order.
             return contour.Edges.Select(x => ConvertEdgeToLineSegment3D(x, quaternion, placement, physicalAlignment));
        }

        private LineSegment3D ConvertEdgeToLineSegment3D(IEdge edge, Quaternion quaternion, Point3D placement, Point2D physicalAlignment)
        {
            // Shifts the 2D point by the physical alignment, places it in local 3D as (0, x, y),
            // so the section lies in the plane X = 0, then rotates by the element quaternion and
            // translates by the placement.
            Point3D point1 = (new Point3D(0, edge.GetStartPoint2D().X + physicalAlignment.X, edge.GetStartPoint2D().Y + physicalAlignment.Y)).Rotate(quaternion).Add(placement);
            Point3D point2 = (new Point3D(0, edge.GetEndPoint2D().X + physicalAlignment.X, edge.GetEndPoint2D().Y + physicalAlignment.Y)).Rotate(quaternion).Add(placement);
            return LineSegment3D.NewLineSegment().Point1(point1).Point2(point2);
        }


        public Dictionary<ISectionMaterial, List<LineSegment3D>> GetStartSection3DLineSegments(IElementDefinition<IBarMark> bar)
        {
            Dictionary<ISectionMaterial, List<LineSegment3D>> dictionary = new Dictionary<ISectionMaterial, List<LineSegment3D>>();
            Point3D localPlacement = bar.Element.Placement;
            // Sections and section materials come from two separate queries and are paired by
            // index in the loop, so both must return the same count and order.
            var sections = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.StartSection).Select(x => unitOfWork.SectionRepository.Get(x)).ToList();
            var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.Mark.StartSection).ToList();
            for (var j = 0; j < sections.Count; j++)
            {
                // The start section uses the first physical alignment entry.
                List<LineSegment3D> list = ConvertContourTo3DLineSegments(sections[j].Geometry.OuterGeometry, bar.Element.Quaternion, localPlacement, bar.Mark.PhysicalAlignment.First()).ToList();
                list.Reverse();
                // Together with the Reverse above, this flips the traversal: edges A→B, B→C become
                // C→B, B→A, opposite to the end section's direction.
                list = list.Select(x => LineSegment3D.NewLineSegment().Point1(x.Point2).Point2(x.Point1)).ToList();
                // Dictionary.Add throws if the same section material object appears twice.
                dictionary.Add(sectionMaterials[j], list);
            }

            return dictionary;
        }

        public Dictionary<ISectionMaterial, List<LineSegment3D>> GetEndSection3DLineSegments(IElementDefinition<IBarMark> bar)
        {
            Dictionary<ISectionMaterial, List<LineSegment3D>> dictionary = new Dictionary<ISectionMaterial, List<LineSegment3D>>();
            Point3D localPlacement = bar.Element.Placement;
            LineSegment3D barLineSegment = bar.Mark.GetLineSegment().TransformLocalToGlobal(bar.Element.Quaternion, localPlacement);
            var sections = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.EndSection).Select(x => unitOfWork.SectionRepository.Get(x)).ToList();
            // Offset from the start to the end of the bar: the global bar direction scaled by the
            // bar length.
            var offset = barLineSegment.GetDirection().Scale(bar.Mark.GetLength());
            var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(bar.Mark.EndSection).ToList();
            for (var j = 0; j < sections.Count; j++)
            {
                // The offset is added to a copy of the placement so the element's own placement
                // stays unchanged; the end section uses the last physical alignment entry.
                dictionary.Add(sectionMaterials[j], ConvertContourTo3DLineSegments(sections[j].Geometry.OuterGeometry, bar.Element.Quaternion, localPlacement.DeepCopy().Add(offset), bar.Mark.PhysicalAlignment.Last()).ToList());
            }

          

            return dictionary;
        }


        // Public method to get face points for start section
        public IEnumerable<Face3D> GetStartSectionFaces(IElementDefinition<IBarMark> bar)
        {
            Guid startSectionGuid = bar.Mark.StartSection;

            // Fetch sections and section materials
            var sections = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(startSectionGuid)
                              .Select(x => unitOfWork.SectionRepository.Get(x)).ToList();
            var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(startSectionGuid).ToList();

            var faces = new List<Face3D>();
            for (int i = 0; i < sections.Count; i++)
            {
                // The material comes from the section material at the same index as the section
                // part.
                Guid sectionMaterialGuid = sectionMaterials[i].MaterialGuid;

                // Get the start point
                Point3D startPoint = ConvertEdgeToLineSegment3D(sections[i].Geometry.OuterGeometry.Edges.First(), bar.Element.Quaternion, bar.Element.Placement, bar.Mark.PhysicalAlignment.First()).Point2;

                // Normal for the start section (inverse of bar direction)
                Point3D normal = bar.Element.Quaternion.GetUpVector().Scale(-1);
                // The start normal is the negated up vector, so this cross product equals the end
                // face's xAxis, because (−u)×d = u×(−d).
                Point3D xAxis = normal.DeepCopy().CrossProduct(bar.GetBarLineSegment3D().GetDirection());
                // The bounding box of the aligned outer contour; subtracting its minimum point
                // below moves the face geometry so its minimum x and y become 0, e.g. x from
                // −50..50 becomes 0..100.
                BoundingBox2D boundingBox = sections[i].Geometry.OuterGeometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.First()).GetBoundingBox2D();

                Face3D face = new Face3D(sections[i].Geometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.First()).Subtract(boundingBox.MinimumPoint), startPoint, normal, xAxis)
                {
                    MaterialGuid = sectionMaterialGuid
                };
                faces.Add(face);
            }

            return faces;
        }

        // Public method to get face points for end section
        public IEnumerable<Face3D> GetEndSectionFaces(IElementDefinition<IBarMark> bar)
        {
            // Despite its name this holds an offset vector, the bar direction times the bar
            // length, used to move the placement to the bar end.
            var barLineSegment3D = bar.GetBarLineSegment3D().GetDirection().Scale(bar.Mark.GetLength());
            Guid endSectionGuid = bar.Mark.EndSection;

            // Fetch sections and section materials
            var sections = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(endSectionGuid)
                              .Select(x => unitOfWork.SectionRepository.Get(x)).ToList();
            var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(endSectionGuid).ToList();

            var faces = new List<Face3D>();
            for (int i = 0; i < sections.Count; i++)
            {
                Guid sectionMaterialGuid = sectionMaterials[i].MaterialGuid;
                // Get the start point
                Point3D startPoint = ConvertEdgeToLineSegment3D(sections[i].Geometry.OuterGeometry.Edges.First(), bar.Element.Quaternion, bar.Element.Placement.DeepCopy().Add(barLineSegment3D),
                    bar.Mark.PhysicalAlignment.Last()).Point1;

                // Normal for the end section
                Point3D normal = bar.Element.Quaternion.GetUpVector();
                // The up vector is not negated and the bar direction is reversed, so the xAxis
                // matches the start face's while the normal points the other way.
                Point3D xAxis = normal.DeepCopy().CrossProduct(bar.GetBarLineSegment3D().GetDirection().Scale(-1));
                BoundingBox2D boundingBox = sections[i].Geometry.OuterGeometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.Last()).GetBoundingBox2D();

                Face3D face = new Face3D(sections[i].Geometry.DeepCopy().Add(bar.Mark.PhysicalAlignment.Last()).Subtract(boundingBox.MinimumPoint), startPoint, normal, xAxis) { MaterialGuid = sectionMaterialGuid };
                faces.Add(face);
            }

            return faces;
        }

        public IEnumerable<Face3D> GetBodyFaces(IElementDefinition<IBarMark> bar)
        {
            var faceList = new List<Face3D>();
            var startSection = GetStartSectionFaces(bar).ToList();
            var endSection = GetEndSectionFaces(bar).ToList();
            // Start and end faces are paired by index, so the end list must have at least as many
            // faces in the same material order.
            for (int i = 0; i < startSection.Count; i++)
            {
                var startContour = startSection[i].GetOuterGeometry3D().ToList();
                var endContour = endSection[i].GetOuterGeometry3D().ToList();
                // Reverse and ShiftRight(1) reorder the end contour before its edges are paired
                // with start edges by index j.
                endContour.Reverse();
                endContour.ShiftRight(1);

                for (int j = 0; j < startSection[i].OuterGeometry.Edges.Count(); j++)
                {
                    var line = new List<LineSegment3D>();
                    var line1 = startContour[j];
                    var line2 = endContour[j];
                    // line3 joins the end of the start edge to the start of the end edge, and
                    // line4 joins the end edge back, giving the loop line1 → line3 → line2 →
                    // line4.
                    var line3 = LineSegment3D.NewLineSegment().Point1(line1.Point2).Point2(line2.Point1);
                    var line4 = LineSegment3D.NewLineSegment().Point1(line2.Point2).Point2(line1.Point1);
                    line.Add(line1);
                    line.Add(line3);
                    line.Add(line2);
                    line.Add(line4);
                    Point3D origin = line[0].Point1;
                    // (d1 × d3) is normal to the quad; crossing it with d1 gives a unit in-plane
                    // vector perpendicular to line1, and yAxis runs along line1 from origin.
                    Point3D xAxis = line1.GetDirection().CrossProduct(line3.GetDirection()).ConvertToUnitVector().CrossProduct(line1.GetDirection()).ConvertToUnitVector();
                    Point3D yAxis = line[0].GetDirection();
                    var contour = ConvertLinesToContour(line, origin, xAxis, yAxis);
                    // Each side face takes the material of its start face, so one face is created
                    // per outer edge of each section part.
                    Face3D face = new Face3D(new Geometry { OuterGeometry = contour }, origin, xAxis, yAxis) { MaterialGuid = startSection[i].MaterialGuid };
                    faceList.Add(face);
                }

            }

            return faceList;
        }

        /// <summary>
        /// Turns 3D segments into a flat contour by measuring each endpoint from origin along xAxis
        /// and yAxis with dot products. With origin (0,0,0), xAxis (1,0,0) and yAxis (0,1,0), the
        /// point (2,3,5) becomes (2,3). The axes are assumed perpendicular unit vectors for lengths
        /// to be preserved.
        /// </summary>
        private IContour ConvertLinesToContour(List<LineSegment3D> lines, Point3D origin, Point3D xAxis, Point3D yAxis)
        {
            var edgeList = new List<Edge>();
            foreach (var line in lines)
            {
                var point1 = line.Point1;
                var point2 = line.Point2;

                // Calculate vector from origin to each point
                var vectorPoint1 = point1.DeepCopy().Subtract(origin);
                var vectorPoint2 = point2.DeepCopy().Subtract(origin);

                // Calculate 2D coordinates using dot products
                double x1 = (vectorPoint1.DotProduct(xAxis)).Round(3);
                double y1 = (vectorPoint1.DotProduct(yAxis)).Round(3);

                double x2 = (vectorPoint2.DotProduct(xAxis)).Round(3);
                double y2 = (vectorPoint2.DotProduct(yAxis)).Round(3);

                var edge = new Edge
                {
                    Points = new List<Point2D>() { new Point2D(x1, y1), new Point2D(x2, y2) },
                    EdgeType = EdgeType.Line
                };
                edgeList.Add(edge);
            }

            return new Contour(edgeList);
        }



        /// <summary>
        /// Callers pass a bar's StartSection or EndSection here. Weight is the sum of area times
        /// density, e.g. areas 0.01 and 0.02 with densities 7850 and 2500 give 78.5 + 50 = 128.5.
        /// </summary>
        public double GetSectionMaterialWeight(Guid sectionMaterialGuid)
        {
            var sectionMaterials = unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(sectionMaterialGuid);
            double weight = 0;
            foreach (var sectionMaterial in sectionMaterials)
            {
                var geometry = unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid).Geometry;
                weight += geometry.Area() * GetDensity(sectionMaterial.MaterialGuid);
            }

            return weight;
        }

        /// <summary>
        /// The four steel types share the steel property repository, and concrete and timber each
        /// have their own; any other material type throws ArgumentOutOfRangeException.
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
                    return unitOfWork.SteelMaterialRepositoryRepository.Get(material.MaterialPropertyGuid).Density;
                case MaterialType.Concrete:
                    return unitOfWork.ConcreteMaterialRepository.Get(material.MaterialPropertyGuid).Density;
                case MaterialType.Timber:
                    return unitOfWork.TimberMaterialRepository.Get(material.MaterialPropertyGuid).Density;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
