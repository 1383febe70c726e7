/*
 * Filters load combinations from the unit of work's repositories for calculation and printing. Two
 * base sets feed the other queries. The first is every combination the repository reports as
 * calculated and marked Print. The second is the calculated set, which under plastic optimisation
 * keeps only combinations with a plastic solution. Type lists and per-type lists are derived from
 * these sets, and the self-weight factor is summed from a combination's load-case coefficients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using MoreLinq;

namespace WelveTia.Implementations.Domain.Services.LoadCombinations
{
    public class LoadCombinationService : ILoadCombinationService
    {
        private readonly IUnitOfWork unitOfWork;

        public LoadCombinationService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ILoadCombination> GetAllToPrint()
        {
            return unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Where(loadCombination => loadCombination.Print);
        }
        
        public IEnumerable<ILoadCombination> GetAllCalculated()
        {
            var isPlasticCalculation = unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized();
            // The flag is read once per call. When plastic optimisation is off, every combination
            // passes; when it is on, only those with IsPlasticSolutionFound pass.
            return unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign().Where(x => !isPlasticCalculation || x.IsPlasticSolutionFound);
        }

        public IEnumerable<ILoadCombination> GetAllCalculatedToPrint()
        {
            return GetAllCalculated().Where(x => x.Print);
        }
        public IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesCalculated()
        {
            return GetAllCalculated().Select(x => x.LoadCombinationType).Distinct();
        }

        public IEnumerable<ILoadCombination> GetAllLoadCombinationsToPrintByType(LoadCombinationType loadCombinationType)
        {
            // Built on GetAllToPrint, so the plastic-solution filter is not applied here, unlike
            // the calculated-by-type variant below.
            return GetAllToPrint().Where(loadCombination => loadCombination.LoadCombinationType == loadCombinationType)
                .OrderBy(x => x.Number);
        }

        public IEnumerable<ILoadCombination> GetAllLoadCombinationsCalculatedByType(LoadCombinationType loadCombinationType)
        {
            return GetAllCalculated().Where(loadCombination => loadCombination.LoadCombinationType == loadCombinationType)
                .OrderBy(x => x.Number);
        }

        public IEnumerable<LoadCombinationType> GetAllLoadCombinationTypesToPrint()
        {
            // One combination is kept per type, the first one met, and that combination's
            // GetOrderLoadCombinationType decides where its type sorts. ToList fixes the result.
            return GetAllCalculatedToPrint()
                .DistinctBy(x => x.LoadCombinationType)
                .OrderBy(x => x.GetOrderLoadCombinationType())
                .Select(x => x.LoadCombinationType).ToList();
        }

        public IEnumerable<ILoadCombination> GetAllToPrintOrderByType()
        {
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllToPrintOrderByType();
            var isPlasticCalculation = unitOfWork.OtherProjectInformationRepository.IsPlasticOptimized();
            // Keeps the repository's ordering by type and applies the same plastic filter as
            // GetAllCalculated.
            return loadCombinations.Where(x => !isPlasticCalculation || x.IsPlasticSolutionFound);
        }

        public double GetSelfWeightPartialFactor(Guid loadCombinationGuid)
        {
            double sum = 0;
            // Sums Coefficient over the load cases flagged SelfWeight, looking each one up
            // individually. For example, entries 1.35 (self-weight) and 1.5 (not self-weight) give
            // 1.35, and a combination with no self-weight entries gives 0.
            foreach (var loadCombinationLoadCase in unitOfWork.LoadCombinationLoadCaseRepository.GetAllLoadCasesInLoadCombination(loadCombinationGuid))
            {
                if (unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase).SelfWeight)
                {
                    sum += loadCombinationLoadCase.Coefficient;
                }
            }
            return sum;
        }

        public bool AnyCalculatedToPrint()
        {
            return GetAllCalculatedToPrint().Any();
        }

    }
}
