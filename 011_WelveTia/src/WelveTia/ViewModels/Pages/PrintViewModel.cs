/*
 * Backs the print page: the constructor loads the print options and the controlled-by name from
 * the unit of work's repositories, builds the load-combination view model once, and derives flags
 * for whether dimension results exist and whether a calculated model is loaded. The logo,
 * user-information and controlled-by setters write straight back to their repositories, while the
 * progress properties only raise change notifications. The print command checks for an active
 * license, then resolves a printer from the IoC container and prints on the current thread.
 */
using System;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.ViewModels.Base;
using Domain.License;
using PREFAB.ViewModels.LoadCombination;
using Domain.Models.Dimension.DimensionResult;
using Domain.Print;
using Domain.UnitOfWork;
using WelveTia.ViewModels.Builders.LoadCombination;

namespace WelveTia.ViewModels.Pages
{
    public class PrintViewModel : BaseViewModel
    {
        /// <summary>
        /// Single source for every repository read or written here; the constructor reads from it
        /// and the option setters write to it.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Queried on each print; printing is skipped when it reports no active license.
        /// </summary>
        private readonly ILicenseSystemAccessor licenseSystemAccessor;
        private bool printCompanyLogo;
        private bool printUserInformation;
        private string controlledByUser;
        private bool isModelLoaded;
        private bool isFilePrinted;
        private string estimatedTimeToFinish;
        private int percentageCompiled;
        private string whatIsBeingPrintedRightNow;
        private bool loadCombinationIsVisible;
        private bool percentageSavedIconIsVisible;
        private LoadCombinationTypeViewModel loadCombinationViewModels;
        /// <summary>
        /// Replaced by a fresh container resolution on every Print call, so it only holds the
        /// printer from the last print.
        /// </summary>
        private IPrinter printer;

        public PrintViewModel(IUnitOfWork unitOfWork, LoadCombinationViewModelBuilder loadCombinationViewModelBuilder, ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.unitOfWork = unitOfWork;
            this.licenseSystemAccessor = licenseSystemAccessor;
            
            // Built once per view-model instance; the setter compares with Equals, so assigning
            // the same instance again raises no notification.
            LoadCombinationViewModels = loadCombinationViewModelBuilder.Build();
            // Assigned to the backing fields rather than the properties, so loading neither writes
            // the same values back to the repository nor raises notifications.
            printCompanyLogo = this.unitOfWork.PrintSettingsRepository.GetPrintCompanyLogo();
            printUserInformation = this.unitOfWork.PrintSettingsRepository.GetPrintUserInformation();
            // Switches the all-storeys-in-one-page option on each time this view model is created,
            // whatever value was stored before.
            this.unitOfWork.PrintSettingsRepository.SetIsAllStoreysPrintedInSinglePage(true);
            controlledByUser = this.unitOfWork.OtherProjectInformationRepository.GetControlledByUser();
            // Load combinations are shown only when at least one dimension result exists; with
            // none, the flag keeps its default false.
            if(this.unitOfWork.DimensionResultRepository.GetAll().Any())
            {
                IsLoadCombinationsVisible = true;
            }

            // Both conditions are needed: a project marked calculated but with Guid.Empty still
            // leaves IsModelLoaded false.
            if (this.unitOfWork.OtherProjectInformationRepository.GetGuid() != Guid.Empty && this.unitOfWork.OtherProjectInformationRepository.GetIsCalculated())
            {
                IsModelLoaded = true;
            }
        }

        /// <summary>
        /// The getter builds a new RelayCommand on each read, so every binding refresh gets a new
        /// command object wrapping the same Print method.
        /// </summary>
        public System.Windows.Input.ICommand PrintFileCommand => new RelayCommand(this.Print);

        public bool IsModelLoaded
        {
            get => isModelLoaded;
            set
            {
                // Equality guard: assigning the current value raises no PropertyChanged; the other
                // plain properties here follow the same pattern.
                if (isModelLoaded == value)
                {
                    return;
                }

                isModelLoaded = value;
                OnPropertyChanged(nameof(IsModelLoaded));
            }
        }

