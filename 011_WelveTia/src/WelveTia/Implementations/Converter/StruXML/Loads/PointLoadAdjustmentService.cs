/*
 * Moves point loads that lie off their assigned element onto the element's edges and adds moment
 * loads at the new spot. These make up for the change in moment about the global origin. The batch
 * method puts the error reporter into collecting mode and adjusts each load. It shows all
 * equilibrium errors in one dialog and then switches the reporter back to showing at once. A load
 * with no matching element, or one already inside the element geometry, passes through unchanged.
 * A moved load becomes the moved copy plus up to three axis-aligned moment loads.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Converter.StruXML.Loads;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Converter.StruXML.Loads
{
    public class PointLoadAdjustmentService : IPointLoadAdjustmentService
    {
        private readonly ILoadAdjustmentErrorReporter errorReporter;

        public PointLoadAdjustmentService(ILoadAdjustmentErrorReporter errorReporter)
        {
            this.errorReporter = errorReporter;
        }

        public IEnumerable<IPointLoad> AdjustPointLoadsToAssignedStructure(IEnumerable<IPointLoad> pointLoads,
            IEnumerable<IElementDefinition<ICoverMark>> elements)
        {
            errorReporter.ShowImmediately = false;
            var adjustedLoads = new List<IPointLoad>();
            // ToDictionary throws if two elements share a Guid.
            var elementDictionary = elements.ToDictionary(x => x.Element.Guid, y => y);
            foreach (var pointLoad in pointLoads)
            {
                // A failed lookup leaves assignedElement null, and that load is then returned as
                // is.
                elementDictionary.TryGetValue(pointLoad.AssignedToElementGuid, out var assignedElement);
                adjustedLoads.AddRange(AdjustPointLoadToAssignedStructure(pointLoad, assignedElement));
            }

            errorReporter.ShowAccumulatedErrors();
            // The reporter is left showing each later error at once, whatever its state was before
            // this call.
            errorReporter.ShowImmediately = true;
            return adjustedLoads;
        }
        private IEnumerable<IPointLoad> AdjustPointLoadToAssignedStructure(IPointLoad pointLoad,
            IElementDefinition<ICoverMark> assignedElement)
        {
            if (assignedElement == null)
            {
                return new List<IPointLoad> { pointLoad };
            }

            if (IsPointLoadOnElementGeometry(pointLoad, assignedElement))
            {
                return new List<IPointLoad> { pointLoad };
            }

            var newPointLoadLocation = GetNewPointLoadLocation(pointLoad, assignedElement);
            var movedPointLoads = MovePointLoad(pointLoad, newPointLoadLocation).ToList();

            // The check covers the moved load together with its compensation loads. On failure
            // only an error is reported, and the moved loads are still returned.
            if (!CheckPointLoadForceEquilibrium(pointLoad, movedPointLoads))
            {
                errorReporter.ReportEquilibriumError(pointLoad.Guid, assignedElement.Element.Name);
            }
            return movedPointLoads;
        }

        private Point3D GetNewPointLoadLocation(IPointLoad pointLoad, IElementDefinition<ICoverMark> element)
        {
            // The load's line of action starts at its placement and runs along its direction.
            var pointLoadDirectionLine = Line3D.NewLine().StartPoint(pointLoad.Placement).Direction(pointLoad.Direction);
            var lineSegments = element.Mark.Geometry.GetAllEdges().Select(x => x.GetLineSegment3D(element)).ToList();
            // Parallel edges are dropped first, and crossing is tested with the default tolerance.
            var intersectingNotParallelLines = lineSegments.Where(x => !x.IsParallel(pointLoadDirectionLine))
                .Where(x => x.IsIntersecting(pointLoadDirectionLine).ToleranceDefault()).ToList();
            if (intersectingNotParallelLines.Any())
            {
                // The result is the point on the nearest crossing edge that is closest to the
                // placement, not the crossing point itself.
                return intersectingNotParallelLines.OrderBy(x => x.DistanceToPoint(pointLoad.Placement)).First()
                    .ClosestPoint(pointLoad.Placement);
            }
            // With no crossing edge, the nearest edge overall is used; if the geometry has no
            // edges, First throws.
            return lineSegments.OrderBy(x => x.DistanceToPoint(pointLoad.Placement)).First().ClosestPoint(pointLoad.Placement);
        }

        private bool IsPointLoadOnElementGeometry(IPointLoad pointLoad, IElementDefinition<ICoverMark> element)
        {
            // The geometry is tested in the element's local frame, so the global placement is
            // turned into local coordinates first. The tolerance is 1e-6.
            var pointLocalPlacement = pointLoad.Placement.TransformGlobalToLocal(element.Element.Quaternion,
                element.Element.Placement);
            return element.Mark.Geometry.IsPointInside(pointLocalPlacement, Math.Pow(10, -6));
        }
        private IEnumerable<IPointLoad> MovePointLoad(IPointLoad pointLoad, Point3D newPointLoadLocation)
        {
            // The load is deep-copied so the original keeps its placement for the moment
            // comparisons that follow.
            var movedPointLoad = pointLoad.DeepCopy();
            movedPointLoad.Placement = newPointLoadLocation;
            var movedPointLoads = new List<IPointLoad> { movedPointLoad };

            var momentDifference = GetMomentDifference(pointLoad, movedPointLoad);
            // If moving the load does not change its moment, no compensation loads are added.
            if (momentDifference.IsZero(6))
            {
                return movedPointLoads;
            }
            var momentDirection = GetMomentDirection(pointLoad, movedPointLoad);
            movedPointLoads.AddRange(CreateMomentCompensationLoads(pointLoad, newPointLoadLocation, momentDifference, momentDirection));
            return movedPointLoads;
        }

        private static Point3D GetMomentDifference(IPointLoad pointLoad, IPointLoad movedPointLoad)
        {
            var originalMoment = pointLoad.GetMomentAroundPoint(new Point3D()).Round(6);
            var movedMoment = movedPointLoad.GetMomentAroundPoint(new Point3D()).Round(6);
            // The difference is original minus moved, the moment the compensation loads must add
            // back. For example, an original moment of (0, 0, 10) and a moved one of (0, 0, 4)
            // give (0, 0, 6).
            return originalMoment.DeepCopy().Subtract(movedMoment).Round(6);
        }
        private static Point3D GetMomentDirection(IPointLoad pointLoad, IPointLoad movedPointLoad)
        {
            // This is the offset from the old placement to the new one.
            var placementChange = movedPointLoad.Placement.DeepCopy().Subtract(pointLoad.Placement);
            // The cross product of force and offset keeps its sign, so the direction lies along
            // the moment difference.
            return movedPointLoad.GetResultantVector().CrossProduct(placementChange).ConvertToUnitVector();
        }

        private static IEnumerable<IPointLoad> CreateMomentCompensationLoads(IPointLoad pointLoad, Point3D placement, Point3D momentDifference, Point3D momentDirection)
        {
            var movedPointLoads = new List<IPointLoad>();
            // One moment load per component above 0.001; each acts about its own global axis.
            // With a difference of (0.0005, 2, -3), two loads with values 2
            // and -3 are made.
            if (Math.Abs(momentDifference.X) > 0.001)
            {
                movedPointLoads.Add(CreateMomentLoad(pointLoad, placement, momentDifference.X, new Point3D(1, 0, 0)));
            }

            if (Math.Abs(momentDifference.Y) > 0.001)
            {
                movedPointLoads.Add(CreateMomentLoad(pointLoad, placement, momentDifference.Y, new Point3D(0, 1, 0)));
            }

            if (Math.Abs(momentDifference.Z) > 0.001)
            {
                movedPointLoads.Add(CreateMomentLoad(pointLoad, placement, momentDifference.Z, new Point3D(0, 0, 1)));
            }

            return movedPointLoads;
        }
        private static IPointLoad CreateMomentLoad(IPointLoad pointLoad, Point3D placement, double momentValue, Point3D momentDirection)
        {
            // Each compensation load keeps the original's load case and element, gets a fresh
            // Guid, and carries the signed component as its value about a unit axis.
            return new PointLoad
            {
                Guid = Guid.NewGuid(),
                LoadCaseGuid = pointLoad.LoadCaseGuid,
                AssignedToElementGuid = pointLoad.AssignedToElementGuid,
                Placement = placement,
                Value = momentValue,
                LoadType = LoadType.Moment,
                Direction = momentDirection
            };
        }

        private bool CheckPointLoadForceEquilibrium(IPointLoad pointLoad, List<IPointLoad> otherPointLoads)
        {
            // The moments of all resulting loads are summed component by component about the
            // origin. The sum is then compared with the original load's moment using precision 3.
            var moments = otherPointLoads.Select(x => x.GetMomentAroundPoint(new Point3D()))
                .ToList();
            var initialGlobalMoment = pointLoad.GetMomentAroundPoint(new Point3D());
            var moment = new Point3D(moments.Sum(x => x.X), moments.Sum(x => x.Y), moments.Sum(x => x.Z));
            return initialGlobalMoment.Equals(moment, 3);
        }
    }
}
