/*
 * Backs the print page's two surface load plan switches, one for load cases and one for load
 * combinations. Each value lives in the project print settings: changing it writes through to
 * PrintSettingsRepository and then shows a save icon whenever it differs from the default held in
 * PrefabSettingsRepository.PrintSettings. The save commands copy the current value into that
 * default and hide the icon. Both switches follow the same pattern step for step.
 */
using Common.Extensions;
using Common.ViewModels.Base;
using Domain.Language.Printing;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;
using System.Windows.Input;

namespace WelveTia.ViewModels.Pages.Print {
    public class PrintSurfaceLoadPlanViewModel : BaseViewModel {
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        private readonly IUnitOfWork unitOfWork;

        private bool printSurfaceLoadPlansLoadCases;

        private bool printSurfaceLoadPlansLoadCombinations;

        public PrintSurfaceLoadPlanViewModel(IUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;

            // Assigning through the setters means a stored true is written back to
            // PrintSettingsRepository. A stored false equals the field default and returns early,
            // so the icon flags are computed explicitly below.
            PrintSurfaceLoadPlansLoadCases = unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases();
            PrintSurfaceLoadPlansLoadCombinations = unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCombinations();
            // The icon shows when the default and project values differ; for example, default
            // false with project true makes it visible.
            IsPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintSurfaceLoadPlanLoadCases() != unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases();
            IsPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintSurfaceLoadPlanLoadCombinations() != unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCombinations();
        }

        /// <summary>
        /// A new RelayCommand is created on every read of this property.
        /// </summary>
        public ICommand SavePrintSurfaceLoadPlansLoadCasesAsDefaultSettingCommand {
            get {
                return new RelayCommand(SavePrintSurfaceLoadPlansLoadCasesAsDefaultSetting);
            }
        }

        public ICommand SavePrintSurfaceLoadPlansLoadCombinationsAsDefaultSettingCommand {
            get {
                return new RelayCommand(SavePrintSurfaceLoadPlansLoadCombinationsAsDefaultSetting);
            }
        }

        private bool isPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible;

        public bool IsPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible {
            get {
                return isPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible;
            }

            set {
                // The equality guard avoids raising PropertyChanged when nothing changed.
                if (isPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible));
            }
        }

        private bool isPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible;

        public bool IsPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible {
            get {
                return isPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible;
            }

            set {
                if (isPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible));
            }
        }

        public bool PrintSurfaceLoadPlansLoadCases {
            get {
                return printSurfaceLoadPlansLoadCases;
            }

            set {
                if (printSurfaceLoadPlansLoadCases == value) {
                    return;
                }

                printSurfaceLoadPlansLoadCases = value;
                // Raises change notification for the save command property as well as the value,
                // so bindings read the command again.
                OnPropertyChanged(nameof(SavePrintSurfaceLoadPlansLoadCasesAsDefaultSettingCommand));
                OnPropertyChanged(nameof(PrintSurfaceLoadPlansLoadCases));

                // The project setting is written before the icon check, because that check reads
                // the value back from the repository.
                unitOfWork.PrintSettingsRepository.
                    SetPrintSurfaceLoadPlanLoadCases(value);

                IsPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintSurfaceLoadPlanLoadCases() != unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCases() ? true : false;
            }
        }

        /// <summary>
        /// Mirrors PrintSurfaceLoadPlansLoadCases step for step, with the combination getters and
        /// setters and the combination icon.
        /// </summary>
        public bool PrintSurfaceLoadPlansLoadCombinations {
            get {
                return printSurfaceLoadPlansLoadCombinations;
            }

            set {
                if (printSurfaceLoadPlansLoadCombinations == value) {
                    return;
                }

                printSurfaceLoadPlansLoadCombinations = value;
                OnPropertyChanged(nameof(SavePrintSurfaceLoadPlansLoadCombinationsAsDefaultSettingCommand));
                OnPropertyChanged(nameof(PrintSurfaceLoadPlansLoadCombinations));

                unitOfWork.PrintSettingsRepository.
                    SetPrintSurfaceLoadPlanLoadCombinations(value);

                IsPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintSurfaceLoadPlanLoadCombinations() != unitOfWork.PrintSettingsRepository.GetPrintSurfaceLoadPlanLoadCombinations() ? true : false;
            }
        }

        /// <summary>
        /// Stores the field as the new default. The two values now match, so the icon is hidden
        /// directly without comparing them again.
        /// </summary>
        private void SavePrintSurfaceLoadPlansLoadCasesAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.
                  SetPrintSurfaceLoadPlanLoadCases(printSurfaceLoadPlansLoadCases);

            IsPrintSurfaceLoadPlansLoadCasesSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same as the load case save, for the combination switch and its icon.
        /// </summary>
        private void SavePrintSurfaceLoadPlansLoadCombinationsAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.
                  SetPrintSurfaceLoadPlanLoadCombinations(printSurfaceLoadPlansLoadCombinations);

            IsPrintSurfaceLoadPlansLoadCombinationsSaveSettingsIconVisible = false;
        }
    }
}
