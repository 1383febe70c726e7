/*
 * Exposes the bar-related print options as bindable flags and keeps each one in step with two
 * stores: the project's PrintSettingsRepository and a set of defaults in
 * PrefabSettingsRepository.PrintSettings. Each flag setter writes the new value into the project
 * store and then shows a save icon when that value now differs from the default. Each save command
 * copies the flag into the defaults and hides its icon. The collapse properties query
 * BarRepository and FictitiousBarRepository on every read. The two load-combination options are
 * enabled only while at least one of the four bar kinds is selected.
 */
#region

using System.Linq;
using System.Windows.Input;
using Common.ViewModels.Base;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.UnitOfWork;
using Domain.UnitOfWork.Repository.Print;

#endregion

namespace WelveTia.ViewModels.Pages.Print {
    public class PrintBarsViewModel : BaseViewModel {
        /// <summary>
        /// Single entry point to both setting stores and to the bar repositories; every member
        /// reads through it, and only the flag values are kept locally.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Backing fields for the six print flags. Each starts false and holds the last value
        /// passed through its setter. The save methods read these fields rather than the project
        /// store.
        /// </summary>
        private bool printBeams;
        private bool printColumns;
        private bool printFictitiousBars;
        private bool printTrusses;
        private bool printBarsAllLoadCombinations;
        private bool printBarsAbsMaxMin;
        /// <summary>
        /// Written directly by the four collapse getters, which raise no PropertyChanged, so the
        /// IsBarsControlCollapsed getter recomputes it on each read instead of relying on an
        /// earlier value.
        /// </summary>
        private bool isBarsControlCollapsed;

        public PrintBarsViewModel(IUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;

            // Assigning through the property setters also runs their side effects. Because each
            // backing field starts at false, a stored true runs the setter fully: it writes the
            // value back to the project repository and sets the save icon from the comparison with
            // the default. A stored false hits the equality guard, so the icons are set below.
            PrintBeams = unitOfWork.PrintSettingsRepository.GetPrintBeams();
            PrintColumns = unitOfWork.PrintSettingsRepository.GetPrintColumns();
            PrintFictitiousBars = unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars();
            PrintTrusses = unitOfWork.PrintSettingsRepository.GetPrintTrusses();
            PrintBarsAllLoadCombinations = unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations();
            PrintBarsAbsMaxMin = unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin();
            // The comparison reads the project store again rather than the fields. For a stored
            // true, the setter above has already produced the same result, so this assignment
            // returns at the equality guard.
            IsPrintBeamsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBeams() != unitOfWork.PrintSettingsRepository.GetPrintBeams();
            IsPrintColumnsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintColumns() != unitOfWork.PrintSettingsRepository.GetPrintColumns();
            IsPrintFictitiousBarsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFictitiousBars() != unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars();
            IsPrintTrussesSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintTrusses() != unitOfWork.PrintSettingsRepository.GetPrintTrusses();
            IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAllLoadCombinations() != unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations();
            IsPrintBarsAbsMaxMinSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAbsMaxMin() != unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin();
        }

        /// <summary>
        /// Each command property builds a new RelayCommand on every read. The flag setters raise
        /// PropertyChanged for these names, so a binding that re-reads one gets a fresh instance.
        /// </summary>
        public ICommand SavePrintBeamsAsDefaultSettingCommand => new RelayCommand(SavePrintBeamsAsDefaultSetting);
        public ICommand SavePrintColumnsAsDefaultSettingCommand => new RelayCommand(SavePrintColumnsAsDefaultSetting);
        public ICommand SavePrintFictitiousBarsAsDefaultSettingCommand => new RelayCommand(SavePrintFictitiousBarsAsDefaultSetting);
        public ICommand SavePrintTrussesAsDefaultSettingCommand => new RelayCommand(SavePrintTrussesAsDefaultSetting);
        public ICommand SavePrintBarsAllLoadCombinationsAsDefaultSettingCommand => new RelayCommand(SavePrintBarsAllLoadCombinationsAsDefaultSetting);
        public ICommand SavePrintBarsAbsMaxMinAsDefaultSettingCommand => new RelayCommand(SavePrintBarsAbsMaxMinAsDefaultSetting);


