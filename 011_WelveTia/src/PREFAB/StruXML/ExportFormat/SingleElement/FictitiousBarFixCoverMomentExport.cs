/*
 * Builds fictitious bar elements along cover edges that carry moment loads whose direction is
 * parallel to the cover's forward vector. Moment line loads contribute their own segment, and
 * moment point loads contribute the first cover edge that contains the load point. The collected
 * segments are joined where possible. Each joined segment then becomes one bar on the first
 * matching cover that has the segment on its plane. The bar is oriented by the segment direction
 * and a vector perpendicular to that direction and the cover's forward vector.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Geometry.Builder.Quaternion;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.ElementDefinition;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.EndConditions;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Services.Element;

#endregion

namespace PREFAB.StruXML.ExportFormat.SingleElement
{
    public class FictitiousBarFixCoverMomentExport : IFictitiousBarFixCoverMomentExport
    {
        /// <summary>
        /// Used only to construct each new element definition that this class returns.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public FictitiousBarFixCoverMomentExport(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsFromOrthogonalMoments(
            IEnumerable<IPointLoad> pointLoads
            , IEnumerable<ILineLoad3D> lineLoads
            , IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            // Materialised once so the covers can be searched repeatedly; ToDictionary throws if
            // two covers share an element Guid.
            var shells = elements.ToList();

            var dictShellsByGuids = shells.ToDictionary(x => x.Element.Guid, y => y);

            var linesParallelOnCovers = new List<LineSegment3D>();
            foreach (var lineLoad in lineLoads.Where(x => x.LoadType == LoadType.Moment))
            {
                // TryGetValue leaves shell null when the load belongs to no given cover, so such
                // loads are skipped, as are moments not parallel to the cover's forward vector.
                dictShellsByGuids.TryGetValue(lineLoad.AssignedToElementGuid, out var shell);

                if (shell == null
                    || !lineLoad.Direction.IsParallel(shell.Element.Quaternion.GetForwardVector(), 6))
                {
                    continue;
                }

                linesParallelOnCovers.Add(lineLoad.Get3DLineSegment());
            }

            foreach (var pointLoad in pointLoads.Where(x => x.LoadType == LoadType.Moment))
            {
                dictShellsByGuids.TryGetValue(pointLoad.AssignedToElementGuid, out var assignedElement);
                if (assignedElement == null
                    || !pointLoad.Direction.IsParallel(assignedElement.Element.Quaternion.GetForwardVector(), 6))
                {
                    continue;
                }

                // The cover's 2D edges are mapped to 3D through the assigned element; First throws
                // if no edge contains the load point.
                var line = assignedElement.Mark.Geometry.GetAllEdges().Select(x => x.GetLineSegment3D(assignedElement))
                                          .ToList().First(x => x.IsOnSegment(pointLoad.Placement).ToleranceDefault());

                linesParallelOnCovers.Add(line);
            }

            var fictitiousBars = new List<IElementDefinition<IFictitiousBarMark>>();
            // Returning here also keeps the First call below from throwing on an empty list.
            if (!linesParallelOnCovers.Any())
            {
                return fictitiousBars;
            }

            // The first segment is joined against the whole list, itself included, so overlapping
            // or touching segments merge into longer ones under the default tolerance.
            foreach (var lineSegment3D in linesParallelOnCovers.First()
                                                               .JoinWherePossible(linesParallelOnCovers)
                                                               .ToleranceDefault())
            {
                // The bounding-box test is a quick filter; a segment that touches no cover's box
                // yields no bar.
                var possibleShells = shells.Where(x => x.IsBoxIntersecting(lineSegment3D)).ToList();
                if (!possibleShells.Any())
                {
                    continue;
                }

                // First throws if none of the box-intersecting covers has the segment on its
                // plane.
                var firstShell = possibleShells.Where(x => x.IsOnPlane(lineSegment3D)).First();

                // Crossing the segment direction with the cover's forward vector gives the bar an
                // up vector perpendicular to both.
                var up = lineSegment3D.GetDirection().CrossProduct(firstShell.Element.Quaternion.GetForwardVector());

                fictitiousBars.Add(FictitiousElement(lineSegment3D, up, firstShell));
            }

            return fictitiousBars;
        }

        /// <summary>
        /// The parameter named loadDirection receives the computed up vector, not a load direction.
        /// </summary>
        private ElementDefinition<IFictitiousBarMark> FictitiousElement(LineSegment3D barLineSegment
            , Point3D loadDirection, IElementDefinition<ICoverMark> assignedElement)
        {
            // The edge runs in local coordinates from the origin to (length, 0); for example, a
            // segment of length 2.5 gives points (0,0) and (2.5,0). All stiffnesses are 1, the
            // unit mass is 0, and both ends set RotationY and RotationZ to 0.
            var fictitiousBar = new FictitiousBarMark
            {
                Guid = Guid.NewGuid(),
                Edge = new Edge
                {
                    EdgeType = EdgeType.Line,
                    Points = new List<Point2D> {new Point2D(), new Point2D(barLineSegment.GetLength(), 0)},
                },
                NormalStiffness = 1,
                RotationStiffness = 1,
                FirstAxisBendingStiffness = 1,
                SecondAxisBendingStiffness = 1,
                UnitMass = 0,
                Type = ElementType.FictitiousBar,
                StartEndCondition = new EndCondition {RotationY = 0, RotationZ = 0},
                EndEndCondition = new EndCondition {RotationY = 0, RotationZ = 0},
            };
            // The bar takes the cover's name and storey and links to its mark through MarkGuid. It
            // is placed at the segment's Point1 and is neither printed nor stabilizing. New Guids
            // are drawn on every call, so repeated runs produce different identifiers.
            var barElement = new Element
            {
                Guid = Guid.NewGuid(),
                Name = assignedElement.Element.Name,
                IsElementPrinted = false,
                IsStabilizingElement = false,
                MarkGuid = fictitiousBar.Guid,
                Placement = barLineSegment.Point1,
                Quaternion = Quaternion.NewQuaternion()
                                       .LeftVector(barLineSegment.GetDirection())
                                       .UpVector(loadDirection),
                Storey = assignedElement.GetStorey().Guid,
            };

            return new ElementDefinition<IFictitiousBarMark>(unitOfWork) {Element = barElement, Mark = fictitiousBar};
        }
    }
}
