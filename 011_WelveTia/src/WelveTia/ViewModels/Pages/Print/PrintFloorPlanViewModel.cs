/*
 * Exposes the floor-plan print options as bindable properties backed by the project's print
 * settings. Each option has a save icon that shows when the project value differs from the default
 * in PrefabSettingsRepository.PrintSettings. Each flag setter writes through to
 * PrintSettingsRepository and then recomputes its icon from the two stores; the save commands copy
 * current values into the defaults and hide the icons. OneLoadCombinationPerPage and
 * AllLoadCombinationsInOne are kept mutually exclusive because each setter switches the other off.
 * The line load style has no backing field and reads and writes the project store directly.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Input;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Domain.DataTransferObject.Enums;
using Domain.Language.Printing;
using Domain.UnitOfWork;

#endregion

namespace WelveTia.ViewModels.Pages.Print {
    public class PrintFloorPlanViewModel : BaseViewModel {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Backing fields for the four flags. The constructor fills them through the setters, which
        /// also write each value back to the project store.
        /// </summary>
        private bool printFloorPlans;
        private bool oneLoadCombinationPerPage;
        private bool allLoadCombinationsInOne;
        private bool maximumLoadCombinationType;
        /// <summary>
        /// Supplies the display names of the two line load style choices built by
        /// LineLoadStyleSetting.
        /// </summary>
        private readonly PrintingLanguage printingLanguage = new PrintingLanguage();

        public PrintFloorPlanViewModel(IUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;

            PrintFloorPlans = unitOfWork.PrintSettingsRepository.GetPrintFloorPlan();
            OneLoadCombinationPerPage = unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage();
            // Load order matters because the setters enforce exclusivity. If both combination
            // flags are stored true, the setter for OneLoadCombinationPerPage runs first. The
            // setter for AllLoadCombinationsInOne then switches it back to false and writes that
            // false to the project store, leaving All true and One false.
            AllLoadCombinationsInOne = unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne();
            MaximumLoadCombinationType = unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType();
            IsPrintFloorPlansSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFloorPlan() != unitOfWork.PrintSettingsRepository.GetPrintFloorPlan();
            IsOneLoadCombinationPerPageSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanOneLoadCombinationPerPage() != unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage();
            IsAllLoadCombinationsInOneSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanAllLoadCombinationsInOne() != unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne();
            IsMaximumLoadCombinationTypeSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanMaximumLoadCombinationType() != unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType();
            // This icon is set directly because SelectedLineLoadStyleSetting has no field and is
            // not assigned during construction.
            IsLineLoadStyleSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanLineLoadStyle() != unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle();
        }

        public ICommand SavePrintFloorPlansAsDefaultSettingCommand => new RelayCommand(SavePrintFloorPlansAsDefaultSetting);
        public ICommand SaveLoadCombinationAsDefaultSettingCommand => new RelayCommand(SaveLoadCombinationAsDefaultSetting);
        public ICommand SaveMaximumLoadCombinationTypeAsDefaultSettingCommand => new RelayCommand(SaveMaximumLoadCombinationTypeAsDefaultSetting);
        public ICommand SaveSelectedLineLoadStyleSettingAsDefaultCommand => new RelayCommand(SaveSelectedLineLoadStyleAsDefaultSetting);

        /// <summary>
        /// Each icon flag raises PropertyChanged only on a real change. It is set by the
        /// constructor, its option setter and the matching save method.
        /// </summary>
        private bool isPrintFloorPlansSaveSettingsIconVisible;

        public bool IsPrintFloorPlansSaveSettingsIconVisible {
            get => isPrintFloorPlansSaveSettingsIconVisible;
            set {
                if (isPrintFloorPlansSaveSettingsIconVisible == value) {
                    return;
                }

                isPrintFloorPlansSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsPrintFloorPlansSaveSettingsIconVisible));
            }
        }

        private bool isOneLoadCombinationPerPageSaveSettingsIconVisible;

        public bool IsOneLoadCombinationPerPageSaveSettingsIconVisible {
            get => isOneLoadCombinationPerPageSaveSettingsIconVisible;
            set {
                if (isOneLoadCombinationPerPageSaveSettingsIconVisible == value) {
                    return;
                }

                isOneLoadCombinationPerPageSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsOneLoadCombinationPerPageSaveSettingsIconVisible));
            }
        }

        private bool isAllLoadCombinationsInOneSaveSettingsIconVisible;

        public bool IsAllLoadCombinationsInOneSaveSettingsIconVisible {
            get => isAllLoadCombinationsInOneSaveSettingsIconVisible;
            set {
                if (isAllLoadCombinationsInOneSaveSettingsIconVisible == value) {
                    return;
                }

                isAllLoadCombinationsInOneSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsAllLoadCombinationsInOneSaveSettingsIconVisible));
            }
        }

        private bool isMaximumLoadCombinationTypeSaveSettingsIconVisible;

        public bool IsMaximumLoadCombinationTypeSaveSettingsIconVisible {
            get => isMaximumLoadCombinationTypeSaveSettingsIconVisible;
            set {
                if (isMaximumLoadCombinationTypeSaveSettingsIconVisible == value) {
                    return;
                }

                isMaximumLoadCombinationTypeSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsMaximumLoadCombinationTypeSaveSettingsIconVisible));
            }
        }

        private bool isLineLoadStyleSaveSettingsIconVisible;

        public bool IsLineLoadStyleSaveSettingsIconVisible {
            get => isLineLoadStyleSaveSettingsIconVisible;
            set {
                if (isLineLoadStyleSaveSettingsIconVisible == value) {
                    return;
                }

                isLineLoadStyleSaveSettingsIconVisible = value;

                OnPropertyChanged(nameof(IsLineLoadStyleSaveSettingsIconVisible));
            }
        }

        /// <summary>
        /// Stores the field, notifies, writes the project store and then compares it with the
        /// default to set the icon. The icon must come last because it reads the value back from
        /// the store.
        /// </summary>
        public bool PrintFloorPlans {
            get => printFloorPlans;
            set {
                if (printFloorPlans == value) {
                    return;
                }

                printFloorPlans = value;
                OnPropertyChanged(nameof(SavePrintFloorPlansAsDefaultSettingCommand));

                OnPropertyChanged(nameof(PrintFloorPlans));

                unitOfWork.PrintSettingsRepository.SetPrintFloorPlan(value);
                IsPrintFloorPlansSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetPrintFloorPlan() != unitOfWork.PrintSettingsRepository.GetPrintFloorPlan();
            }
        }
        /// <summary>
        /// Turning this on switches AllLoadCombinationsInOne off through its setter, so that flag's
        /// stored value and icon update too. Turning it off leaves the other flag alone, so both
        /// may be false. The cascade ends because the other setter only reacts to true. Example:
        /// All is true and the user picks One: the field is set and notified, All is set false and
        /// written with its icon, then One is written and its icon recomputed.
        /// </summary>
        public bool OneLoadCombinationPerPage {
            get => oneLoadCombinationPerPage;
            set {
                if (oneLoadCombinationPerPage == value) {
                    return;
                }

                oneLoadCombinationPerPage = value;
                OnPropertyChanged(nameof(SaveLoadCombinationAsDefaultSettingCommand));

                OnPropertyChanged(nameof(OneLoadCombinationPerPage));

                if (oneLoadCombinationPerPage) {
                    AllLoadCombinationsInOne = false;
                }

                unitOfWork.PrintSettingsRepository.SetFloorPlanOneLoadCombinationPerPage(value);
                IsOneLoadCombinationPerPageSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanOneLoadCombinationPerPage() != unitOfWork.PrintSettingsRepository.GetFloorPlanOneLoadCombinationPerPage();
            }
        }

        /// <summary>
        /// Mirror of OneLoadCombinationPerPage: setting this true forces that flag false through
        /// its setter before this value reaches the project store.
        /// </summary>
        public bool AllLoadCombinationsInOne {
            get => allLoadCombinationsInOne;
            set {
                if (allLoadCombinationsInOne == value) {
                    return;
                }

                allLoadCombinationsInOne = value;
                OnPropertyChanged(nameof(SaveLoadCombinationAsDefaultSettingCommand));

                OnPropertyChanged(nameof(AllLoadCombinationsInOne));

                if (allLoadCombinationsInOne) {
                    OneLoadCombinationPerPage = false;
                }

                unitOfWork.PrintSettingsRepository.SetFloorPlanAllLoadCombinationsInOne(value);
                IsAllLoadCombinationsInOneSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanAllLoadCombinationsInOne() != unitOfWork.PrintSettingsRepository.GetFloorPlanAllLoadCombinationsInOne();
            }
        }

        /// <summary>
        /// Same write-through and icon update as PrintFloorPlans, with no link to the other
        /// options.
        /// </summary>
        public bool MaximumLoadCombinationType {
            get => maximumLoadCombinationType;
            set {
                if (maximumLoadCombinationType == value) {
                    return;
                }

                maximumLoadCombinationType = value;
                OnPropertyChanged(nameof(SaveMaximumLoadCombinationTypeAsDefaultSettingCommand));

                OnPropertyChanged(nameof(MaximumLoadCombinationType));

                unitOfWork.PrintSettingsRepository.SetFloorPlanMaximumLoadCombinationType(value);
                IsMaximumLoadCombinationTypeSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanMaximumLoadCombinationType() != unitOfWork.PrintSettingsRepository.GetFloorPlanMaximumLoadCombinationType();
            }
        }

        /// <summary>
        /// Copies the field into the defaults. Afterwards both stores match, so the icon is hidden
        /// without comparing.
        /// </summary>
        private void SavePrintFloorPlansAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetPrintFloorPlan(printFloorPlans);
            IsPrintFloorPlansSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// One command serves both combination flags, so it saves the pair together from their
        /// fields and hides both icons.
        /// </summary>
        private void SaveLoadCombinationAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanAllLoadCombinationsInOne(allLoadCombinationsInOne);
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanOneLoadCombinationPerPage(oneLoadCombinationPerPage);
            IsAllLoadCombinationsInOneSaveSettingsIconVisible = false;
            IsOneLoadCombinationPerPageSaveSettingsIconVisible = false;
        }

        private void SaveMaximumLoadCombinationTypeAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanMaximumLoadCombinationType(maximumLoadCombinationType);
            IsMaximumLoadCombinationTypeSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Builds a new two-entry list on each read, pairing each FloorPlanLineLoadStyle value with
        /// its label from printingLanguage.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> LineLoadStyleSetting => new List<ComboBoxEnumViewModel> {
            new ComboBoxEnumViewModel { Name = printingLanguage.LineLoadIntensitySetting, Enum = FloorPlanLineLoadStyle.Intensity },
            new ComboBoxEnumViewModel { Name = printingLanguage.LineLoadGraphSetting, Enum = FloorPlanLineLoadStyle.Graph }
        };
        /// <summary>
        /// The getter reads the project store on every get. The setter's guard compares against
        /// that stored value, then writes the new value and recomputes the icon. Only then does it
        /// raise notifications, so bindings that re-read the getter see the new style.
        /// </summary>
        public FloorPlanLineLoadStyle SelectedLineLoadStyleSetting {
            get => unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle();
            set {
                if (SelectedLineLoadStyleSetting == value) {
                    return;
                }

                unitOfWork.PrintSettingsRepository.SetFloorPlanLineLoadStyle(value);
                IsLineLoadStyleSaveSettingsIconVisible = unitOfWork.PrefabSettingsRepository.PrintSettings.GetFloorPlanLineLoadStyle() != unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle();
                OnPropertyChanged(nameof(SaveSelectedLineLoadStyleSettingAsDefaultCommand));
                OnPropertyChanged(nameof(SelectedLineLoadStyleSetting));
            }
        }

        /// <summary>
        /// Takes the style from the getter, that is from the project store, and writes it as the
        /// default. This is the one save method here that also calls
        /// PrefabSettingsRepository.Save().
        /// </summary>
        private void SaveSelectedLineLoadStyleAsDefaultSetting() {
            unitOfWork.PrefabSettingsRepository.PrintSettings.SetFloorPlanLineLoadStyle(SelectedLineLoadStyleSetting);
            unitOfWork.PrefabSettingsRepository.Save();
            IsLineLoadStyleSaveSettingsIconVisible = false;
        }
    }
}
