/*
 * Builds a load combination's total force and moment from per-load-case contributions, then
 * subtracts accumulated support results. Load-case forces are registered with AddForce and support
 * results with AddSupportForce, and both calls can be chained. GetLoadCombinationForce asks the
 * unit of work for the combination's load cases and sums each matching contribution times its
 * coefficient. It then adds the negated support result stored under the combination Guid.
 */
using Domain.Models.Dimension.Loads;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.PlasticOptimization.Utilization.Forces{
    public class LoadCombinationForce3D{
        private readonly IUnitOfWork unitOfWork;
        private Dictionary<Guid, Forces3D> dimensionResults;

        internal readonly IList<LoadCaseForce3D> Forces = new List<LoadCaseForce3D>();

        public LoadCombinationForce3D(IUnitOfWork unitOfWork){
            this.unitOfWork = unitOfWork;
        }

        public Forces3D GetLoadCombinationForce(Guid loadCombinationGuid){
            var loadCombinationForce = new Forces3D();
            foreach (var loadCombinationLoadCase in GetLoadCombinationLoadCases(loadCombinationGuid)){
                foreach (var loadCaseForce in this.Forces.Where(forces => forces.GetLoadCaseGuid() == loadCombinationLoadCase.LoadCase)){
                    loadCombinationForce.Force.Add(loadCaseForce.GetForce(loadCombinationLoadCase));
                    loadCombinationForce.Moment.Add(loadCaseForce.GetMoment(loadCombinationLoadCase));
                }
            }

            // Once any support result is registered, every requested combination Guid must be a
            // key, or the dictionary indexer throws KeyNotFoundException.
            if (dimensionResults != null){
                loadCombinationForce.Add(dimensionResults[loadCombinationGuid].DeepCopy().Scale(-1));
            }

            return loadCombinationForce;
        }

        public LoadCombinationForce3D AddForce(LoadCaseForce3D loadCaseForce){
            this.Forces.Add(loadCaseForce);
            return this;
        }

        /// <summary>
        /// The first dictionary passed is kept as the accumulator itself, so later calls add into
        /// its Forces3D entries. A key in a later dictionary that the first one lacks throws
        /// KeyNotFoundException.
        /// </summary>
        public LoadCombinationForce3D AddSupportForce(Dictionary<Guid, Forces3D> loadCaseForce){
            if (dimensionResults == null){
                dimensionResults = loadCaseForce;
            } else{
                foreach (var guid in loadCaseForce.Keys){
                    dimensionResults[guid].Add(loadCaseForce[guid]);
                }
            }

            return this;
        }

        private IEnumerable<Domain.Models.Dimension.LoadCombination.LoadCase.ILoadCombinationLoadCase> GetLoadCombinationLoadCases(
            Guid loadCombinationGuid){
            return unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid);
        }
    }
}
