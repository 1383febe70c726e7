/*
 * Stores sets of plastic limits, each paired with a load combination type, and looks a set up by
 * that type.
 */
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.Stiffness;

namespace PREFAB.PlasticOptimization.Utilization.Truss
{
    /// <summary>
    /// Pairs one set of limits with the load combination type it applies to.
    /// </summary>
    public class PlasticLimitType
    {
        internal IPlasticLimits PlasticLimits;
        internal LoadCombinationType LoadCombinationType;

        public PlasticLimitType(IPlasticLimits plasticLimits, LoadCombinationType loadCombinationType)
        {
            PlasticLimits = plasticLimits;
            LoadCombinationType = loadCombinationType;
        }
    }

    public class TrussPlasticLimitTypeCollection
    {
        private readonly List<PlasticLimitType> trussPlasticLimitTypes = new List<PlasticLimitType>();

        public void AddCollection(IPlasticLimits plasticLimits, LoadCombinationType loadCombinationType)
        {
            trussPlasticLimitTypes.Add(new PlasticLimitType(plasticLimits, loadCombinationType));
        }

        public IPlasticLimits GetPlasticLimits(LoadCombinationType loadCombinationType)
        {
            // Returns the set added first for the type, so later duplicates are never reached;
            // with no match, Enumerable.First throws InvalidOperationException.
            return trussPlasticLimitTypes.First(x => x.LoadCombinationType == loadCombinationType).PlasticLimits;
        }
    }
}
