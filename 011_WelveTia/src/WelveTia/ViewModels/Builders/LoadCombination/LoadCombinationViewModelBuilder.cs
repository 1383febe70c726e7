/*
 * Builds the load combination type view model from the repositories. Each load combination becomes
 * a LoadCombinationViewModel whose LoadCases list gets one LoadCaseViewModel per linked load case,
 * carrying the link's coefficient and the case's name and self weight.
 */
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork;
using PREFAB.ViewModels.LoadCombination;
using System;
using System.Linq;
using System.Windows.Controls;

namespace WelveTia.ViewModels.Builders.LoadCombination {
    public class LoadCombinationViewModelBuilder  {
        private readonly IUnitOfWork unitOfWork;
        
        public LoadCombinationViewModelBuilder(IUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;
        }

        public LoadCombinationTypeViewModel Build() {
            // Combinations keep repository order, and ToList runs every per-combination lookup
            // here, before the type view model is constructed.
            var loadCombinationViewModelBuilding = unitOfWork
                    .LoadCombinationRepository
                    .GetAll()
                    .Select(LoadCombinationViewModel)
                    .ToList();

            return new LoadCombinationTypeViewModel(loadCombinationViewModelBuilding);
        }

        private LoadCombinationViewModel LoadCombinationViewModel(ILoadCombination loadCombination) {
            var loadCombinationViewModel = new LoadCombinationViewModel(loadCombination);

            // Linked load cases are fetched by combination guid and appended in the order the
            // repository returns them.
            var loadCombinationLoadCases = unitOfWork
                    .LoadCombinationLoadCaseRepository
                    .GetAllLoadCasesInLoadCombination(loadCombination.Guid);

            foreach(var loadCombinationLoadCase in loadCombinationLoadCases) {
                loadCombinationViewModel
                    .LoadCases
                    .Add(LoadCases(loadCombinationLoadCase));
            }

            return loadCombinationViewModel;
        }

        private LoadCaseViewModel LoadCases(ILoadCombinationLoadCase loadCombinationLoadCase) {
            // The link holds the load case reference used to fetch the case itself for its name
            // and self weight.
            var loadCase = unitOfWork.LoadCaseRepository.Get(loadCombinationLoadCase.LoadCase);

            return new LoadCaseViewModel() {
                PartialCoefficientString = $"\\gamma={loadCombinationLoadCase.Coefficient}",
                Name = loadCase.Name,
                SelfWeight = loadCase.SelfWeight

            };
        }
    }
}