        /// <summary>
        /// Each icon property is a plain notifying flag whose equality guard skips the event when
        /// nothing changes. It is set only by the constructor, its option setter and its save
        /// method.
        /// </summary>
        private bool isPrintBeamsSaveSettingsIconVisible;

        public bool IsPrintBeamsSaveSettingsIconVisible {
            get => isPrintBeamsSaveSettingsIconVisible;
            set {
                if (isPrintBeamsSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintBeamsSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsPrintBeamsSaveSettingsIconVisible));
            }
        }

        private bool isPrintColumnsSaveSettingsIconVisible;

        public bool IsPrintColumnsSaveSettingsIconVisible {
            get => isPrintColumnsSaveSettingsIconVisible;
            set {
                if (isPrintColumnsSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintColumnsSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsPrintColumnsSaveSettingsIconVisible));
            }
        }


        private bool isPrintFictitiousBarsSaveSettingsIconVisible;

        public bool IsPrintFictitiousBarsSaveSettingsIconVisible {
            get => isPrintFictitiousBarsSaveSettingsIconVisible;
            set {
                if (isPrintFictitiousBarsSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintFictitiousBarsSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsPrintFictitiousBarsSaveSettingsIconVisible));
            }
        }


        private bool isPrintTrussesSaveSettingsIconVisible;

        public bool IsPrintTrussesSaveSettingsIconVisible {
            get => isPrintTrussesSaveSettingsIconVisible;
            set {
                if (isPrintTrussesSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintTrussesSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsPrintTrussesSaveSettingsIconVisible));
            }
        }


        private bool isPrintBarsAllLoadCombinationsSaveSettingsIconVisible;

        public bool IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible {
            get => isPrintBarsAllLoadCombinationsSaveSettingsIconVisible;
            set {
                if (isPrintBarsAllLoadCombinationsSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintBarsAllLoadCombinationsSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible));
            }
        }


        private bool isPrintBarsAbsMaxMinSaveSettingsIconVisible;

        public bool IsPrintBarsAbsMaxMinSaveSettingsIconVisible {
            get => isPrintBarsAbsMaxMinSaveSettingsIconVisible;
            set {
                if (isPrintBarsAbsMaxMinSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintBarsAbsMaxMinSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsPrintBarsAbsMaxMinSaveSettingsIconVisible));
            }
        }


        /// <summary>
        /// The getter returns true exactly when all four bar kinds are absent. The &amp;&amp; chain
        /// stops at the first collapse property that finds items, and that property has already
        /// cleared the field, so false is returned; only when all four report empty is the field
        /// set to true. Example: no beams but two columns gives beams true, then columns clears the
        /// field and returns false, fictitious bars and trusses are not queried, and the result is
        /// false.
        /// </summary>
        public bool IsBarsControlCollapsed {
            get {
                if (IsPrintBeamsSettingCollapsed
                    && IsPrintColumnsSettingCollapsed
                    && IsPrintFictitiousBarsSettingCollapsed
                    && IsPrintTrussesSettingCollapsed) {
                    isBarsControlCollapsed = true;
                }

                return isBarsControlCollapsed;
            }
            // A value set here does not last past the next read, because the getter overwrites the
            // field from the four collapse properties each time.
            set {
                if (isBarsControlCollapsed == value) {
                    return;
                }

                isBarsControlCollapsed = value;

                OnPropertyChanged(nameof(IsBarsControlCollapsed));
            }
        }

        /// <summary>
        /// Each collapse property runs Any() on a fresh repository query on every read and raises
        /// no notification of its own. When it finds items it also clears isBarsControlCollapsed,
        /// which the IsBarsControlCollapsed getter relies on.
        /// </summary>
        public bool IsPrintBeamsSettingCollapsed {
            get {
                if (unitOfWork.BarRepository.GetAllBeams().Any()) {
                    isBarsControlCollapsed = false;
                    return false;
                }

                return true;
            }
        }

        public bool IsPrintColumnsSettingCollapsed {
            get {
                if (unitOfWork.BarRepository.GetAllColumns().Any()) {
                    isBarsControlCollapsed = false;
                    return false;
                }

                return true;
            }
        }

        public bool IsPrintFictitiousBarsSettingCollapsed {
            get {
                if (unitOfWork.FictitiousBarRepository.GetAll().Any()) {
                    isBarsControlCollapsed = false;
                    return false;
                }

                return true;
            }
        }

        public bool IsPrintTrussesSettingCollapsed {
            get {
                if (unitOfWork.BarRepository.GetAllTrusses().Any()) {
                    isBarsControlCollapsed = false;
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Both enabled states use the same test: true while any of the four bar flags is set. They
        /// read the fields, and each bar setter stores its field before notifying them, so a
        /// re-read sees the new value.
        /// </summary>
        public bool IsPrintBarsAllLoadCombinationsSettingEnabled => printBeams || printColumns || printFictitiousBars || printTrusses;
        public bool IsPrintBarsAbsMaxMinSettingEnabled => printBeams || printColumns || printFictitiousBars || printTrusses;

        /// <summary>
        /// The order of steps matters. The field is stored first so the notified enabled states see
        /// it. The project store is then written, and only after that is the icon recomputed,
        /// because the comparison reads the value back from PrintSettingsRepository. Example:
        /// default true and the user unticks: field false, store false, icon = true != false, so it
        /// shows; ticking again hides it.
        /// </summary>
        public bool PrintBeams {
            get => printBeams;
            set {
                if (printBeams == value) {
                    return;
                }

                printBeams = value;

                OnPropertyChanged(nameof(SavePrintBeamsAsDefaultSettingCommand));
                OnPropertyChanged(nameof(IsPrintBarsAllLoadCombinationsSettingEnabled));
                OnPropertyChanged(nameof(IsPrintBarsAbsMaxMinSettingEnabled));

                OnPropertyChanged(nameof(PrintBeams));

                unitOfWork.PrintSettingsRepository.SetPrintBeams(value);
                IsPrintBeamsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBeams() != unitOfWork.PrintSettingsRepository.GetPrintBeams();
            }
        }

        /// <summary>
        /// Same sequence as PrintBeams, for columns, including the refresh of both enabled states.
        /// </summary>
        public bool PrintColumns {
            get => printColumns;
            set {
                if (printColumns == value) {
                    return;
                }

                printColumns = value;
                OnPropertyChanged(nameof(SavePrintColumnsAsDefaultSettingCommand));
                OnPropertyChanged(nameof(IsPrintBarsAllLoadCombinationsSettingEnabled));
                OnPropertyChanged(nameof(IsPrintBarsAbsMaxMinSettingEnabled));

                OnPropertyChanged(nameof(PrintColumns));

                unitOfWork.PrintSettingsRepository.SetPrintColumns(value);
                IsPrintColumnsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintColumns() != unitOfWork.PrintSettingsRepository.GetPrintColumns();
            }
        }

        /// <summary>
        /// Same sequence as PrintBeams, for fictitious bars.
        /// </summary>
        public bool PrintFictitiousBars {
            get => printFictitiousBars;

            set {
                if (printFictitiousBars == value) {
                    return;
                }

                printFictitiousBars = value;

                OnPropertyChanged(nameof(SavePrintFictitiousBarsAsDefaultSettingCommand));
                OnPropertyChanged(nameof(IsPrintBarsAllLoadCombinationsSettingEnabled));
                OnPropertyChanged(nameof(IsPrintBarsAbsMaxMinSettingEnabled));

                OnPropertyChanged(nameof(PrintFictitiousBars));

                unitOfWork.PrintSettingsRepository.SetPrintFictitiousBars(value);
                IsPrintFictitiousBarsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFictitiousBars() != unitOfWork.PrintSettingsRepository.GetPrintFictitiousBars();
            }
        }

        /// <summary>
        /// Same sequence as PrintBeams, for trusses.
        /// </summary>
        public bool PrintTrusses {
            get => printTrusses;

            set {
                if (printTrusses == value) {
                    return;
                }

                printTrusses = value;

                OnPropertyChanged(nameof(SavePrintTrussesAsDefaultSettingCommand));
                OnPropertyChanged(nameof(IsPrintBarsAllLoadCombinationsSettingEnabled));
                OnPropertyChanged(nameof(IsPrintBarsAbsMaxMinSettingEnabled));

                OnPropertyChanged(nameof(PrintTrusses));

                unitOfWork.PrintSettingsRepository.SetPrintTrusses(value);
                IsPrintTrussesSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintTrusses() != unitOfWork.PrintSettingsRepository.GetPrintTrusses();
            }
        }

        /// <summary>
        /// Unlike the four bar flags, this and PrintBarsAbsMaxMin do not notify the enabled states;
        /// they only write themselves to the project store and refresh their own icon.
        /// </summary>
        public bool PrintBarsAllLoadCombinations {
            get => printBarsAllLoadCombinations;

            set {
                if (printBarsAllLoadCombinations == value) {
                    return;
                }

                printBarsAllLoadCombinations = value;

                OnPropertyChanged(nameof(SavePrintBarsAllLoadCombinationsAsDefaultSettingCommand));

                OnPropertyChanged(nameof(PrintBarsAllLoadCombinations));

                unitOfWork.PrintSettingsRepository.SetPrintBarsAllLoadCombinations(value);
                IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAllLoadCombinations() != unitOfWork.PrintSettingsRepository.GetPrintBarsAllLoadCombinations();
            }
        }

        public bool PrintBarsAbsMaxMin {
            get => printBarsAbsMaxMin;

            set {
                if (printBarsAbsMaxMin == value) {
                    return;
                }

                printBarsAbsMaxMin = value;

                OnPropertyChanged(nameof(SavePrintBarsAbsMaxMinAsDefaultSettingCommand));

                OnPropertyChanged(nameof(PrintBarsAbsMaxMin));

                unitOfWork.PrintSettingsRepository.SetPrintBarsAbsMaxMin(value);
                IsPrintBarsAbsMaxMinSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintBarsAbsMaxMin() != unitOfWork.PrintSettingsRepository.GetPrintBarsAbsMaxMin();
            }
        }

        /// <summary>
        /// Each save method copies the current field into the defaults. After that the field, the
        /// project store and the default agree, so the icon is hidden without a new comparison.
        /// </summary>
        private void SavePrintBeamsAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintBeams(printBeams);
            IsPrintBeamsSaveSettingsIconVisible = false;
        }

        private void SavePrintColumnsAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintColumns(printColumns);
            IsPrintColumnsSaveSettingsIconVisible = false;
        }

        private void SavePrintFictitiousBarsAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintFictitiousBars(printFictitiousBars);
            IsPrintFictitiousBarsSaveSettingsIconVisible = false;
        }

        private void SavePrintTrussesAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintTrusses(printTrusses);
            IsPrintTrussesSaveSettingsIconVisible = false;
        }

        private void SavePrintBarsAllLoadCombinationsAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintBarsAllLoadCombinations(printBarsAllLoadCombinations);
            IsPrintBarsAllLoadCombinationsSaveSettingsIconVisible = false;
        }

        private void SavePrintBarsAbsMaxMinAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintBarsAbsMaxMin(printBarsAbsMaxMin);
            IsPrintBarsAbsMaxMinSaveSettingsIconVisible = false;
        }
    }
}
