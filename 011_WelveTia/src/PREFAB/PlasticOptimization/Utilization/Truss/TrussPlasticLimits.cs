/*
 * Builds, for one load combination type, a truss member's tension and compression limit pair from
 * two separate lists of limits, giving it as a PlasticTrussMaterial2D.
 */
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.Mark.Bars.Truss;
using PREFAB.PlasticOptimization.Utilization.Resultant.NormalForce;

namespace PREFAB.PlasticOptimization.Utilization.Truss
{
    public class TrussPlasticLimits
    {
        private readonly IEnumerable<ITrussPlasticLimit> tension;
        private readonly IEnumerable<ITrussPlasticLimit> compression;

        public TrussPlasticLimits(IEnumerable<ITrussPlasticLimit> tension, IEnumerable<ITrussPlasticLimit> compression)
        {
            this.tension = tension;
            this.compression = compression;
        }

        public INormalForce2D GetPlasticLimitForLoadCombination(LoadCombinationType type)
        {
            // A type missing from a list leaves that side at positive infinity, meaning no limit.
            // The Any checks also keep the First calls below from throwing.
            var limitTension = double.PositiveInfinity;
            var limitCompression = double.PositiveInfinity;
            if (tension.Any(x => x.LoadCombinationType == type)) limitTension = GetTension(type);
            if (compression.Any(x => x.LoadCombinationType == type)) limitCompression = GetCompression(type);

            return new PlasticTrussMaterial2D(limitTension, limitCompression);
        }

        private double GetTension(LoadCombinationType type)
        {
            // When a type appears more than once, the first matching entry wins.
            return tension.First(x => x.LoadCombinationType == type).PlasticLimit;
        }

        private double GetCompression(LoadCombinationType type)
        {
            return compression.First(x => x.LoadCombinationType == type).PlasticLimit;
        }
    }
}
