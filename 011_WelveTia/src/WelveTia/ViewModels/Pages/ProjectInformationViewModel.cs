/*
 * Drives the project-information page: it keeps the project's auto-calculate flag, analysis method
 * and solution type in step with the unit of work and with a set of stored default settings.
 * Changing the method or solution marks the project uncalculated and clears dimension and bar
 * results through TryRecalculate, which recomputes only when auto-calculate is on. Each save-icon
 * flag compares a project value with its stored default, and the save commands copy the project
 * values into the defaults. Viewer mode hides the calculate button and clears the auto-calculate
 * field through SetCalculateButton, which the constructor and setters call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Language.ProjectInformationPage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.FEMResult;

namespace WelveTia.ViewModels.Pages
{
    public class ProjectInformationViewModel : BaseViewModel
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;
        private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();
        /// <summary>
        /// Supplies the display names for the method and solution combo-box entries.
        /// </summary>
        private readonly ProjectInformationPageLanguage projectInformationPageLanguage = new ProjectInformationPageLanguage();
        private bool autoCalculate;
        private bool isPrefabInViewerMode;
        /// <summary>
        /// Set to true only after the constructor has assigned AutoCalculate, so that setter cannot
        /// start a recalculation while the constructor runs but can afterwards.
        /// </summary>
        private readonly bool isLoaded;
        private MethodEnum selectedMethod;
        private SolutionEnum selectedSolution;
        private bool autoCalculateButtonIsVisible;
        private bool isAutoCalculateSaveSettingsIconVisible;
        private bool isSolverTypeVisible;
        private bool isMethodSaveSettingsIconVisible;
        private bool isSolutionSaveSettingsIconVisible;

        public ProjectInformationViewModel(IUnitOfWork unitOfWork, IElementService elementService)
        {
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;

            // Goes through the setter, which writes the same value back to the repository and
            // updates the save icon and button; isLoaded is still false here, so no recalculation
            // starts.
            AutoCalculate = unitOfWork.OtherProjectInformationRepository.GetAutomaticRecalculate();
            // The private setter reruns SetCalculateButton; in viewer mode that hides the button
            // and clears autoCalculate without writing the cleared value to the repository.
            IsPrefabInViewerMode = unitOfWork.DefaultProjectInformationRepository.GetIsInViewerMode();
            isLoaded = true;
            // Assigned to the field so the method setter's invalidation and recalculation do not
            // run at load.
            this.selectedMethod = unitOfWork.OtherProjectInformationRepository.GetMethodEnum();
            // Goes through the setter while the field is still 0: the setter reloads the stored
            // solution, which matches the value just read, so the second check returns before any
            // invalidation.
            SelectedSolution = unitOfWork.OtherProjectInformationRepository.GetSolutionEnum();
            SetCalculateButton();
        }

        public ICommand SaveAutoCalculateCommand => new RelayCommand(SaveAutoCalculate);
        /// <summary>
        /// Both commands run the same method, so saving from either the method or the solution
        /// control stores both as defaults.
        /// </summary>
        public ICommand SaveSelectedMethodAsDefaultCommand => new RelayCommand(this.SaveMethodAndSolutionAsDefaultSetting);
        public ICommand SaveSelectedSolutionAsDefaultCommand => new RelayCommand(SaveMethodAndSolutionAsDefaultSetting);
        public ICommand CalculateCommand => new RelayCommand(this.ForcedRecalculate);

        public bool AutoCalculate
        {
            get => autoCalculate;
            set
            {
                // Captured before the field is overwritten; the setter has no equality guard, so
                // every assignment persists and notifies, but only a real change can start a
                // recalculation.
                var wasValueChanged = !(value == autoCalculate);

                autoCalculate = value;
                // Raising PropertyChanged for the command makes bindings re-read its getter, which
                // returns a new RelayCommand.
                OnPropertyChanged(nameof(SaveAutoCalculateCommand));
                OnPropertyChanged(nameof(AutoCalculate));
                unitOfWork.OtherProjectInformationRepository.SetAutomaticRecalculate(autoCalculate);
                // The icon shows whenever the project value differs from the stored default; for
                // example, a default of false with a value of true shows it.
                IsAutoCalculateSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.GetAutomaticRecalculate() != value;

                // Recalculates only when auto-calculate has just been switched on after
                // construction and the project is not already calculated; switching it off never
                // recalculates.
                if (wasValueChanged && autoCalculate && isLoaded)
                {
                    if (!unitOfWork.OtherProjectInformationRepository.GetIsCalculated())
                    {
                        TryRecalculate();
                    }
                }

                // Run last so that viewer mode can override the flag just set.
                SetCalculateButton();
            }
        }

        public bool AutoCalculateButtonIsVisible
        {
            get => autoCalculateButtonIsVisible;
            set
            {
                if (autoCalculateButtonIsVisible == value)
                {
                    return;
                }
                
                autoCalculateButtonIsVisible = value;
                OnPropertyChanged(nameof(AutoCalculateButtonIsVisible));
            }
        }

        public bool IsPrefabInViewerMode
        {
            get => isPrefabInViewerMode;
            private set
            {
                if (isPrefabInViewerMode == value)
                {
                    return;
                }

                isPrefabInViewerMode = value;
                OnPropertyChanged(nameof(IsPrefabInViewerMode));
                SetCalculateButton();
            }
        }

        public bool IsAutoCalculateSaveSettingsIconVisible
        {
            get => isAutoCalculateSaveSettingsIconVisible;
            set
            {
                if (isAutoCalculateSaveSettingsIconVisible == value)
                {
                    return;
                }
                
                isAutoCalculateSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsAutoCalculateSaveSettingsIconVisible));
            }
        }

        public bool IsSolverTypeVisible
        {
            get => isSolverTypeVisible;
            set
            {
                if (isSolverTypeVisible == value)
                {
                    return;
                }
                
                isSolverTypeVisible = value;
                OnPropertyChanged(nameof(IsSolverTypeVisible));
            }
        }

        public bool IsMethodSaveSettingsIconVisible
        {
            get => isMethodSaveSettingsIconVisible;
            set
            {
                if (isMethodSaveSettingsIconVisible == value)
                {
                    return;
                }
                
                isMethodSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsMethodSaveSettingsIconVisible));
            }
        }

        public bool IsSolutionSaveSettingsIconVisible
        {
            get => isSolutionSaveSettingsIconVisible;
            set
            {
                if (isSolutionSaveSettingsIconVisible == value)
                {
                    return;
                }
                
                isSolutionSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsSolutionSaveSettingsIconVisible));
            }
        }

        public MethodEnum SelectedMethod
        {
            get => selectedMethod;
            set
            {
                if (selectedMethod == value)
                {
                    return;
                }

                // A field still at 0 is replaced by the stored method before comparing; if the
                // stored method equals the incoming value, the second check returns without
                // invalidating results.
                if (selectedMethod == 0)
                {
                    selectedMethod = unitOfWork.OtherProjectInformationRepository.GetMethodEnum();
                    OnPropertyChanged(nameof(SaveSelectedMethodAsDefaultCommand));
                    OnPropertyChanged(nameof(SaveSelectedSolutionAsDefaultCommand));
                    OnPropertyChanged(nameof(Solutions));
                    OnPropertyChanged(nameof(SelectedMethod));
                }

                if (selectedMethod == value)
                {
                    return;
                }

                // Every accepted method change marks the project uncalculated before the new
                // method is stored.
                unitOfWork.OtherProjectInformationRepository.SetIsCalculated(false);
                selectedMethod = value;
                OnPropertyChanged(nameof(SaveSelectedMethodAsDefaultCommand));
                OnPropertyChanged(nameof(SaveSelectedSolutionAsDefaultCommand));
                OnPropertyChanged(nameof(Solutions));
                OnPropertyChanged(nameof(SelectedMethod));
                // The current solution is kept only if the new method offers it; otherwise the
                // first offered one is taken. For example, switching to
                // PrefabPlasticRedistribution with ElasticCompressionZones selected yields
                // FullStructure and PerStorey, so FullStructure is chosen and persisted.
                var solutions = GetSolutionsForMethod(selectedMethod).ToList();
                var canNotSelectThisSolutionType = !solutions.Any(s => (SolutionEnum)s.Enum == selectedSolution);
                if (canNotSelectThisSolutionType)
                {
                    // Written to the field rather than the SelectedSolution property, so that
                    // setter's own invalidation and recalculation do not run in addition to the
                    // one below.
                    selectedSolution = (SolutionEnum)solutions.First().Enum;
                    unitOfWork.OtherProjectInformationRepository.SetSolutionEnum(selectedSolution);
                    IsSolutionSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.GetSolution() != selectedSolution;
                }

                unitOfWork.OtherProjectInformationRepository.SetMethodEnum(selectedMethod);
                IsMethodSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.GetMethod() != selectedMethod;

                // A single recalculation covers both the method change and any forced solution
                // change; SelectedSolution is announced afterwards because its field may have
                // changed without its setter running.
                TryRecalculate();
                base.OnPropertyChanged(nameof(SelectedSolution));
            }
        }

        public SolutionEnum SelectedSolution
        {
            get => selectedSolution;
            set
            {
                if (selectedSolution == value)
                {
                    return;
                }

                // Same zero handling as the method setter: the stored solution is reloaded, and an
                // incoming value equal to it ends the call at the next check.
                if (selectedSolution == 0)
                {
                    selectedSolution = unitOfWork.OtherProjectInformationRepository.GetSolutionEnum();
                    OnPropertyChanged(nameof(SaveSelectedMethodAsDefaultCommand));
                    OnPropertyChanged(nameof(SaveSelectedSolutionAsDefaultCommand));
                    OnPropertyChanged(nameof(SelectedSolution));
                }

                if (selectedSolution == value)
                {
                    return;
                }

                unitOfWork.OtherProjectInformationRepository.SetIsCalculated(false);
                selectedSolution = value;
                OnPropertyChanged(nameof(SaveSelectedMethodAsDefaultCommand));
                OnPropertyChanged(nameof(SaveSelectedSolutionAsDefaultCommand));
                OnPropertyChanged(nameof(SelectedSolution));
                unitOfWork.OtherProjectInformationRepository.SetSolutionEnum(selectedSolution);
                IsSolutionSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.GetSolution() != selectedSolution;
                TryRecalculate();

                // While the FEM-based method is selected, every accepted solution change turns the
                // equilibrium-check print option off.
                if (selectedMethod == MethodEnum.BasedOnFEMDesign)
                {
                    unitOfWork.PrintSettingsRepository.SetPrintEquilibriumCheck(false);
                }
            }
        }

        /// <summary>
        /// Builds a new list on each read; RemoveAt(1) relies on plastic redistribution being the
        /// second entry, so reordering the initializer would remove the wrong one.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> Methods
        {
            get
            {
                var list = new List<ComboBoxEnumViewModel>
                {
                    new ComboBoxEnumViewModel { Name = projectInformationPageLanguage.MethodBasedOnFEMDesign, Enum = MethodEnum.BasedOnFEMDesign },
                    new ComboBoxEnumViewModel { Name = projectInformationPageLanguage.MethodPrefabPlasticRedistribution, Enum = MethodEnum.PrefabPlasticRedistribution },
                };

                if (!IsPrefabPlasticRedistributionAvailable())
                {
                    list.RemoveAt(1);
                }

                return list;
            }
        }

        /// <summary>
        /// Depends on selectedMethod, which is why the method setter raises a Solutions
        /// notification.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> Solutions => GetSolutionsForMethod(this.selectedMethod);

        /// <summary>
        /// The FEM-based method offers three solution types; every other method value falls through
        /// to FullStructure and PerStorey.
        /// </summary>
        private IEnumerable<ComboBoxEnumViewModel> GetSolutionsForMethod(MethodEnum method)
        {
            if (method == MethodEnum.BasedOnFEMDesign)
            {
                return new List<ComboBoxEnumViewModel>
                {
                    new ComboBoxEnumViewModel { Name = projectInformationPageLanguage.SolutionElasticCompressionZones, Enum = SolutionEnum.ElasticCompressionZones },
                    new ComboBoxEnumViewModel { Name = projectInformationPageLanguage.SolutionPlasticCompressionZones, Enum = SolutionEnum.PlasticCompressionZones },
                    new ComboBoxEnumViewModel { Name = projectInformationPageLanguage.SolutionDirectConstantByElement, Enum = SolutionEnum.DirectConstantByElement }
                };
            }
            
            return new List<ComboBoxEnumViewModel>
            {
                new ComboBoxEnumViewModel { Name = projectInformationPageLanguage.SolutionFullStructure, Enum = SolutionEnum.FullStructure },
                new ComboBoxEnumViewModel { Name = projectInformationPageLanguage.SolutionPerStorey, Enum = SolutionEnum.PerStorey },
            };
        }

        private bool IsPrefabPlasticRedistributionAvailable()
        {
            // Available only when every unique plane with physical elements is vertical and the
            // project has no panels, no non-truss bars and no fictitious bars; a project with no
            // such planes passes the plane check because All on an empty sequence is true.
            return this.elementService.GetUniquePlanesWithPhysicalElements().All(plane => plane.IsVerticalPlane())
                   && !unitOfWork.PanelRepository.GetAll().Any()
                   && !unitOfWork.BarRepository.GetAllWhichIsNotTrusses().Any()
                   && !unitOfWork.FictitiousBarRepository.GetAll().Any();
        }

        private void SaveAutoCalculate()
        {
            // Copies the project value into the defaults and saves them; the two then match, so
            // the save icon is hidden.
            unitOfWork.PrefabSettingsRepository.SetAutomaticRecalculate(AutoCalculate);
            unitOfWork.PrefabSettingsRepository.Save();
            IsAutoCalculateSaveSettingsIconVisible = false;
        }

        private void SaveMethodAndSolutionAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.SetMethod(SelectedMethod);
            unitOfWork.PrefabSettingsRepository.SetSolution(SelectedSolution);
            unitOfWork.PrefabSettingsRepository.Save();
            IsMethodSaveSettingsIconVisible = false;
            IsSolutionSaveSettingsIconVisible = false;
        }

        private void TryRecalculate()
        {
            // Invalidates on every call: the project is marked uncalculated and stored dimension
            // and bar results are removed whether or not a recalculation follows.
            unitOfWork.OtherProjectInformationRepository.SetIsCalculated(false);
            unitOfWork.DimensionResultRepository.RemoveAll();
            unitOfWork.BarResultRepository.RemoveAll();
            if (!AutoCalculate)
            {
                return;
            }
            
            ForcedRecalculate();
        }

        private void ForcedRecalculate()
        {
            // Resolved from the IoC container on each call; CalculateCommand reaches this directly
            // without first clearing results.
            Common.InversionOfControl.Base.IoC.Get<Domain.Converter.Results.IDimensionResults>().GetSelectedSolutionType();
        }

        private void SetCalculateButton()
        {
            // In viewer mode the button is hidden and the field is cleared without a notification
            // or a repository write, so the stored project value stays as it was.
            if (isPrefabInViewerMode)
            {
                AutoCalculateButtonIsVisible = false;
                autoCalculate = false;
                return;
            }

            // Outside viewer mode, the manual calculate button shows only while auto-calculate is
            // off.
            AutoCalculateButtonIsVisible = !autoCalculate;
        }
    }
}
