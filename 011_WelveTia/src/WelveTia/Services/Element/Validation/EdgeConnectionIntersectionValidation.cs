/*
 * Flags edge connections where elements lying in more than two distinct planes meet through
 * connections that are neither free nor shear-only. For each result, it collects parallel
 * non-free, non-shear-only neighbours from other elements that overlap it or touch it at a joined
 * point, and adds itself when it qualifies. If those connections' elements span more than two
 * unique planes, all of them go into an error set. That set lives in the instance and is never
 * cleared, so logging reports only what GetMultipleIntersectingEdgeConnections has gathered, and
 * repeated runs accumulate.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.DesignErrors;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;

namespace WelveTia.Services.Element.Validation
{
    public class EdgeConnectionIntersectionValidation
    {
        private readonly IEnumerable<DimensionResult3D> dimensionResults;
        /// <summary>
        /// A HashSet keeps a connection found from several neighbours in the set only once.
        /// </summary>
        private readonly HashSet<DimensionResult3D> edgeConnectionsErrors = new HashSet<DimensionResult3D>();

        public EdgeConnectionIntersectionValidation(IEnumerable<DimensionResult3D> dimensionResults)
        {
            this.dimensionResults = dimensionResults;
        }

        public IEnumerable<DimensionResult3D> GetMultipleIntersectingEdgeConnections()
        {
            foreach (DimensionResult3D dimensionResult3D in dimensionResults)
            {
                // Free connections are dropped here, before any geometry is checked.
                IEnumerable<DimensionResult3D> intersectingBoundingBox = dimensionResults.GetIntersectingBox3D(dimensionResult3D)
                                                                                .Where(x => !x.GetEdgeConnection().Stiffnesses.IsFree());
                List<DimensionResult3D> connectedEdgeConnectionsInNotOnlyShear = GetConnectedEdgeConnectionsInNotOnlyShear(dimensionResult3D, intersectingBoundingBox);
                // Needs at least three unique planes. Three walls meeting on one line flag all
                // their connections; two walls flag nothing.
                if (2 < connectedEdgeConnectionsInNotOnlyShear.Select(x => x.GetElement()).GetUniquePlanes().ToList().Count)
                {
                    foreach (var edgeConnection in connectedEdgeConnectionsInNotOnlyShear)
                    {
                        edgeConnectionsErrors.Add(edgeConnection);
                    }
                }
            }

            // Returns the live set itself, not a copy.
            return edgeConnectionsErrors;
        }

        public void LogEdgeConnectionErrors()
        {
            if (edgeConnectionsErrors.Any())
            {
                // First() only supplies the table layout and cannot fail after Any().
                IoC.Logger.Error("The following edge connections have more than one connected edge connections which is not only shear:\r\n" + edgeConnectionsErrors.First().GetStringTable(edgeConnectionsErrors));
            }
        }

        public void WindowErrorMessage()
        {
            var language = new DesignErrorsLanguage();
            MessageLogBoxDialogViewModel messageLogBoxDialogViewModel = new MessageLogBoxDialogViewModel
            {
                Title = language.EdgeConnectionEquilibriumIssueTitle,
                Icon = Common.Enum.InformationTypeEnum.Error
            };
            messageLogBoxDialogViewModel.MessageStringBuilder.Append(language.EdgeConnectionEquilibriumIssue);
            IoC.UI.ShowMessageLogThreadSafe(messageLogBoxDialogViewModel);
        }

        private static List<DimensionResult3D> GetConnectedEdgeConnectionsInNotOnlyShear(DimensionResult3D dimensionResult3D, IEnumerable<DimensionResult3D> intersectingBoundingBox)
        {
            List<DimensionResult3D> edgeConnectionsInNotOnlyShear = new List<DimensionResult3D>();
            foreach (DimensionResult3D otherDimensionResult3D in intersectingBoundingBox)
            {
                // Skipping the same element guid also skips the connection itself, which the
                // bounding-box query returns too.
                if ((otherDimensionResult3D.GetElementGuid() == dimensionResult3D.GetElementGuid()) ||
                    otherDimensionResult3D.GetEdgeConnection().Stiffnesses.IsOnlyShear() ||
                    !otherDimensionResult3D.IsParallel(dimensionResult3D))
                {
                    continue;
                }

                IList<Point3D> parallelIntersections = dimensionResult3D.GetParallelIntersections(otherDimensionResult3D);
                if (!parallelIntersections.Any())
                {
                    continue;
                }

                // An overlapping neighbour is added here and may be added again by the
                // single-point check below. The caller's HashSet absorbs the repeat.
                if (1 < parallelIntersections.Count)
                {
                    edgeConnectionsInNotOnlyShear.Add(otherDimensionResult3D);
                }

                Point3D parallelIntersection = parallelIntersections.First();
                // Both connections must be joined at the shared point, unless the point lies
                // inside either edge.
                if (IsPointConnectedToEdgeConnection(parallelIntersection, otherDimensionResult3D) &&
                    IsPointConnectedToEdgeConnection(parallelIntersection, dimensionResult3D))
                {
                    edgeConnectionsInNotOnlyShear.Add(otherDimensionResult3D);
                }
            }

            // A free or shear-only connection can still get its neighbours flagged but is never
            // added itself.
            if (!dimensionResult3D.GetEdgeConnection().Stiffnesses.IsFree() && !dimensionResult3D.GetEdgeConnection().Stiffnesses.IsOnlyShear())
            {
                edgeConnectionsInNotOnlyShear.Add(dimensionResult3D);
            }

            return edgeConnectionsInNotOnlyShear;
        }

        /// <summary>
        /// Same endpoint rule as in the bar validation: start returns its joined flag, end returns
        /// its flag, and an interior point returns true.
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
