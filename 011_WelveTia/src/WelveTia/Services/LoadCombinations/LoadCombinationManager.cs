/*
 * Reads load combinations through the unit of work and answers questions about the load cases
 * linked to them, mainly about self-weight. Each query first fetches the link rows for a
 * combination from LoadCombinationLoadCaseRepository, then resolves each row to its load case with
 * LoadCaseRepository. The equilibrium queries are passed straight through to
 * ForcesMomentAroundOrigo, which returns its results keyed by load combination Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using WelveTia.Services.LoadCombinations.Equilibrium.LoadTypes;

namespace WelveTia.Services.LoadCombinations {
    public class LoadCombinationManager : ILoadCombinationManager {
        private readonly IUnitOfWork unitOfWork;
        private readonly ForcesMomentAroundOrigo forcesMomentAroundOrigo;

        public LoadCombinationManager(IUnitOfWork unitOfWork, ForcesMomentAroundOrigo forcesMomentAroundOrigo) {
            this.unitOfWork = unitOfWork;
            this.forcesMomentAroundOrigo = forcesMomentAroundOrigo;
        }

        /// <summary>
        /// Resolves every link row to its load case, one lookup per row. ToList makes the result a
        /// materialised list rather than a deferred query.
        /// </summary>
        public IEnumerable<ILoadCase> GetAllLoadCasesInLoadCombination(Guid loadCombinationGuid)
            => unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid)
                         .Select(loadCombinationLoadCase => unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase)).ToList();

        /// <summary>
        /// Guid.Empty means no combination was given, so self-weight counts at full value.
        /// Otherwise the coefficients of all linked self-weight cases are added, so cases at 1.35
        /// and 0.9 give 2.25. A combination with no self-weight case gives 0.
        /// </summary>
        public double GetSelfWeightPartialCoefficient(Guid loadCombinationGuid) {
            if (Guid.Empty == loadCombinationGuid) {
                return 1.0;
            }
            return unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid)
                             .Where(loadCombinationLoadCase => unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                             .Sum(loadCombinationLoadCase => loadCombinationLoadCase.Coefficient);
        }

        /// <summary>
        /// True as soon as one combination links two or more load cases flagged SelfWeight.
        /// </summary>
        public bool IsMultipleLoadCasesWithSelfWeightInAnyLoadCombinations()
            => unitOfWork.LoadCombinationRepository.GetAll().Any(loadCombination => 1 < GetAllLoadCasesInLoadCombination(loadCombination.Guid).Count(x => x.SelfWeight));

        public Dictionary<Guid, bool> IsLoadCombinationsInEquilibrium()
            => forcesMomentAroundOrigo.IsLoadCombinationsInEquilibrium();

        public Dictionary<Guid, Forces3D> PercentDifference()
            => forcesMomentAroundOrigo.GetPercentDifference();

        public Dictionary<Guid, Forces3D> GetEquilibriumForces()
            => forcesMomentAroundOrigo.GetEquilibriumForces();

        /// <summary>
        /// Fetches the dictionary for all combinations and reads one entry. The Dictionary indexer
        /// throws KeyNotFoundException for a Guid that has no entry.
        /// </summary>
        public bool IsLoadCombinationInEquilibrium(Guid loadCombinationGuid)
            => !GetEquilibriumForces()[loadCombinationGuid].AnyForce(0);
    }
}
