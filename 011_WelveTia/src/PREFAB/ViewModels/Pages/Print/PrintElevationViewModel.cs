/*
 * Binds three print options for the current document, for elevations, maximum elevations and
 * single shells, and compares each with a saved default. Each setter keeps its value in a field,
 * writes it to the print settings repository and shows a save icon when the value differs from the
 * default. Each save command copies its option into the defaults and hides its icon. The
 * constructor loads values through the setters and then sets all three icons directly.
 */
using System.Windows.Input;
using Common.ViewModels.Base;
using Domain.UnitOfWork;

namespace PREFAB.ViewModels.Pages.Print
{
    public class PrintElevationViewModel : BaseViewModel
    {
        /// <summary>
        /// PrintSettingsRepository holds the current values; PrefabSettingsRepository.PrintSettings
        /// holds the defaults that the icons are compared against.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        private bool printElevations;
        private bool printMaximumElevations;
        private bool printSingleShells;

        /// <summary>
        /// Loading goes through the setters. A true value is written back to the repository and
        /// sets its icon. A false value matches the field's initial state and returns early, so the
        /// icons are set afterwards.
        /// </summary>
        public PrintElevationViewModel(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            PrintElevations = unitOfWork.PrintSettingsRepository.GetPrintElevations();
            PrintMaximumElevations = unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations();
            PrintSingleShells = unitOfWork.PrintSettingsRepository.GetPrintSingleShells();
            // Set after all three loads, so each icon is right even when its setter returned
            // early. An icon is true when the default differs from the current value.
            IsPrintElevationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintElevations() != unitOfWork.PrintSettingsRepository.GetPrintElevations();
            IsPrintMaximumElevationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintMaximumElevations() != unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations();
            IsPrintSingleShellsPrintSingleShellsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintSingleShells() != unitOfWork.PrintSettingsRepository.GetPrintSingleShells();
        }

        /// <summary>
        /// Each read builds a new RelayCommand.
        /// </summary>
        public ICommand SavePrintElevationsAsDefaultSettingCommand =>
            new RelayCommand(SavePrintElevationsAsDefaultSetting);

        public ICommand SavePrintMaximumElevationsAsDefaultSettingCommand =>
            new RelayCommand(SavePrintMaximumElevationsAsDefaultSetting);

        public ICommand SavePrintSingleShellsCommand =>
            new RelayCommand(SavePrintSingleShells);

        /// <summary>
        /// True means the current value differs from the saved default.
        /// </summary>
        private bool printElevationsSaveSettingsIconVisible;
        public bool IsPrintElevationsSaveSettingsIconVisible
        {
            get => printElevationsSaveSettingsIconVisible;
            set
            {
                if (printElevationsSaveSettingsIconVisible == value)
                {
                    return;
                }

                printElevationsSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsPrintElevationsSaveSettingsIconVisible));
            }
        }


        private bool printMaximumElevationSaveSettingsIconVisible;
        public bool IsPrintMaximumElevationsSaveSettingsIconVisible
        {
            get => printMaximumElevationSaveSettingsIconVisible;
            set
            {
                if (printMaximumElevationSaveSettingsIconVisible == value)
                {
                    return;
                }

                printMaximumElevationSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsPrintMaximumElevationsSaveSettingsIconVisible));
            }
        }

        private bool printSingleShellsSaveSettingsIconVisible;
        public bool IsPrintSingleShellsPrintSingleShellsIconVisible
        {
            get => printSingleShellsSaveSettingsIconVisible;
            set
            {
                if (printSingleShellsSaveSettingsIconVisible == value)
                {
                    return;
                }

                printSingleShellsSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsPrintSingleShellsPrintSingleShellsIconVisible));
            }
        }

        /// <summary>
        /// Setter order: field, notifications, repository write, then icon. The icon reads the
        /// value back from the repository rather than from the field.
        /// </summary>
        public bool PrintElevations
        {
            get => printElevations;
            set
            {
                if (printElevations == value)
                {
                    return;
                }

                printElevations = value;
                // Raised for the command property too, so bindings read it again and get a new
                // command instance.
                OnPropertyChanged(nameof(SavePrintElevationsAsDefaultSettingCommand));
                OnPropertyChanged(nameof(PrintElevations));

                unitOfWork.PrintSettingsRepository.SetPrintElevations(value);
                // Precedence makes this (!default) == current, which for booleans is true exactly
                // when default and current differ. Example: default true and current false give
                // false == false, so the icon shows.
                IsPrintElevationsSaveSettingsIconVisible =
                    !unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintElevations() ==
                    unitOfWork.PrintSettingsRepository.GetPrintElevations();
            }
        }

        public bool PrintMaximumElevations
        {
            get => printMaximumElevations;
            set
            {
                if (printMaximumElevations == value)
                {
                    return;
                }

                printMaximumElevations = value;
                OnPropertyChanged(nameof(SavePrintMaximumElevationsAsDefaultSettingCommand));
                OnPropertyChanged(nameof(PrintMaximumElevations));

                unitOfWork.PrintSettingsRepository.SetPrintMaximumElevations(value);
                // Same (!default) == current test: visible exactly when the default differs from
                // the current value.
                IsPrintMaximumElevationsSaveSettingsIconVisible =
                    !unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintMaximumElevations() ==
                    unitOfWork.PrintSettingsRepository.GetPrintMaximumElevations();
            }
        }

        public bool PrintSingleShells
        {
            get => printSingleShells;
            set
            {
                if (printSingleShells == value)
                {
                    return;
                }

                printSingleShells = value;
                OnPropertyChanged(nameof(SavePrintSingleShellsCommand));
                OnPropertyChanged(nameof(PrintSingleShells));

                unitOfWork.PrintSettingsRepository.SetPrintSingleShells(value);
                // Same test for single shells; the icon shows only while the default and current
                // values differ.
                IsPrintSingleShellsPrintSingleShellsIconVisible =
                    !unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintSingleShells() ==
                    unitOfWork.PrintSettingsRepository.GetPrintSingleShells();
            }
        }

        private void SavePrintElevationsAsDefaultSetting()
        {
            // The setter has already written the field's value to the print settings repository.
            // After this save both stores agree, so the icon is hidden directly rather than
            // recomputed.
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintElevations(printElevations);
            IsPrintElevationsSaveSettingsIconVisible = false;
        }

        private void SavePrintMaximumElevationsAsDefaultSetting()
        {
            // Copies the field into the defaults, matching the current value, so the icon is
            // hidden.
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintMaximumElevations(printMaximumElevations);
            IsPrintMaximumElevationsSaveSettingsIconVisible = false;
        }

        private void SavePrintSingleShells()
        {
            // Copies the field into the defaults; both stores now match, so the icon is hidden.
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintSingleShells(printSingleShells);
            IsPrintSingleShellsPrintSingleShellsIconVisible = false;
        }
    }
}
