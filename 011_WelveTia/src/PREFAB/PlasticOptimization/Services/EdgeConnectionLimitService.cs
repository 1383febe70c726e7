/*
 * Works out stiffnesses and plastic limits for a new edge connection, either for a given plastic
 * line or for an element on its own. It gathers what carries the element: its own connected edges,
 * line supports under it and the edges of neighbouring elements. It sums their values per axis and
 * per direction, then sets the connection to the smaller of that and what it already has.
 * CreateNewLineSupportEdgeConnection and CreateNewPointSupportEdgeConnection are the entry points.
 * Both call GetLimitsFromAdjacentElements and GetLimitsFromSupportingEdges, and the latter gets
 * its edges from GetSupportingEdges. All sums and comparisons are made in global axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Stiffness;
using Domain.Services.Element;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Services
{
    /// <summary>
    /// Holds no state; every piece of model data arrives through the allPlasticElements and storey
    /// parameters.
    /// </summary>
    public class EdgeConnectionLimitService
    {
        /// <summary>
        /// Starts from the edge's own connection values and passes them through
        /// GetMinimumStiffnesses and GetMinimumPlasticLimits against two sums: one from the
        /// element's other supported edges and one from neighbours and line supports.
        /// </summary>
        internal EdgeConnection CreateNewLineSupportEdgeConnection(PlasticLine edge, PlasticElements allPlasticElements,
            IStorey storey)
        {
            // First throws if no shell element carries the edge's element Guid.
            var elementBelow = allPlasticElements.GetShellElements()
                .First(x => x.GetElementGuid() == edge.GetElementGuid()).GetShell();

            var limitsInPlane = GetLimitsFromAdjacentElements(elementBelow, allPlasticElements, storey);
            var limitsNotInPlane =
                GetLimitsFromSupportingEdges(elementBelow, edge, allPlasticElements);

            // Both sums are held in global axes, so the edge's values are turned to global with
            // its quaternion before the comparison and back to local afterwards; comparing local
            // against global values would mix unrelated axes.
            var stiffness = edge.EdgeConnection.Stiffnesses.TransformToGlobal(edge.GetQuaternion())
                .GetMinimumStiffnesses(limitsNotInPlane.Stiffnesses)
                .GetMinimumStiffnesses(limitsInPlane.Stiffnesses)
                .TransformToLocal(edge.GetQuaternion());

            // Same chain as the stiffnesses, after which GetLimit is given the capped local
            // stiffness from the step above, so that step has to come first.
            var plasticLimits = (PlasticLimits) edge.EdgeConnection.PlasticLimits.TransformToGlobal(edge.GetQuaternion())
                .GetMinimumPlasticLimits(limitsNotInPlane.PlasticLimits)
                .GetMinimumPlasticLimits(limitsInPlane.PlasticLimits).TransformToLocal(edge.GetQuaternion())
                .GetLimit(stiffness);

            // Detach and FrictionCoefficient are copied unchanged from the edge; only stiffnesses
            // and plastic limits are limited.
            return new EdgeConnection
            {
                Detach = edge.EdgeConnection.Detach,
                FrictionCoefficient = edge.EdgeConnection.FrictionCoefficient,
                Stiffnesses = stiffness,
                PlasticLimits = plasticLimits
            };
        }

        /// <summary>
        /// Returns the connected edges of the shell whose element Guid matches elementBelow,
        /// leaving out any edge whose segment equals that of the given edge within the default
        /// tolerance; First throws if no shell matches.
        /// </summary>
        private List<PlasticEdge> GetSupportingEdges(IElementDefinition<ICoverMark> elementBelow,
            PlasticLine edge, PlasticElements allPlasticElements)
        {
            // Edges that are free (unconnected) are dropped because they provide no support.
            return allPlasticElements
                .GetShellElements()
                .First(x => x.GetShell().Element.Guid.Equals(elementBelow.Element.Guid))
                .GetEdges()
                .Where(x => !x.IsFree())
                .Where(x => !x.Get3DLineSegment().EqualLineSegments(edge?.Get3DLineSegment()).ToleranceDefault())
                .ToList();
        }

        /// <summary>
        /// Adds up the capacity of the supporting edges component by component, keeping negative
        /// and positive directions apart. Each edge's values are moved into global axes before
        /// summing, so the fields named MovingLocalX and so on in the result carry global-axis
        /// totals. Example: two edges whose global positive MovingLocalZ after Inverse is 40 and 60
        /// give a positive MovingLocalZ of 100.
        /// </summary>
        private EdgeConnection GetLimitsFromSupportingEdges(IElementDefinition<ICoverMark> elementBelow, 
            PlasticLine edge, PlasticElements allPlasticElements)
        {
            // If no supporting edge remains, every sum below is zero, and the later minimum then
            // returns zero limits.
            var connectedEdges = GetSupportingEdges(elementBelow, edge, allPlasticElements);

            // Inverse is applied after the global transform, so it acts on global-axis values.
            var stiffnesses = connectedEdges.Select(x => x.EdgeConnection.Stiffnesses
                .TransformToGlobal(x.GetQuaternion()).Inverse()).ToList();

            // Each edge's plastic limits go through GetLimit with that edge's own stiffnesses
            // while both are still in local axes, and only then are turned to global axes and
            // inverted.
            var plasticLimits = connectedEdges.Select(x => x.EdgeConnection.PlasticLimits
                .GetLimit(x.EdgeConnection.Stiffnesses).TransformToGlobal(x.GetQuaternion()).Inverse()).ToList();

            // Every one of the six components is summed the same way; a component missing here
            // would come out at its default in the result.
            return new EdgeConnection
            {
                Stiffnesses = new Stiffnesses
                {
                    MovingLocalX = new Stiffness(stiffnesses.Sum(x => x.MovingLocalX.Negative),
                        stiffnesses.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new Stiffness(stiffnesses.Sum(x => x.MovingLocalY.Negative),
                        stiffnesses.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new Stiffness(stiffnesses.Sum(x => x.MovingLocalZ.Negative),
                        stiffnesses.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new Stiffness(stiffnesses.Sum(x => x.RotationLocalX.Negative),
                        stiffnesses.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new Stiffness(stiffnesses.Sum(x => x.RotationLocalY.Negative),
                        stiffnesses.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new Stiffness(stiffnesses.Sum(x => x.RotationLocalZ.Negative),
                        stiffnesses.Sum(x => x.RotationLocalZ.Positive))
                },
                PlasticLimits = new PlasticLimits
                {
                    MovingLocalX = new PlasticLimit(plasticLimits.Sum(x => x.MovingLocalX.Negative),
                        plasticLimits.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new PlasticLimit(plasticLimits.Sum(x => x.MovingLocalY.Negative),
                        plasticLimits.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new PlasticLimit(plasticLimits.Sum(x => x.MovingLocalZ.Negative),
                        plasticLimits.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new PlasticLimit(plasticLimits.Sum(x => x.RotationLocalX.Negative),
                        plasticLimits.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new PlasticLimit(plasticLimits.Sum(x => x.RotationLocalY.Negative),
                        plasticLimits.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new PlasticLimit(plasticLimits.Sum(x => x.RotationLocalZ.Negative),
                        plasticLimits.Sum(x => x.RotationLocalZ.Positive))
                }
            };
        }

        /// <summary>
        /// Gathers what limits the element from outside it: line supports under its connection
        /// edges, and the edges of neighbouring elements on the storey, each neighbour counted
        /// through its own element's supporting edges.
        /// </summary>
        private EdgeConnection GetLimitsFromAdjacentElements(IElementDefinition<ICoverMark> element,
            PlasticElements allPlasticElements, IStorey storey)
        {
            // Candidate neighbours are shells on this storey with at least one edge connected to
            // something on another storey.
            var connectedElements = allPlasticElements.GetShellElements()
                .Where(x => x.GetShell().GetStorey().Guid.Equals(storey.Guid))
                .Where(x => x.GetEdges().Any(e =>
                    e.ConnectedTo.Any(y => !y.GetStoreyGuid().Equals(storey.Guid))))
                .ToList();

            // A line support counts when one of the element's connection edges with a set
            // connection type gives exactly two parallel intersection points with it; any other
            // count leaves the support out.
            var connectedSupports = allPlasticElements.GetLineSupports().Where(plasticLineSupport =>
                    element.Mark.Geometry.GetAllEdges().Where(edge =>
                        edge.EdgeConnectionType != Guid.Empty &&
                        edge.IsEdgeConnection()).Any(e =>
                        e.GetLineSegment3D(element)
                            .GetParallelIntersections(plasticLineSupport.Get3DLineSegment()).Count.Equals(2)))
                .ToList();

            // Supports already carry limits, which are taken as they are and only turned to global
            // axes; they are not routed through supporting edges.
            var linesStiffnesses = connectedSupports
                .Select(x => x.GetStiffnessesLimit().TransformToGlobal(x.GetQuaternion())).ToList();
            var linesPlasticLimits = connectedSupports
                .Select(x => x.GetPlasticLimitsLimit().TransformToGlobal(x.GetQuaternion())).ToList();

            // Neighbour edges are matched the same way, by two parallel intersections, but only
            // against the element's line-type connection edges. If this list is empty and there
            // are no supports, the check below still holds because All is true on an empty list,
            // and a rigid connection is returned.
            var connectedEdges = connectedElements.SelectMany(
                    x => x.GetEdges().Where(e => element.Mark.Geometry.GetAllEdges()
                        .Where(edge =>
                            edge.EdgeType == EdgeType.Line &&
                            edge.IsEdgeConnection()).Any(y =>
                            y.GetLineSegment3D(element).GetParallelIntersections(e.Get3DLineSegment()).Count == 2)))
                .ToList();
            // A neighbour's edge gives a limit only through its element's other supported edges.
            // With no such edge and no line support (the element stands on another element)
            // nothing here limits the joint: a rigid joint of the default capacity stands in.
            if (!connectedSupports.Any() && connectedEdges.All(x => !GetSupportingEdges(x.GetShellElement().GetShell(), x, allPlasticElements).Any()))
                return new EdgeConnection(StiffnessPredefined.Rigid);

            // For each neighbour edge the capacity comes from the other supported edges of that
            // neighbour, through GetLimitsFromSupportingEdges, which leaves the shared edge itself
            // out.
            var stiffnesses = connectedEdges.Select(x => GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(), x,
                    allPlasticElements))
                .Select(x => x.Stiffnesses).ToList();

            // Same per-edge source as the stiffnesses; only the plastic limits are kept from each
            // result.
            var plasticLimits = connectedEdges.Select(x => GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(),
                    x, allPlasticElements))
                .Select(x => x.PlasticLimits).ToList();

            // MovingLocalX comes only from neighbours lying in the same plane as the element;
            // neighbours in other planes add to the other five components but not to this one.
            var inPlaneStiffnesses = connectedEdges
                .Where(x => x.GetShellElement().GetPlane().Equals(element.GetPlane())).Select(x =>
                    GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(), x,
                        allPlasticElements).Stiffnesses.MovingLocalX)
                .ToList();

            var inPlanePlasticLimits = connectedEdges
                .Where(x => x.GetShellElement().GetPlane().Equals(element.GetPlane()))
                .Select(x => GetLimitsFromSupportingEdges(x.GetShellElement().GetShell(), x,
                    allPlasticElements).PlasticLimits.MovingLocalX).ToList();

            // Each component is the sum over neighbour edges plus the sum over line supports,
            // negative and positive kept apart. Example: neighbour edges with positive
            // MovingLocalY of 10 and 20 and one support with 5 give 35; MovingLocalX uses the
            // in-plane lists in place of the full ones.
            var limits = new EdgeConnection
            {
                Stiffnesses = new Stiffnesses
                {
                    MovingLocalX = new Stiffness(inPlaneStiffnesses.Sum(x => x.Negative) +
                                                 linesStiffnesses.Sum(x => x.MovingLocalX.Negative),
                        inPlaneStiffnesses.Sum(x => x.Positive) + linesStiffnesses.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new Stiffness(stiffnesses.Sum(x => x.MovingLocalY.Negative) +
                                                 linesStiffnesses.Sum(x => x.MovingLocalY.Negative),
                        stiffnesses.Sum(x => x.MovingLocalY.Positive) +
                        linesStiffnesses.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new Stiffness(stiffnesses.Sum(x => x.MovingLocalZ.Negative) +
                                                 linesStiffnesses.Sum(x => x.MovingLocalZ.Negative),
                        stiffnesses.Sum(x => x.MovingLocalZ.Positive) +
                        linesStiffnesses.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new Stiffness(
                        stiffnesses.Sum(x => x.RotationLocalX.Negative) +
                        linesStiffnesses.Sum(x => x.RotationLocalX.Negative),
                        stiffnesses.Sum(x => x.RotationLocalX.Positive) +
                        linesStiffnesses.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new Stiffness(
                        stiffnesses.Sum(x => x.RotationLocalY.Negative) +
                        linesStiffnesses.Sum(x => x.RotationLocalY.Negative),
                        stiffnesses.Sum(x => x.RotationLocalY.Positive) +
                        linesStiffnesses.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new Stiffness(
                        stiffnesses.Sum(x => x.RotationLocalZ.Negative) +
                        linesStiffnesses.Sum(x => x.RotationLocalZ.Negative),
                        stiffnesses.Sum(x => x.RotationLocalZ.Positive) +
                        linesStiffnesses.Sum(x => x.RotationLocalZ.Positive))
                },
                PlasticLimits = new PlasticLimits
                {
                    MovingLocalX = new PlasticLimit(
                        inPlanePlasticLimits.Sum(x => x.Negative) + linesPlasticLimits.Sum(x => x.MovingLocalX.Negative),
                        inPlanePlasticLimits.Sum(x => x.Positive) + linesPlasticLimits.Sum(x => x.MovingLocalX.Positive)),
                    MovingLocalY = new PlasticLimit(
                        plasticLimits.Sum(x => x.MovingLocalY.Negative) +
                        linesPlasticLimits.Sum(x => x.MovingLocalY.Negative),
                        plasticLimits.Sum(x => x.MovingLocalY.Positive) +
                        linesPlasticLimits.Sum(x => x.MovingLocalY.Positive)),
                    MovingLocalZ = new PlasticLimit(
                        plasticLimits.Sum(x => x.MovingLocalZ.Negative) +
                        linesPlasticLimits.Sum(x => x.MovingLocalZ.Negative),
                        plasticLimits.Sum(x => x.MovingLocalZ.Positive) +
                        linesPlasticLimits.Sum(x => x.MovingLocalZ.Positive)),
                    RotationLocalX = new PlasticLimit(
                        plasticLimits.Sum(x => x.RotationLocalX.Negative) +
                        linesPlasticLimits.Sum(x => x.RotationLocalX.Negative),
                        plasticLimits.Sum(x => x.RotationLocalX.Positive) +
                        linesPlasticLimits.Sum(x => x.RotationLocalX.Positive)),
                    RotationLocalY = new PlasticLimit(
                        plasticLimits.Sum(x => x.RotationLocalY.Negative) +
                        linesPlasticLimits.Sum(x => x.RotationLocalY.Negative),
                        plasticLimits.Sum(x => x.RotationLocalY.Positive) +
                        linesPlasticLimits.Sum(x => x.RotationLocalY.Positive)),
                    RotationLocalZ = new PlasticLimit(
                        plasticLimits.Sum(x => x.RotationLocalZ.Negative) +
                        linesPlasticLimits.Sum(x => x.RotationLocalZ.Negative),
                        plasticLimits.Sum(x => x.RotationLocalZ.Positive) +
                        linesPlasticLimits.Sum(x => x.RotationLocalZ.Positive))
                }
            };
            // The totals are in global axes, as the callers expect when they compare them with
            // other global values.
            return limits;
        }

        /// <summary>
        /// Same limiting as for a line but with no edge of its own to start from: the result is the
        /// smaller of the two sums, left in global axes, with Detach and FrictionCoefficient at
        /// their defaults.
        /// </summary>
        internal EdgeConnection CreateNewPointSupportEdgeConnection(IElementDefinition<ICoverMark> elementBelow,
            PlasticElements allPlasticElements, IStorey storey)
        {
            var limitsInPlane = GetLimitsFromAdjacentElements(elementBelow, allPlasticElements, storey);
            // Null stands for the absent line, so the exclusion of the edge's own segment in
            // GetSupportingEdges compares against a null segment.
            var limitsNotInPlane = GetLimitsFromSupportingEdges(elementBelow, null, allPlasticElements);

            var stiffness = limitsNotInPlane.Stiffnesses
                .GetMinimumStiffnesses(limitsInPlane.Stiffnesses);

            // GetLimit takes the combined stiffness computed just above, so the stiffness step
            // must run first.
            var plasticLimits = limitsNotInPlane.PlasticLimits.GetMinimumPlasticLimits(limitsInPlane.PlasticLimits)
                .GetLimit(stiffness);

            return new EdgeConnection
            {
                Stiffnesses = stiffness,
                PlasticLimits = plasticLimits
            };
        }
    }
}