        public bool IsFilePrinted
        {
            get => isFilePrinted;
            set
            {
                if (isFilePrinted == value)
                {
                    return;
                }

                isFilePrinted = value;
                OnPropertyChanged(nameof(IsFilePrinted));
            }
        }

        public string EstimatedTimeToFinish
        {
            get => estimatedTimeToFinish;
            set
            {
                if (string.Equals(estimatedTimeToFinish, value))
                {
                    return;
                }

                estimatedTimeToFinish = value;
                OnPropertyChanged(nameof(EstimatedTimeToFinish));
            }
        }

        public int PercentageCompiled
        {
            get => percentageCompiled;
            set
            {
                if (percentageCompiled == value)
                {
                    return;
                }

                percentageCompiled = value;
                OnPropertyChanged(nameof(PercentageCompiled));
            }
        }

        public string WhatIsBeingPrintedRightNow
        {
            get => whatIsBeingPrintedRightNow;
            set
            {
                if (string.Equals(whatIsBeingPrintedRightNow, value))
                {
                    return;
                }

                whatIsBeingPrintedRightNow = value;
                OnPropertyChanged(nameof(WhatIsBeingPrintedRightNow));
            }
        }

        public bool PrintCompanyLogo
        {
            get => printCompanyLogo;
            set
            {
                if (printCompanyLogo == value)
                {
                    return;
                }

                // The repository is written before the field, so if that call throws, the field
                // and the notification stay unchanged.
                unitOfWork.PrintSettingsRepository.SetPrintCompanyLogo(value);
                printCompanyLogo = value;
                OnPropertyChanged(nameof(PrintCompanyLogo));
            }
        }

        public bool ShowCompanyLogoToggle
        {
            get => percentageSavedIconIsVisible;
            set
            {
                if (percentageSavedIconIsVisible == value)
                {
                    return;
                }

                percentageSavedIconIsVisible = value;
                OnPropertyChanged(nameof(ShowCompanyLogoToggle));
            }
        }

        public bool PrintUserInformation
        {
            get => printUserInformation;
            set
            {
                if (printUserInformation == value)
                {
                    return;
                }

                unitOfWork.PrintSettingsRepository.SetPrintUserInformation(value);
                printUserInformation = value;
                OnPropertyChanged(nameof(PrintUserInformation));
            }
        }

        public string ControlledByUser
        {
            get => controlledByUser;
            set
            {
                // The static string.Equals treats two nulls as equal and null against text as
                // different, so clearing the name is still persisted.
                if (string.Equals(controlledByUser, value))
                {
                    return;
                }

                unitOfWork.OtherProjectInformationRepository.SetControlledByUser(value);
                controlledByUser = value;
                OnPropertyChanged(nameof(ControlledByUser));
            }
        }

        public bool IsLoadCombinationsVisible
        {
            get => loadCombinationIsVisible;
            set
            {
                if (loadCombinationIsVisible == value)
                {
                    return;
                }
                
                loadCombinationIsVisible = value;
                OnPropertyChanged(nameof(IsLoadCombinationsVisible));
            }
        }

        public LoadCombinationTypeViewModel LoadCombinationViewModels
        {
            get => loadCombinationViewModels;
            set
            {
                if (Equals(loadCombinationViewModels, value))
                {
                    return;
                }
                
                loadCombinationViewModels = value;
                OnPropertyChanged(nameof(LoadCombinationViewModels));
            }
        }

        private void Print()
        {
            // Waits synchronously for the asynchronous license check; without an active license
            // the command returns without printing.
            if (!licenseSystemAccessor.Current.HasActiveLicenseAsync().Result)
            {
                return;
            }
            
            // Resolved from the container at call time rather than injected, so each print uses
            // the IPrinter registration current at that moment.
            printer = IoC.Get<IPrinter>();
            printer.CurrentThreadPrintFile();
        }
    }
}
