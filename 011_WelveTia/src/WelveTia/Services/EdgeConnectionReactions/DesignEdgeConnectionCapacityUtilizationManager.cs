/*
 * Combines three per-force-type utilization sources (compression, tension and shear) into single
 * maximum utilization figures for edge connections. Each utilization query asks all three sources
 * the same question and returns the largest answer through nested Math.Max, so whichever force
 * type governs decides the result. The elements in scope come from a given Guid, from a
 * caller-supplied list, or from the Guids of the FEM shell elements that the joined-mark service
 * returns, fetched again on every call. The NoDetach variants differ only in calling the shear
 * source's NoDetach methods, while compression and tension are queried the same way in both
 * families. Load-combination searches walk the combinations the load-combination service reports
 * as calculated to print.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Domain.Models.Dimension;
using Domain.Services.Element;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.LoadCombinations;
using PREFAB.Services.EdgeConnectionReactions.ForceTypes;

namespace WelveTia.Services.EdgeConnectionReactions
{
    public class DesignEdgeConnectionCapacityUtilizationManager : IDesignEdgeConnectionCapacityUtilizationManager
    {
        /// <summary>
        /// The sources are held as concrete types but handed out only through interfaces by the
        /// getters at the end; only the shear interface offers the NoDetach queries.
        /// </summary>
        private readonly CompressionUtilization compression;
        private readonly TensionUtilization     tension;
        private readonly ShearUtilization       shear;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;

        public DesignEdgeConnectionCapacityUtilizationManager(CompressionUtilization compression, TensionUtilization tension, ShearUtilization shear,
                                                              ILoadCombinationService loadCombinationService, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.compression              = compression;
            this.tension                  = tension;
            this.shear                    = shear;
            this.loadCombinationService   = loadCombinationService;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        /// <summary>
        /// Passes the whole shell Guid list to each source, so the result is the worst utilization
        /// across all shell elements, with no load combination named.
        /// </summary>
        public double GetMaximumUtilization()
        {
            var guids = elementJoinedMarkService.GetFEMShellElements().Select(x=>x.Element.Guid).ToList();
            var compressionUtilization = GetCompression().GetMaximumUtilization(guids);
            var tensionUtilization     = GetTension().GetMaximumUtilization(guids);
            var shearUtilization       = GetShear().GetMaximumUtilization(guids);

            return Math.Max(compressionUtilization, Math.Max(tensionUtilization, shearUtilization));
        }

        /// <summary>
        /// The same three-way maximum, limited to one element and with no load combination named.
        /// </summary>
        public double GetMaximumElementUtilization(Guid elementGuid)
        {
            var compressionUtilization = GetCompression().GetMaximumUtilization(elementGuid);
            var tensionUtilization     = GetTension().GetMaximumUtilization(elementGuid);
            var shearUtilization       = GetShear().GetMaximumUtilization(elementGuid);

            return Math.Max(compressionUtilization, Math.Max(tensionUtilization, shearUtilization));
        }

        /// <summary>
        /// The narrowest query, one element under one combination; the same three per-source calls
        /// are repeated for each combination inside GetMaximumUtilizationLoadCombination.
        /// </summary>
        public double GetMaximumElementUtilization(Guid elementGuid, Guid loadCombinationGuid)
        {
            var compressionUtilization = GetCompression().GetMaximumUtilization(elementGuid, loadCombinationGuid);
            var tensionUtilization     = GetTension().GetMaximumUtilization(elementGuid, loadCombinationGuid);
            var shearUtilization       = GetShear().GetMaximumUtilization(elementGuid, loadCombinationGuid);

            return Math.Max(compressionUtilization, Math.Max(tensionUtilization, shearUtilization));
        }

        /// <summary>
        /// Works in two steps: each source first picks an element Guid from the shell list for this
        /// combination, then reports that element's utilization. The three sources may pick
        /// different elements. For example, compression picks A at 0.6, tension picks B at 0.9 and
        /// shear picks A at 0.7, which gives 0.9.
        /// </summary>
        public double GetMaximumUtilization(Guid loadCombinationGuid)
        {
            var guids = elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid).ToList();
            var compressionUtilizationGuid = GetCompression().GetElementMaximumUtilization(guids, loadCombinationGuid);
            var compressionUtilization     = GetCompression().GetMaximumUtilization(compressionUtilizationGuid, loadCombinationGuid);
            var tensionUtilizationGuid     = GetTension().GetElementMaximumUtilization(guids, loadCombinationGuid);
            var tensionUtilization = GetTension().GetMaximumUtilization(tensionUtilizationGuid, loadCombinationGuid);
            var shearUtilizationGuid = GetShear().GetElementMaximumUtilization(guids, loadCombinationGuid);
            var shearUtilization     = GetShear().GetMaximumUtilization(shearUtilizationGuid, loadCombinationGuid);

            return Math.Max(compressionUtilization, Math.Max(tensionUtilization, shearUtilization));
        }

        public Guid GetMaximumUtilizationLoadCombination(Guid elementGuid)
        {
            // Starting at 0 and Guid.Empty means that Guid.Empty is returned when the list is
            // empty or when no combination gives a utilization above 0.
            double maximumUtilization = 0;
            Guid maximumUtilizationLoadCombination = Guid.Empty;
            var allCalculatedToPrint = loadCombinationService.GetAllCalculatedToPrint();
            foreach (var loadCombination in allCalculatedToPrint)
            {
                var compressionUtilization = GetCompression().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var tensionUtilization     = GetTension().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var shearUtilization       = GetShear().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                // The three comparisons joined by OR amount to testing whether the largest of the
                // three exceeds the running maximum. Because the test is strict, a tie keeps the
                // earlier combination: if A reaches 0.8 and B then also reaches 0.8, A is
                // returned.
                if (maximumUtilization < tensionUtilization || maximumUtilization < compressionUtilization || maximumUtilization < shearUtilization)
                {
                    maximumUtilization = Math.Max(tensionUtilization, Math.Max(compressionUtilization, shearUtilization));
                    maximumUtilizationLoadCombination = loadCombination.Guid;
                }
            }

            return maximumUtilizationLoadCombination;
        }

        /// <summary>
        /// Same as the parameterless GetMaximumUtilization, except that shear is asked through its
        /// NoDetach query.
        /// </summary>
        public double GetMaximumUtilizationNoDetach()
        {
            var guids = elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid).ToList();
            var compressionUtilization = GetCompression().GetMaximumUtilization(guids);
            var tensionUtilization     = GetTension().GetMaximumUtilization(guids);
            var shearUtilization       = GetShear().GetMaximumUtilizationNoDetach(guids);

            return Math.Max(compressionUtilization, Math.Max(tensionUtilization, shearUtilization));
        }

        /// <summary>
        /// Mirrors GetMaximumUtilization(Guid), with shear using NoDetach in both the
        /// element-picking step and the value step.
        /// </summary>
        public double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid)
        {
            var guids = elementJoinedMarkService.GetFEMShellElements().Select(x => x.Element.Guid).ToList();
            var compressionUtilizationGuid = GetCompression().GetElementMaximumUtilization(guids, loadCombinationGuid);
            var compressionUtilization     = GetCompression().GetMaximumUtilization(compressionUtilizationGuid, loadCombinationGuid);
            var tensionUtilizationGuid     = GetTension().GetElementMaximumUtilization(guids, loadCombinationGuid);
            var tensionUtilization         = GetTension().GetMaximumUtilization(tensionUtilizationGuid, loadCombinationGuid);
            var shearUtilizationGuid       = GetShear().GetElementMaximumUtilizationNoDetach(guids, loadCombinationGuid);
            var shearUtilization           = GetShear().GetMaximumUtilizationNoDetach(shearUtilizationGuid, loadCombinationGuid);

            return Math.Max(compressionUtilization, Math.Max(tensionUtilization, shearUtilization));
        }

        /// <summary>
        /// The caller's sequence is enumerated once by ToList, so all three sources receive the
        /// same materialised list.
        /// </summary>
        public double GetMaximumUtilizationNoDetach(Guid loadCombinationGuid, IEnumerable<Guid> elementGuids)
        {
            var guids                      = elementGuids.ToList();
            var compressionUtilizationGuid = GetCompression().GetElementMaximumUtilization(guids, loadCombinationGuid);
            var compressionUtilization     = GetCompression().GetMaximumUtilization(compressionUtilizationGuid, loadCombinationGuid);
            var tensionUtilizationGuid     = GetTension().GetElementMaximumUtilization(guids, loadCombinationGuid);
            var tensionUtilization         = GetTension().GetMaximumUtilization(tensionUtilizationGuid, loadCombinationGuid);
            var shearUtilizationGuid       = GetShear().GetElementMaximumUtilizationNoDetach(guids, loadCombinationGuid);
            var shearUtilization           = GetShear().GetMaximumUtilizationNoDetach(shearUtilizationGuid, loadCombinationGuid);
            return Math.Max(compressionUtilization, Math.Max(tensionUtilization, shearUtilization));
        }

        /// <summary>
        /// Same search as GetMaximumUtilizationLoadCombination, with shear taken through NoDetach;
        /// the Guid.Empty result and the tie rule are the same.
        /// </summary>
        public Guid GetMaximumUtilizationLoadCombinationNoDetach(Guid elementGuid)
        {
            double maximumUtilization = 0;
            Guid maximumUtilizationLoadCombination = Guid.Empty;
            var allCalculatedToPrint = loadCombinationService.GetAllCalculatedToPrint();
            foreach (var loadCombination in allCalculatedToPrint)
            {
                var compressionUtilization = GetCompression().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var tensionUtilization     = GetTension().GetMaximumUtilization(elementGuid, loadCombination.Guid);
                var shearUtilization       = GetShear().GetMaximumUtilizationNoDetach(elementGuid, loadCombination.Guid);
                if (maximumUtilization < tensionUtilization || maximumUtilization < compressionUtilization || maximumUtilization < shearUtilization)
                {
                    maximumUtilization = Math.Max(tensionUtilization, Math.Max(compressionUtilization, shearUtilization));
                    maximumUtilizationLoadCombination = loadCombination.Guid;
                }
            }

            return maximumUtilizationLoadCombination;
        }

        /// <summary>
        /// The getters return the injected instances, so every query above goes through them, and
        /// callers can also query a single force type directly.
        /// </summary>
        public IEdgeConnectionCapacityUtilizationManager GetCompression()
        {
            return compression;
        }

        public IEdgeConnectionCapacityUtilizationManager GetTension()
        {
            return tension;
        }

        public IShearEdgeConnectionCapacityUtilizationManager GetShear()
        {
            return shear;
        }
    }
}
