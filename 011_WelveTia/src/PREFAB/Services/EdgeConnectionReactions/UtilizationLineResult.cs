/*
 * Accumulates the largest utilization seen, together with the load combination, element and line
 * that produced it, starting from zero with empty identifiers.
 */
using System;
using Domain.Models.Dimension.DimensionResult;

namespace PREFAB.Services.EdgeConnectionReactions {
    public class UtilizationLineResult {

        public Guid LoadCombinationGuid{ get; set;}
        public Guid ElementGuid {get;set;}
        public int LineIndex {get;set;}
        public double Maximum {get;set;}

        public void AddDimensionResult(IDimensionResult dimensionResult, double value) {
            // A value within 1 of double.MaxValue marks an unusable element. It always overwrites
            // the state with 10^4 and clears the identifiers, even when a larger maximum was
            // already held.
            if (Math.Abs(value - double.MaxValue) < 1) {
                Maximum = Math.Pow(10, 4);
                LineIndex = -1;
                ElementGuid = Guid.Empty;
                LoadCombinationGuid = Guid.Empty;
                return;
            }
            // Only strictly larger values replace the current one, so ties keep the first result.
            // On a fresh instance, values at or below zero never set identifiers.
            if (value <= Maximum) {
                return;
            }
            Maximum = value;
            LineIndex = dimensionResult.LineIndex;
            ElementGuid = dimensionResult.ElementGuid;
            LoadCombinationGuid = dimensionResult.LoadCombinationGuid;
        }

        public void MaximumUtilization(UtilizationLineResult otherUtilizationLineResult){
            if (otherUtilizationLineResult.Maximum <= Maximum) {
                return;
            }
            Maximum = otherUtilizationLineResult.Maximum;
            LineIndex = otherUtilizationLineResult.LineIndex;
            ElementGuid = otherUtilizationLineResult.ElementGuid;
            LoadCombinationGuid = otherUtilizationLineResult.LoadCombinationGuid;
        }
    }
}
