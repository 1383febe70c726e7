/*
 * Measures how heavily anchorages are used. Utilization is the ratio of a truss element's absolute
 * maximum force in a load combination to the anchorage's design force for that combination, worked
 * out separately for tension and compression. Every public figure ends in Tension or Compression,
 * which both go through the private Utilization, and the other methods take maxima of those over
 * load combinations, over anchorages, or over both. The maxima start at 0, so a result of 0, null
 * or Guid.Empty means nothing scored above zero. Most scans over load combinations use only the
 * calculated ones from loadCombinationService. GetMaximumUtilizationLoadCombination instead reads
 * every combination in the repository.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Bar.Truss;
using Domain.Services.LoadCombinations;
using Domain.Settings;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using Common.InversionOfControl.Base;
using DataStructureDimension.Enums;

namespace WelveTia.Services.Bars.Anchorage
{
    public class AnchorageCapacityUtilizationManager : IAnchorageCapacityUtilizationManager
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly ITrussForce trussForce;
        /// <summary>
        /// Values() is used as a negative power of ten, giving the magnitude below which
        /// Utilization treats a force as zero.
        /// </summary>
        private readonly IDecimalSettings decimalSettings;

        public AnchorageCapacityUtilizationManager(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, ITrussForce trussForce, IDecimalSettings decimalSettings)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.trussForce = trussForce;
            this.decimalSettings = decimalSettings;
        }

        /// <summary>
        /// Finds the single anchorage that governs across all calculated combinations. It takes the
        /// worst anchorage in tension and the worst in compression, compares their peak
        /// utilizations, and returns the higher one.
        /// </summary>
        public IAnchorage AnchorageMaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            // The input is materialized once because it is scanned twice, once for tension and
            // once for compression.
            var anchorageList = anchorages.ToList();
            var anchorageMaximumTensionUtilizationAllLoadCombinations = AnchorageMaximumTensionUtilizationAllLoadCombinations(anchorageList);
            var anchorageMaximumCompressionUtilizationAllLoadCombinations = AnchorageMaximumCompressionUtilizationAllLoadCombinations(anchorageList);
            var utilizationTension = 0.0;
            if (anchorageMaximumTensionUtilizationAllLoadCombinations != null)
            {
                utilizationTension = TensionUtilizationAllLoadCombinations(anchorageMaximumTensionUtilizationAllLoadCombinations);
            }

            var utilizationCompression = 0.0;
            if (anchorageMaximumCompressionUtilizationAllLoadCombinations != null)
            {
                utilizationCompression = CompressionUtilizationAllLoadCombinations(anchorageMaximumCompressionUtilizationAllLoadCombinations);
            }

            // On a tie the tension anchorage is returned. If neither scan found anything above
            // zero, both candidates are null and the result is null.
            if (utilizationTension < utilizationCompression)
            {
                return anchorageMaximumCompressionUtilizationAllLoadCombinations;
            }
            else
            {
                return anchorageMaximumTensionUtilizationAllLoadCombinations;
            }
        }

        /// <summary>
        /// Uses a linear arg-max over each anchorage's peak tension utilization. Because the
        /// comparison is strict and starts from 0.0, the first anchorage reaching a given maximum
        /// wins ties, and anchorages at exactly 0 are never picked.
        /// </summary>
        public IAnchorage AnchorageMaximumTensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var indexMaxUtilization = -1;
            var tensionUtilizationAllLoadCombinations = 0.0;

            var anchorageList = anchorages.ToList();
            for (var i = 0; i < anchorageList.Count; i++)
            {
                var currentUtilization = TensionUtilizationAllLoadCombinations(anchorageList[i]);
                if (tensionUtilizationAllLoadCombinations < currentUtilization)
                {
                    tensionUtilizationAllLoadCombinations = currentUtilization;
                    indexMaxUtilization = i;
                }
            }

            // Still -1 when the input is empty or every anchorage scored 0. Callers then receive
            // null, which Tension and Compression map back to 0.
            if (indexMaxUtilization == -1)
            {
                return null;
            }

            return anchorageList[indexMaxUtilization];
        }

        /// <summary>
        /// Mirrors the tension scan, using peak compression utilization.
        /// </summary>
        public IAnchorage AnchorageMaximumCompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var indexMaxUtilization = -1;
            var compressionUtilizationAllLoadCombinations = 0.0;

            var anchorageList = anchorages.ToList();
            for (var i = 0; i < anchorageList.Count; i++)
            {
                var currentUtilization = CompressionUtilizationAllLoadCombinations(anchorageList[i]);
                if (compressionUtilizationAllLoadCombinations < currentUtilization)
                {
                    compressionUtilizationAllLoadCombinations = currentUtilization;
                    indexMaxUtilization = i;
                }
            }

            if (indexMaxUtilization == -1)
            {
                return null;
            }

            return anchorageList[indexMaxUtilization];
        }

        /// <summary>
        /// Returns the combination with the highest tension or compression utilization for one
        /// anchorage. It iterates every combination in the repository, not only the calculated
        /// ones. If none scores above 0, the result is Guid.Empty.
        /// </summary>
        public Guid GetMaximumUtilizationLoadCombination(IAnchorage anchorage)
        {
            var utilizationMaximum = 0.0;
            var loadCombinationGuidWithMaximumUtilization = Guid.Empty;
            foreach (var loadCombination in unitOfWork.LoadCombinationRepository.GetAll())
            {
                var compression = Compression(anchorage, loadCombination.Guid);
                var tension = Tension(anchorage, loadCombination.Guid);
                // A combination replaces the current best only when at least one of its two
                // utilizations exceeds it. For example, with a best of 0.7, tension 0.5 and
                // compression 0.9 replace it with 0.9.
                if (utilizationMaximum >= tension && utilizationMaximum >= compression) continue;
                utilizationMaximum = Math.Max(tension, compression);
                loadCombinationGuidWithMaximumUtilization = loadCombination.Guid;
            }

            return loadCombinationGuidWithMaximumUtilization;
        }

        /// <summary>
        /// Scans only calculated combinations and keeps the first combination reaching the highest
        /// compression utilization. It returns Guid.Empty when every value is 0.
        /// </summary>
        public Guid GetMaximumCompressionUtilizationLoadCombination(IAnchorage anchorage)
        {
            var utilizationMaximum = 0.0;
            var loadCombinationGuidWithMaximumUtilization = Guid.Empty;
            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var compression = Compression(anchorage, loadCombination.Guid);
                if (utilizationMaximum >= compression) continue;
                utilizationMaximum = compression;
                loadCombinationGuidWithMaximumUtilization = loadCombination.Guid;
            }

            return loadCombinationGuidWithMaximumUtilization;
        }

        /// <summary>
        /// Tension counterpart of the compression search above, with the same tie and empty rules.
        /// </summary>
        public Guid GetMaximumTensionUtilizationLoadCombination(IAnchorage anchorage)
        {
            var utilizationMaximum = 0.0;
            var loadCombinationGuidWithMaximumUtilization = Guid.Empty;
            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var tension = Tension(anchorage, loadCombination.Guid);
                if (utilizationMaximum >= tension) continue;
                utilizationMaximum = tension;
                loadCombinationGuidWithMaximumUtilization = loadCombination.Guid;
            }

            return loadCombinationGuidWithMaximumUtilization;
        }

        /// <summary>
        /// Gives the largest of tension and compression utilization over all given anchorages in
        /// one combination. An empty sequence yields 0.
        /// </summary>
        public double MaximumUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid)
        {
            var maximumUtilization = 0.0;

            foreach (var anchorage in anchorages.ToList())
            {
                var currentAnchorageUtilization = Maximum(anchorage, loadCombinationGuid);
                maximumUtilization = Math.Max(maximumUtilization, currentAnchorageUtilization);
            }

            return maximumUtilization;
        }

        public double MaximumTensionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid)
        {
            var maximumUtilization = 0.0;

            foreach (var anchorage in anchorages.ToList())
            {
                var currentAnchorageUtilization = Tension(anchorage, loadCombinationGuid);
                maximumUtilization = Math.Max(maximumUtilization, currentAnchorageUtilization);
            }

            return maximumUtilization;
        }

        public double MaximumCompressionUtilizationInLoadCombination(IEnumerable<IAnchorage> anchorages, Guid loadCombinationGuid)
        {
            var maximumUtilization = 0.0;

            foreach (var anchorage in anchorages.ToList())
            {
                var currentAnchorageUtilization = Compression(anchorage, loadCombinationGuid);
                maximumUtilization = Math.Max(maximumUtilization, currentAnchorageUtilization);
            }

            return maximumUtilization;
        }

        public double MaximumUtilizationAllLoadCombinations(IAnchorage anchorage)
        {
            return Math.Max(TensionUtilizationAllLoadCombinations(anchorage), CompressionUtilizationAllLoadCombinations(anchorage));
        }
        
        /// <summary>
        /// Reuses the input if it is already an array, so the two scans below do not enumerate a
        /// lazy sequence twice.
        /// </summary>
        public double MaximumUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var anchorageArray = anchorages as IAnchorage[] ?? anchorages.ToArray();
            return Math.Max(CompressionUtilizationAllLoadCombinations(anchorageArray), TensionUtilizationAllLoadCombinations(anchorageArray));
        }

        /// <summary>
        /// Peak tension utilization of one anchorage over the calculated combinations. The result
        /// never drops below 0, even if every ratio is negative.
        /// </summary>
        public double TensionUtilizationAllLoadCombinations(IAnchorage anchorage)
        {
            var tensionUtilizationAllLoadCombinations = 0.0;

            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var tensionUtilization = Tension(anchorage, loadCombination.Guid);
                if (tensionUtilizationAllLoadCombinations < tensionUtilization)
                {
                    tensionUtilizationAllLoadCombinations = tensionUtilization;
                }
            }

            return tensionUtilizationAllLoadCombinations;
        }
        
        /// <summary>
        /// If no anchorage scored above zero, null flows into the single-anchorage overload, which
        /// yields 0 through the null check in Tension.
        /// </summary>
        public double TensionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var maximumUtilization = AnchorageMaximumTensionUtilizationAllLoadCombinations(anchorages);
            return TensionUtilizationAllLoadCombinations(maximumUtilization);
        }

        public double CompressionUtilizationAllLoadCombinations(IAnchorage anchorage)
        {
            var compressionUtilizationAllLoadCombinations = 0.0;

            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var compressionUtilization = Compression(anchorage, loadCombination.Guid);
                if (compressionUtilizationAllLoadCombinations < compressionUtilization)
                {
                    compressionUtilizationAllLoadCombinations = compressionUtilization;
                }
            }

            return compressionUtilizationAllLoadCombinations;
        }
        
        public double CompressionUtilizationAllLoadCombinations(IEnumerable<IAnchorage> anchorages)
        {
            var maximumUtilization = AnchorageMaximumCompressionUtilizationAllLoadCombinations(anchorages);
            return CompressionUtilizationAllLoadCombinations(maximumUtilization);
        }

        /// <summary>
        /// Governing utilization of one anchorage in one combination, whichever of compression or
        /// tension is larger.
        /// </summary>
        public double Maximum(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            return Math.Max(Compression(anchorage, loadCombinationGuid), Tension(anchorage, loadCombinationGuid));
        }

        /// <summary>
        /// A null anchorage counts as unused (0) rather than throwing. The force is looked up by
        /// the Guid of the anchorage's truss element.
        /// </summary>
        public double Compression(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            if (anchorage == null)
            {
                return 0.0;
            }

            var trussCompressionForce = trussForce.GetAbsoluteMaximumCompressionForce(anchorage.Truss.Element.Guid, loadCombinationGuid);
            var designAnchorageForce = anchorage.GetDesignCompressionForce(loadCombinationGuid);
            return Utilization(designAnchorageForce, trussCompressionForce);
        }

        /// <summary>
        /// Same as Compression, but pairs the truss tension force with the anchorage's design
        /// tension force.
        /// </summary>
        public double Tension(IAnchorage anchorage, Guid loadCombinationGuid)
        {
            if (anchorage == null)
            {
                return 0.0;
            }

            var trussTensionForce = trussForce.GetAbsoluteMaximumTensionForce(anchorage.Truss.Element.Guid, loadCombinationGuid);
            var designAnchorageForce = anchorage.GetDesignTensionForce(loadCombinationGuid);
            return Utilization(designAnchorageForce, trussTensionForce);
        }

        /// <summary>
        /// Guards both operands against near-zero values before dividing. For example, if Values()
        /// returns 3, the threshold is 0.001. A force of 50 against a design force of 200 then
        /// gives 0.25. A force of 0.0004 gives 0 whatever the design force.
        /// </summary>
        private double Utilization(double designAnchorageForce, double force)
        {
            if (Math.Abs(force) < Math.Pow(10, -decimalSettings.Values()))
            {
                return 0.0;
            }
            
            // A design force near zero with a real force acting would mean dividing by roughly
            // zero. It is reported as the fixed value 10^6, so that anchorage dominates every
            // maximum search without producing infinity.
            if (Math.Abs(designAnchorageForce) < Math.Pow(10, -decimalSettings.Values()))
            {
                return Math.Pow(10, 6);
            }

            return force / designAnchorageForce;
        }

    }
}
