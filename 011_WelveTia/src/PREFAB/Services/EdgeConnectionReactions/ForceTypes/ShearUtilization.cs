/*
 * Computes shear utilization for the edge connections of cover elements from stored dimension
 * results, and reports the highest value, or the element or load combination that produces it.
 * Each public method loads dimension results from the unit of work's repository and passes them to
 * GetMaximumUtilizationInfo or GetMaximumDetachUtilizationInfo. For element lists, each
 * per-element UtilizationLineResult is merged into one running result through MaximumUtilization.
 * The shear path divides each line's shear resultant by a capacity bounded by both the connection
 * and the slab, and may also add a detach ratio of shear to friction. The detach path uses only
 * that friction ratio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using MoreLinq;

namespace PREFAB.Services.EdgeConnectionReactions.ForceTypes
{
    /// <summary>
    /// Two flags passed to GetMaximumUtilizationInfo choose how detach counts: (true, true) always,
    /// (false, true) only when the ratio exceeds 1, and (false, false) never. Both Info helpers cap
    /// Maximum at 10^4, so an infinite ratio reaches callers as 10000.
    /// </summary>
    public class ShearUtilization : IShearEdgeConnectionCapacityUtilizationManager
    {
        /// <summary>
        /// Supplies ShearMaterial for a material and load combination, and ShearPlasticLimit for an
        /// edge connection.
        /// </summary>
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;
        /// <summary>
        /// Used only by the two load-combination lookups that restrict results to the combinations
        /// GetAllCalculatedToPrint returns.
        /// </summary>
        private readonly ILoadCombinationService loadCombinationService;

        public ShearUtilization(IDesignEdgeConnectionManager designEdgeConnectionManager, IUnitOfWork unitOfWork,
            IElementService elementService, ILoadCombinationService loadCombinationService)
        {
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
            this.loadCombinationService = loadCombinationService;
        }

        /// <summary>
        /// Uses every stored result of each element with detach always counted, and returns the
        /// element Guid that the merged result holds at the end.
        /// </summary>
        public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids)
        {
            var result = new UtilizationLineResult();
            foreach (var elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
                var newResult = GetMaximumUtilizationInfo(elementGuid, dimensionResults, true, true);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids,
            IEnumerable<Guid> loadCombinationGuids)
        {
            UtilizationLineResult result = new UtilizationLineResult();
            // Materialized once so that the caller's sequence is not enumerated again for every
            // element.
            List<Guid> guids = loadCombinationGuids.ToList();
            foreach (Guid elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository
                    .GetMultipleElementsDimensionResult(elementGuid, guids)
                    .ToList();
                var newResult = GetMaximumUtilizationInfo(elementGuid, dimensionResults, true, true);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        public Guid GetElementMaximumUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid)
        {
            return GetElementMaximumUtilization(elementGuids, new List<Guid>() {loadCombinationGuid});
        }

        /// <summary>
        /// Ranks elements by the friction ratio alone for one load combination and ignores shear
        /// capacity.
        /// </summary>
        public Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid)
        {
            UtilizationLineResult result = new UtilizationLineResult();
            foreach (Guid elementGuid in elementGuids)
            {
                var dimensionResults =
                    unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuid,
                        loadCombinationGuid);
                var newResult = GetMaximumDetachUtilizationInfo(elementGuid, dimensionResults);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        /// <summary>
        /// Draws on all stored results of the element, whereas the NoDetach variant considers only
        /// the printable combinations.
        /// </summary>
        public Guid GetMaximumUtilizationLoadCombination(Guid elementGuid)
        {
            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
            return GetMaximumUtilizationInfo(elementGuid, dimensionResults, true, true).LoadCombinationGuid;
        }

        /// <summary>
        /// Returns the merged Maximum instead of the element Guid, with detach counted in full.
        /// </summary>
        public double GetMaximumUtilization(IEnumerable<Guid> elementGuids)
        {
            var result = new UtilizationLineResult();
            foreach (var elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
                var newResult = GetMaximumUtilizationInfo(elementGuid, dimensionResults, true, true);
                result.MaximumUtilization(newResult);
            }

            return result.Maximum;
        }

        public double GetMaximumUtilization(Guid elementGuid)
        {
            // An empty Guid returns 0 before any repository call. Detach counts here only above 1,
            // so a friction ratio of 1 or less never raises the result above the shear ratio.
            if (elementGuid == Guid.Empty)
                return 0;
            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
            return Math.Min(GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, true).Maximum,
                Math.Pow(10, 4));
        }

        public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid)
        {
            if (elementGuid == Guid.Empty)
                return 0;
            var dimensionResults = unitOfWork.DimensionResultRepository
                .GetMultipleElementsDimensionResult(elementGuid, loadCombinationGuid).ToList();
            return Math.Min(GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, true).Maximum,
                Math.Pow(10, 4));
        }

        /// <summary>
        /// Reads the single result for one edge line, whose LineIndex must still index the cover's
        /// list of edges with connections.
        /// </summary>
        public double GetMaximumUtilization(Guid elementGuid, Guid loadCombinationGuid, int lineIndex)
        {
            if (elementGuid == Guid.Empty)
                return 0;
            var dimensionResult = unitOfWork.DimensionResultRepository
                .GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
            var dimensionResults = new List<IDimensionResult>() {dimensionResult};
            return Math.Min(GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, true).Maximum,
                Math.Pow(10, 4));
        }

        /// <summary>
        /// Ranks by shear only: both flags are false, so detach is ignored whatever its ratio.
        /// </summary>
        public Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids)
        {
            var result = new UtilizationLineResult();
            foreach (var elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
                var newResult = GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, false);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        public Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids)
        {
            var result = new UtilizationLineResult();
            foreach (var elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
                var newResult = GetMaximumDetachUtilizationInfo(elementGuid, dimensionResults);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        /// <summary>
        /// Shear-only ranking limited to the given load combinations, which are listed once outside
        /// the loop.
        /// </summary>
        public Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids,
            IEnumerable<Guid> loadCombinationGuids)
        {
            UtilizationLineResult result = new UtilizationLineResult();
            List<Guid> guids = loadCombinationGuids.ToList();
            foreach (Guid elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository
                    .GetMultipleElementsDimensionResult(elementGuid, guids)
                    .ToList();
                var newResult = GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, false);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        /// <summary>
        /// Detach-only ranking across several load combinations.
        /// </summary>
        public Guid GetElementMaximumDetachUtilization(IEnumerable<Guid> elementGuids,
            IEnumerable<Guid> loadCombinationGuids)
        {
            UtilizationLineResult result = new UtilizationLineResult();
            List<Guid> guids = loadCombinationGuids.ToList();
            foreach (Guid elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository
                    .GetMultipleElementsDimensionResult(elementGuid, guids);
                var newResult = GetMaximumDetachUtilizationInfo(elementGuid, dimensionResults);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        public Guid GetElementMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids, Guid loadCombinationGuid)
        {
            var result = new UtilizationLineResult();
            foreach (var elementGuid in elementGuids)
            {
                var dimensionResults = unitOfWork.DimensionResultRepository
                    .GetMultipleElementsDimensionResult(elementGuid, loadCombinationGuid).ToList();
                var newResult = GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, false);
                result.MaximumUtilization(newResult);
            }

            return result.ElementGuid;
        }

        public Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid)
        {
            // Only combinations returned by GetAllCalculatedToPrint are searched, so the winner is
            // drawn from that set.
            IEnumerable<Guid> loadCombinationGuids = loadCombinationService.GetAllCalculatedToPrint()
                .Select(x => x.Guid);
            var dimensionResults = unitOfWork.DimensionResultRepository
                .GetMultipleElementsDimensionResult(elementGuid, loadCombinationGuids).ToList();
            return GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, false).LoadCombinationGuid;
        }

        public Guid GetMaximumDetachUtilizationLoadCombination(Guid elementGuid)
        {
            IEnumerable<Guid> loadCombinationGuids = loadCombinationService.GetAllCalculatedToPrint()
                .Select(x => x.Guid);
            var dimensionResults = unitOfWork.DimensionResultRepository.GetMultipleElementsDimensionResult(elementGuid,
                loadCombinationGuids);
            return GetMaximumDetachUtilizationInfo(elementGuid, dimensionResults).LoadCombinationGuid;
        }

        /// <summary>
        /// Works in two passes. The element is chosen first, and then its value is recomputed from
        /// all of its stored results.
        /// </summary>
        public double GetMaximumUtilizationNoDetach(IEnumerable<Guid> elementGuids)
        {
            var elementGuid = GetElementMaximumUtilizationNoDetach(elementGuids);
            return GetMaximumUtilizationNoDetach(elementGuid);
        }

        public double GetMaximumUtilizationDetach(IEnumerable<Guid> elementGuids)
        {
            // The element is picked by the detach maximum, and its detach utilization is then
            // returned.
            var elementGuid = GetElementMaximumDetachUtilization(elementGuids);
            return GetMaximumUtilizationDetach(elementGuid);
        }

        public double GetMaximumUtilizationNoDetach(Guid elementGuid)
        {
            // Covers every load combination stored for the element.
            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid).ToList();
            return GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, false).Maximum;
        }

        public double GetMaximumUtilizationDetach(Guid elementGuid)
        {
            var dimensionResults = unitOfWork.DimensionResultRepository.GetDimensionResults(elementGuid);
            return GetMaximumDetachUtilizationInfo(elementGuid, dimensionResults).Maximum;
        }

        public double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid)
        {
            // This repository overload takes the load combination first and the element second.
            var dimensionResults = unitOfWork.DimensionResultRepository
                .GetDimensionResults(loadCombinationGuid, elementGuid).ToList();
            return GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, false).Maximum;
        }

        public double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid)
        {
            var dimensionResults = unitOfWork.DimensionResultRepository
                .GetMultipleElementsDimensionResult(elementGuid, loadCombinationGuid).ToList();
            return GetMaximumDetachUtilizationInfo(elementGuid, dimensionResults).Maximum;
        }

        /// <summary>
        /// A single line under shear alone, so the detach ratio cannot affect the value.
        /// </summary>
        public double GetMaximumUtilizationNoDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex)
        {
            var dimensionResult = unitOfWork.DimensionResultRepository
                .GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
            var dimensionResults = new List<IDimensionResult>() {dimensionResult};
            return GetMaximumUtilizationInfo(elementGuid, dimensionResults, false, false).Maximum;
        }

        /// <summary>
        /// A single line under the friction ratio alone. A connection without detach yields 0.
        /// </summary>
        public double GetMaximumUtilizationDetach(Guid elementGuid, Guid loadCombinationGuid, int lineIndex)
        {
            var dimensionResult = unitOfWork.DimensionResultRepository
                .GetDimensionResult(loadCombinationGuid, elementGuid, lineIndex);
            var dimensionResults = new List<IDimensionResult>() {dimensionResult};
            return GetMaximumDetachUtilizationInfo(elementGuid, dimensionResults).Maximum;
        }

        /// <summary>
        /// Returns an empty result when the element has no cover mark, no results, or no edges with
        /// connections.
        /// </summary>
        private UtilizationLineResult GetMaximumUtilizationInfo(Guid elementGuid,
            IList<IDimensionResult> results, bool addDetachBelowUtilization, bool addDetachAboveUtilization)
        {
            var result = new UtilizationLineResult();
            var cover = elementService.GetCoverMarkFromGuid(elementGuid);
            if (cover == null)
                return result;
            if (!results.Any())
                return result;
            // Starts unbounded, so when there is no slab with a material, only the connection's
            // plastic limit bounds capacity.
            double definedElementLimit = double.MaxValue;
            var cachedLimitGuid = Guid.Empty;
            ISlabMark slabMark = GetSlab(cover);
            var edges = cover.GetAllEdgesWithEdgeConnection().ToList();
            if (edges.Count == 0)
                return result;
            foreach (IDimensionResult dimensionResult in results)
            {
                // LineIndex selects the edge from the filtered list, so it must lie within range
                // or the indexer throws.
                IEdge edge = edges[dimensionResult.LineIndex];
                // The limit is shear strength of the slab material for this combination times slab
                // thickness. For example, 2.0 × 0.2 gives 0.4 per unit length.
                if ((dimensionResult.LoadCombinationGuid != cachedLimitGuid) && (slabMark != null))
                {
                    definedElementLimit = designEdgeConnectionManager.ShearMaterial(slabMark.Material,
                                              dimensionResult.LoadCombinationGuid) *
                                          slabMark.Thickness;
                }

                // The connection is looked up by the edge's type for each result.
                IEdgeConnection edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);

                double res = DimensionResultMaximum(dimensionResult, edgeConnection, definedElementLimit,
                    addDetachBelowUtilization, addDetachAboveUtilization);
                result.AddDimensionResult(dimensionResult, res);
            }

            // Clamps runaway ratios, such as the infinity produced when the friction limit is
            // zero.
            result.Maximum = Math.Min(result.Maximum, Math.Pow(10, 4));
            return result;
        }

        /// <summary>
        /// Unlike the shear path, this does not check for an empty sequence first. An empty
        /// sequence simply runs no loop and returns the empty result.
        /// </summary>
        private UtilizationLineResult GetMaximumDetachUtilizationInfo(Guid elementGuid,
            IEnumerable<IDimensionResult> results)
        {
            var result = new UtilizationLineResult();
            var cover = elementService.GetCoverMarkFromGuid(elementGuid);
            if (cover == null)
                return result;
            var edges = cover.GetAllEdgesWithEdgeConnection().ToList();
            if (edges.Count == 0)
                return result;

            foreach (IDimensionResult dimensionResult in results)
            {
                var lineIndex = dimensionResult.LineIndex;
                IEdge edge = edges[lineIndex];
                IEdgeConnection edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
                double res = DimensionResultMaximumDetach(dimensionResult, edgeConnection);
                result.AddDimensionResult(dimensionResult, res);
            }

            result.Maximum = Math.Min(result.Maximum, Math.Pow(10, 4));
            return result;
        }

        /// <summary>
        /// Returns 0 for a null result or a missing X distribution. Otherwise it returns the
        /// largest ratio over the X lines, taking the greater of the shear ratio and, when enabled,
        /// the detach ratio.
        /// </summary>
        private double DimensionResultMaximum([CanBeNull] IDimensionResult dimensionResult,
            [NotNull] IEdgeConnection edgeConnection, double elementLimit,
            bool addDetachBelowUtilization, bool addDetachAboveUtilization = true)
        {
            if (dimensionResult == null)
                return 0;
            double result = 0;
            if (dimensionResult?.ForceDistribution?.X == null)
            {
                return result;
            }

            // Capacity per unit length is the smaller of the slab limit and the connection's
            // plastic limit.
            double edgeConnectionLimit =
                Math.Min(elementLimit, designEdgeConnectionManager.ShearPlasticLimit(edgeConnection));
            foreach (var shear in dimensionResult.ForceDistribution.X)
            {
                double resultant = Math.Abs(shear.GetResultant());
                // Lines with a resultant below 0.1 are skipped, which also keeps DetachUtilization
                // from seeing a negligible load.
                if (Math.Abs(resultant) < 0.1)
                {
                    continue;
                }

                if (addDetachAboveUtilization && edgeConnection.Detach != DetachEnum.None)
                {
                    double detachUtilization =
                        DetachUtilization(shear, dimensionResult.ForceDistribution.Y, edgeConnection);
                    // When addDetachBelowUtilization is false, only ratios strictly above 1 are
                    // kept. For example, 0.8 is ignored, while 1.5 replaces any smaller shear
                    // ratio.
                    if (1 < detachUtilization || addDetachBelowUtilization)
                    {
                        // A ratio within 10^-4 of 1 is set to 0. This includes the 0.99999 that
                        // DetachUtilization returns for ratios near 1.
                        if (Math.Abs(detachUtilization - 1) < Math.Pow(10, -4))
                        {
                            detachUtilization = 0;
                        }
                        result = Math.Max(result, detachUtilization);
                    }
                }

                // Shear ratio is the resultant over capacity times line length. For example, 50 /
                // (20 × 5) = 0.5.
                result = Math.Max(result, resultant / (edgeConnectionLimit * shear.GetLength()));
            }

            return result;
        }

        /// <summary>
        /// Returns 0 when the connection has no detach. Otherwise it returns the largest friction
        /// ratio over lines whose shear resultant is at least 0.1, with no shear capacity term.
        /// </summary>
        private static double DimensionResultMaximumDetach([NotNull] IDimensionResult dimensionResult,
            [NotNull] IEdgeConnection edgeConnection)
        {
            double result = 0;
            if (edgeConnection.Detach == DetachEnum.None)
            {
                return result;
            }

            if (dimensionResult?.ForceDistribution?.X == null)
            {
                return result;
            }

            foreach (ILineDistribution shear in dimensionResult.ForceDistribution.X)
            {
                if (Math.Abs(Math.Abs(shear.GetResultant())) < 0.1)
                {
                    continue;
                }

                result = Math.Max(result,
                    DetachUtilization(shear, dimensionResult.ForceDistribution.Y, edgeConnection));
            }

            return result;
        }

        /// <summary>
        /// The limit is the absolute sum of the normal resultants over the shear line's span [x1,
        /// x2], times the friction coefficient. For example, normals of 40 with friction 0.5 give a
        /// limit of 20, and a shear of 30 then gives 1.5. A zero limit yields positive infinity,
        /// which the callers later cap at 10^4.
        /// </summary>
        private static double DetachUtilization(ILineDistribution shearForce,
            IEnumerable<ILineDistribution> normalForces,
            IEdgeConnection edgeConnection)
        {
            double limit = Math.Abs(normalForces.Sum(lineDistribution =>
                                        lineDistribution.GetResultantBetweenPoints(shearForce.x1, shearForce.x2)) *
                                    edgeConnection.FrictionCoefficient);
            double load = Math.Abs(shearForce.GetResultant());
            var result = Math.Max(0, load / limit);
            // Values within 10^-4 of 1 are reported as 0.99999, just below 1, so they do not count
            // as exceeding when only ratios above 1 are kept.
            if (Math.Abs(result - 1) < Math.Pow(10, -4))
                return 0.99999;
            return result;
        }

        /// <summary>
        /// Returns a slab only for a physical, plane cover whose material Guid is set. Otherwise it
        /// returns null, and capacity then rests on the connection limit alone.
        /// </summary>
        [CanBeNull]
        private ISlabMark GetSlab(ICoverMark coverMark)
        {
            if (!coverMark.IsPhysical() || !coverMark.IsPlane())
                return null;
            var slabMark = coverMark.Cast<ISlabMark>();

            if (slabMark.Material == Guid.Empty)
                return null;
            return slabMark;
        }
    }
}
