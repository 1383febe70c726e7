/*
 * Reports bars that connect to a shell edge connection. Each bar from the joined-mark service is
 * tested only against edge connections whose 3D boxes intersect it. A bar counts as connected
 * through one of three tests: a truss endpoint, a parallel overlap, or a crossing point. A single
 * touching point is decided by whether that end of the edge is joined. Matches are logged as a
 * table and shown in an error dialog; nothing is returned or thrown.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.DesignErrors;
using Domain.Services.Element;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark.Bars;

namespace WelveTia.Services.Element.Validation
{
    public class BarEdgeConnectionIntersectionValidation
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public BarEdgeConnectionIntersectionValidation(IElementJoinedMarkService elementJoinedMarkService)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Returns nothing; the only outcome is the log entry and the dialog.
        /// </summary>
        public void IsBarsConnectedToEdgeConnection(IList<DimensionResult3D> edgeConnectionResults)
        {
            IEnumerable<IElementDefinition<IBarLocationMark>> bars = elementJoinedMarkService.GetAllBarElements();
            var intersectingBars = new List<IElementDefinition<IBarLocationMark>>();
            foreach (IElementDefinition<IBarLocationMark> bar in bars)
            {
                // The bounding-box test is a cheap prefilter; the exact geometric checks follow in
                // IsBarConnectedToShellEdgeConnection.
                IEnumerable<DimensionResult3D> intersectingEdgeConnectionResults = edgeConnectionResults.GetIntersectingBox3D(bar);
                if (IsBarConnectedToShellEdgeConnection(bar, intersectingEdgeConnectionResults))
                {
                    intersectingBars.Add(bar);
                }
            }

            if (intersectingBars.Any())
            {
                // First() cannot fail here because Any() was checked; the table layout comes from
                // the first bar's mark.
                IoC.Logger.Error("The following bars intersects edge connections:\r\n" + intersectingBars.First().Mark.GetStringTable(intersectingBars));
                WindowErrorMessage();
            }
        }

        private static void WindowErrorMessage()
        {
            // Title and text come from DesignErrorsLanguage; the dialog carries no bar details,
            // which are only in the log.
            var language = new DesignErrorsLanguage();
            MessageLogBoxDialogViewModel messageLogBoxDialogViewModel = new MessageLogBoxDialogViewModel
            {
                Title = language.BarIntersectingEdgeConnectionErrorTitle,
                Icon = Common.Enum.InformationTypeEnum.Error
            };
            messageLogBoxDialogViewModel.MessageStringBuilder.Append(language.BarIntersectingEdgeConnection);
            IoC.UI.ShowMessageLogThreadSafe(messageLogBoxDialogViewModel);
        }

        private static bool IsBarConnectedToShellEdgeConnection(IElementDefinition<IBarLocationMark> bar, IEnumerable<DimensionResult3D> intersectingEdgeConnectionResults)
        {
            // The bar is modelled as a 3D segment from its placement to its edge's end point.
            Point3D barEndPoint = bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D());
            var barLineSegment = LineSegment3D.NewLineSegment().Point1(bar.Element.Placement).Point2(barEndPoint);
            foreach (DimensionResult3D edgeConnection in intersectingEdgeConnectionResults)
            {
                // Trusses only get the endpoint test, never the parallel or crossing tests. A
                // failed truss test moves on to the next edge connection.
                if (bar.Mark.Type == ElementType.Truss)
                {
                    if (!IsTrussConnectedToEdgeConnection(barLineSegment, edgeConnection))
                    {
                        continue;
                    }
                    return true;
                }

                if (edgeConnection.IsParallel(barLineSegment))
                {
                    if (!IsConnectedParallel(barLineSegment, edgeConnection))
                    {
                        continue;
                    }

                    return true;
                }

                // Non-parallel segments that cross are intersected with the edge's full line.
                // ToleranceDefault rounds the point so the exact Equals checks on the edge
                // endpoints can match.
                if (barLineSegment.IsNotParallelSegmentsIntersecting(edgeConnection.Get3DLineSegment()))
                {
                    Point3D intersection = barLineSegment.GetIntersection(edgeConnection.Get3DLine()).ToleranceDefault();
                    if (IsPointConnectedToEdgeConnection(intersection, edgeConnection))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static bool IsTrussConnectedToEdgeConnection(LineSegment3D trussLineSegment, DimensionResult3D edgeConnection)
        {
            // Point1 is checked first. If it lies on the edge, Point2 is never considered, even
            // when Point1's end is not joined.
            if (edgeConnection.IsOnSegment(trussLineSegment.Point1))
            {
                return IsPointConnectedToEdgeConnection(trussLineSegment.Point1, edgeConnection);
            }

            if (edgeConnection.IsOnSegment(trussLineSegment.Point2))
            {
                return IsPointConnectedToEdgeConnection(trussLineSegment.Point2, edgeConnection);
            }

            return false;
        }

        private static bool IsConnectedParallel(LineSegment3D lineSegment, DimensionResult3D edgeConnection)
        {
            // No shared points means no overlap. Two or more points mean the segments overlap
            // along a length, which counts as connected regardless of joined flags. A single point
            // is judged by the joined flags.
            IList<Point3D> parallelIntersections = lineSegment.GetParallelIntersections(edgeConnection.Get3DLineSegment());
            if (!parallelIntersections.Any())
            {
                return false;
            }

            if (1 < parallelIntersections.Count)
            {
                return true;
            }

            if (IsPointConnectedToEdgeConnection(parallelIntersections.First(), edgeConnection))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A point equal to the edge's start returns IsStartPointJoined, and one equal to its end
        /// returns IsEndPointJoined. Any other point returns true, for example a bar meeting the
        /// middle of an edge. Equality is exact, so the caller must pass rounded points.
        /// </summary>
        private static bool IsPointConnectedToEdgeConnection(Point3D pointToCheck, DimensionResult3D edgeConnection)
        {
            if (pointToCheck.Equals(edgeConnection.Get3DLineSegment().Point1))
            {
                return edgeConnection.GetEdge().IsStartPointJoined;
            }

            return !pointToCheck.Equals(edgeConnection.Get3DLineSegment().Point2) || edgeConnection.GetEdge().IsEndPointJoined;
        }
    }
}
