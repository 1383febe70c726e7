/*
 * Drives an export page that writes project data to a StruXML file, an Excel workbook or a locked
 * viewer-mode file, and holds five StruXML option toggles. Each toggle setter writes its value
 * straight into the project's OtherProjectInformationRepository. It then sets a "save as default"
 * icon flag by comparing that project value with the default kept in PrefabSettingsRepository. The
 * matching save command copies the project value into the defaults and hides the icon. Every
 * export first passes CanPrint, then asks for a target path in a save dialog titled after the
 * selected combo option, and stops quietly if no path comes back.
 */
using Common.DataModels;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl.Base;
using Common.Language.Architecture;
using Common.Language.Default;
using Common.Language.Geometry;
using Common.Language.Mechanics;
using Common.Services.ProjectInformation;
using Common.ViewModels.Base;
using Common.ViewModels.ComboBox;
using Common.ViewModels.Dialogs.Save;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Language.ElementTypes;
using Domain.License;
using Domain.Services.Excel;
using Domain.Services.LoadCombinations;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PREFAB.ViewModels.LoadCombination;
using WelveTia.ViewModels.Builders.LoadCombination;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace WelveTia.ViewModels.Pages
{
    /// <summary>
    /// Page state lives partly in fields and partly in the unit of work. The property setters keep
    /// the two in step by writing through on each change, and the getters only return the fields.
    /// </summary>
    public class ExportViewModel : BaseViewModel
    {
        //interfaces
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Queried by CanPrint to learn whether any calculated load combination exists, which every
        /// export requires.
        /// </summary>
        private readonly ILoadCombinationService loadCombinationService;
        /// <summary>
        /// LastFilePath supplies the folder in which each save dialog opens.
        /// </summary>
        private readonly IFileLocations fileLocations;
        /// <summary>
        /// Fluent StruXML writer: each export call starts with SetPath and then chains a result
        /// group and a vertical or non-vertical filter.
        /// </summary>
        private readonly IStruXMLConverter struXMLConverter;
        /// <summary>
        /// Fluent Excel writer: SetFilePath comes first, then a build call that receives the
        /// element GUIDs.
        /// </summary>
        private readonly IExcelBuilder excelBuilder;
        /// <summary>
        /// Used only by the locked-format export, always with FileTypes.ViewerMode.
        /// </summary>
        private readonly IExport export;
        //instances
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly GeometryLanguage geometryLanguage = new GeometryLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ElementTypesLanguage elementTypesLanguage = new ElementTypesLanguage();
        private readonly ArchitectureLanguage architectureLanguage = new ArchitectureLanguage();
        /// <summary>
        /// Checked in the constructor to decide whether the locked-format button shows, and in
        /// CanPrint before any export.
        /// </summary>
        private readonly ILicenseSystemAccessor licenseSystemAccessor;

        //bools
        private bool assignLoadsStruXML;
        /// <summary>
        /// Backing fields for the StruXML toggles. The constructor overwrites them from the project
        /// repository, so their initial values do not persist.
        /// </summary>
        private bool addPointSupportToStruXML;
        private bool addLineSupportToStruXML;
        private bool addSurfaceSupportToStruXML;
        /// <summary>
        /// The true initializer is replaced by the repository value in the constructor.
        /// </summary>
        private bool isSimplifiedMaterialModel = true;
        /// <summary>
        /// Each icon flag is true while the project value differs from the stored default, which
        /// tells the view to offer the save-as-default action.
        /// </summary>
        private bool isAssignLoadsStruXMLSaveSettingsIconVisible;
        private bool isAddPointSupportSaveSettingsIconVisible;
        private bool isAddLineSupportSaveSettingsIconVisible;
        private bool isAddSurfaceSupportSaveSettingsIconVisible;
        private bool isSimplifiedMaterialModelSaveSettingsIconVisible;
        /// <summary>
        /// Starts visible and is only ever switched off, in the constructor, by the license and
        /// viewer-mode check.
        /// </summary>
        private bool isLockedFormatButtonVisible = true;
        //object
        private LoadCombinationTypeViewModel loadCombinationTypeViewModel;
        //enums
        private ExportStruXMLEnum selectedExportStruXML = ExportStruXMLEnum.Reactions;
        /// <summary>
        /// Initial combo selections, in effect until the user picks another option.
        /// </summary>
        private ExportExcelEnum selectedExportExcel = ExportExcelEnum.ShellsEdgeConnectionsResult;

        /// <summary>
        /// The builder is used once to create the load combination view model and is not kept.
        /// </summary>
        public ExportViewModel(LoadCombinationViewModelBuilder loadCombinationViewModelBuilder,
                               IUnitOfWork unitOfWork,
                               ILoadCombinationService loadCombinationService,
                               IFileLocations fileLocations,
                               IStruXMLConverter struXMLConverter,
                               IExcelBuilder excelBuilder,
                               IExport export,
                               IDefaultProjectInformationRepository defaultProjectInformationRepository,
                               ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.fileLocations = fileLocations;
            this.struXMLConverter = struXMLConverter;
            this.excelBuilder = excelBuilder;
            this.export = export;
            this.licenseSystemAccessor = licenseSystemAccessor;

            // Assigned through the property so the binding is notified of the built view model.
            LoadCombinationTypeViewModel = loadCombinationViewModelBuilder.Build();

            // The fields are assigned directly, not through the properties, so the setters do not
            // write the same values back to the repository during construction.
            assignLoadsStruXML = unitOfWork.OtherProjectInformationRepository.GetAssignLoadToStruXML();
            addPointSupportToStruXML = unitOfWork.OtherProjectInformationRepository.GetAddPointSupportToStruXML();
            addLineSupportToStruXML = unitOfWork.OtherProjectInformationRepository.GetAddLineSupportToStruXML();
            addSurfaceSupportToStruXML = unitOfWork.OtherProjectInformationRepository.GetAddSurfaceSupportToStruXML();
            isSimplifiedMaterialModel = unitOfWork.OtherProjectInformationRepository.GetIsSimplifiedMaterialModel();

            // The icon shows when the stored default and the project value disagree. For example,
            // a default of false and a project value of true gives true, so the save icon appears
            // when the page opens.
            IsAssignLoadsStruXMLSaveSettingsIconVisible = (unitOfWork.PrefabSettingsRepository.GetAssignLoadsStruXML() !=
                                                           unitOfWork.OtherProjectInformationRepository.GetAssignLoadToStruXML());
            IsSimplifiedMaterialModelSaveSettingsIconVisible = (unitOfWork.PrefabSettingsRepository.GetIsSimplifiedMaterialModel() !=
                                                                unitOfWork.OtherProjectInformationRepository.GetIsSimplifiedMaterialModel());

            // The button is hidden when an Educational license is active or the project is open in
            // viewer mode. .Result blocks the constructor until each license check completes.
            if (licenseSystemAccessor.Current.HasActiveLicenseAsync(LicenseType.Educational).Result ||
                licenseSystemAccessor.Current.HasActiveLicenseAsync(LicenseType.Educational).Result ||
                defaultProjectInformationRepository.GetIsInViewerMode()) {
                IsLockedFormatButtonVisible = false;
            }
        }

        //ICommands
        public ICommand ExportStruXMLCommand => new RelayCommand(ExportStruXML);
        /// <summary>
        /// Each command getter returns a new RelayCommand on every read. The selection setters
        /// raise PropertyChanged on these command names so bindings fetch a fresh instance.
        /// </summary>
        public ICommand ExportExcelCommand => new RelayCommand(ExportExcel);
        public ICommand ExportLockedFormatCommand => new RelayCommand(ExportLockedFormat);
        public ICommand SaveIsAssignLoadsStruXMLAsDefaultSettingCommand => new RelayCommand(SaveIsAssignLoadsStruXMLAsDefaultSetting);
        public ICommand SaveAddPointSupportAsDefaultSettingCommand => new RelayCommand(SaveAddPointSupportToStruXMLAsDefaultSetting);
        public ICommand SaveAddLineSupportAsDefaultSettingCommand => new RelayCommand(SaveAddLineSupportToStruXMLAsDefaultSetting);
        public ICommand SaveAddSurfaceSupportAsDefaultSettingCommand => new RelayCommand(SaveAddSurfaceSupportToStruXMLAsDefaultSetting);
        public ICommand SaveIsSimplifiedMaterialModelAsDefaultSettingCommand => new RelayCommand(SaveIsSimplifiedMaterialModelAsDefaultSetting);

        /// <summary>
        /// The setter order matters. The new value is written to the project repository before the
        /// icon is recomputed, because the comparison reads the project value back from that
        /// repository. For example, with a stored default of false, ticking the box makes the icon
        /// visible, and unticking it hides the icon again.
        /// </summary>
        public bool AssignLoadsStruXML
        {
            get => assignLoadsStruXML;
            set
            {
                if (assignLoadsStruXML == value) return;
                assignLoadsStruXML = value;
                // Notifies the save command's name so its binding refreshes alongside the toggle.
                OnPropertyChanged(nameof(SaveIsAssignLoadsStruXMLAsDefaultSettingCommand));
                OnPropertyChanged(nameof(AssignLoadsStruXML));
                // Writes through to the project settings, so the change is kept with the project
                // even if it is never saved as a default.
                unitOfWork.OtherProjectInformationRepository.SetAssignLoadToStruXML(value);
                IsAssignLoadsStruXMLSaveSettingsIconVisible =
                    unitOfWork.PrefabSettingsRepository.GetAssignLoadsStruXML() !=
                    unitOfWork.OtherProjectInformationRepository.GetAssignLoadToStruXML();
            }
        }

        /// <summary>
        /// Same write-then-compare pattern as AssignLoadsStruXML, for the point support option and
        /// its icon.
        /// </summary>
        public bool AddPointSupport
        {
            get => addPointSupportToStruXML;
            set
            {
                if (addPointSupportToStruXML == value) return;
                addPointSupportToStruXML = value;
                OnPropertyChanged(nameof(SaveAddPointSupportAsDefaultSettingCommand));
                OnPropertyChanged(nameof(AddPointSupport));
                unitOfWork.OtherProjectInformationRepository.SetAddPointSupportToStruXML(value);
                IsAddPointSupportSaveSettingsIconVisible =
                    unitOfWork.PrefabSettingsRepository.GetAddPointSupportToStruXML() !=
                    unitOfWork.OtherProjectInformationRepository.GetAddPointSupportToStruXML();
            }
        }
        /// <summary>
        /// Same pattern for the line support option. Its icon compares the line-support getters of
        /// the two repositories.
        /// </summary>
        public bool AddLineSupport
        {
            get => addLineSupportToStruXML;
            set
            {
                if (addLineSupportToStruXML == value) return;
                addLineSupportToStruXML = value;
                OnPropertyChanged(nameof(SaveAddLineSupportAsDefaultSettingCommand));
                OnPropertyChanged(nameof(AddLineSupport));
                unitOfWork.OtherProjectInformationRepository.SetAddLineSupportToStruXML(value);
                IsAddLineSupportSaveSettingsIconVisible =
                    unitOfWork.PrefabSettingsRepository.GetAddLineSupportToStruXML() !=
                    unitOfWork.OtherProjectInformationRepository.GetAddLineSupportToStruXML();
            }
        }
        /// <summary>
        /// Same pattern for the surface support option and its icon.
        /// </summary>
        public bool AddSurfaceSupport
        {
            get => addSurfaceSupportToStruXML;
            set
            {
                if (addSurfaceSupportToStruXML == value) return;
                addSurfaceSupportToStruXML = value;
                OnPropertyChanged(nameof(SaveAddSurfaceSupportAsDefaultSettingCommand));
                OnPropertyChanged(nameof(AddSurfaceSupport));
                unitOfWork.OtherProjectInformationRepository.SetAddSurfaceSupportToStruXML(value);
                IsAddSurfaceSupportSaveSettingsIconVisible =
                    unitOfWork.PrefabSettingsRepository.GetAddSurfaceSupportToStruXML() !=
                    unitOfWork.OtherProjectInformationRepository.GetAddSurfaceSupportToStruXML();
            }
        }

        /// <summary>
        /// Same pattern for the material model option. The icon compares the default and project
        /// values of IsSimplifiedMaterialModel.
        /// </summary>
        public bool IsSimplifiedMaterialModel
        {
            get => isSimplifiedMaterialModel;
            set
            {
                if (isSimplifiedMaterialModel == value) return;
                isSimplifiedMaterialModel = value;
                OnPropertyChanged(nameof(SaveIsSimplifiedMaterialModelAsDefaultSettingCommand));
                OnPropertyChanged(nameof(IsSimplifiedMaterialModel));
                unitOfWork.OtherProjectInformationRepository.SetIsSimplifiedMaterialModel(value);
                IsSimplifiedMaterialModelSaveSettingsIconVisible =
                    unitOfWork.PrefabSettingsRepository.GetIsSimplifiedMaterialModel() !=
                    unitOfWork.OtherProjectInformationRepository.GetIsSimplifiedMaterialModel();
            }
        }

        /// <summary>
        /// Icon flags raise PropertyChanged only on a real change, so repeated recomputation with
        /// the same result causes no view updates.
        /// </summary>
        public bool IsAssignLoadsStruXMLSaveSettingsIconVisible
        {
            get => isAssignLoadsStruXMLSaveSettingsIconVisible;
            set
            {
                if (isAssignLoadsStruXMLSaveSettingsIconVisible == value) return;
                isAssignLoadsStruXMLSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsAssignLoadsStruXMLSaveSettingsIconVisible));
            }
        }

        public bool IsAddPointSupportSaveSettingsIconVisible
        {
            get => isAddPointSupportSaveSettingsIconVisible;
            set
            {
                if (isAddPointSupportSaveSettingsIconVisible == value) return;
                isAddPointSupportSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsAddPointSupportSaveSettingsIconVisible));
            }
        }

        public bool IsAddLineSupportSaveSettingsIconVisible
        {
            get => isAddLineSupportSaveSettingsIconVisible;
            set
            {
                if (isAddLineSupportSaveSettingsIconVisible == value) return;
                isAddLineSupportSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsAddLineSupportSaveSettingsIconVisible));
            }
        }

        public bool IsAddSurfaceSupportSaveSettingsIconVisible
        {
            get => isAddSurfaceSupportSaveSettingsIconVisible;
            set
            {
                if (isAddSurfaceSupportSaveSettingsIconVisible == value) return;
                isAddSurfaceSupportSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsAddSurfaceSupportSaveSettingsIconVisible));
            }
        }

        public bool IsSimplifiedMaterialModelSaveSettingsIconVisible
        {
            get => isSimplifiedMaterialModelSaveSettingsIconVisible;
            set
            {
                if (isSimplifiedMaterialModelSaveSettingsIconVisible == value) return;
                isSimplifiedMaterialModelSaveSettingsIconVisible = value;
                OnPropertyChanged(nameof(IsSimplifiedMaterialModelSaveSettingsIconVisible));
            }
        }

        /// <summary>
        /// Visibility of the locked-format export button, set to false in the constructor for
        /// Educational licenses or viewer mode.
        /// </summary>
        public bool IsLockedFormatButtonVisible
        {
            get => isLockedFormatButtonVisible;
            set
            {
                if (isLockedFormatButtonVisible == value) return;
                isLockedFormatButtonVisible = value;
                OnPropertyChanged(nameof(IsLockedFormatButtonVisible));
            }
        }

        /// <summary>
        /// Equals skips the notification when the same instance, or one that compares equal, is
        /// assigned again.
        /// </summary>
        public LoadCombinationTypeViewModel LoadCombinationTypeViewModel
        {
            get => loadCombinationTypeViewModel;
            set
            {
                if (Equals(loadCombinationTypeViewModel, value)) return;
                loadCombinationTypeViewModel = value;
                OnPropertyChanged(nameof(LoadCombinationTypeViewModel));
            }
        }

        /// <summary>
        /// Both the StruXML and locked-format commands are notified, because both exports build
        /// their dialog title from this selection.
        /// </summary>
        public ExportStruXMLEnum SelectedExportStruXML
        {
            get => selectedExportStruXML;
            set
            {
                if (selectedExportStruXML == value) return;
                selectedExportStruXML = value;
                OnPropertyChanged(nameof(ExportStruXMLCommand));
                OnPropertyChanged(nameof(ExportLockedFormatCommand));
                OnPropertyChanged(nameof(SelectedExportStruXML));
            }
        }

        /// <summary>
        /// Drives both the Excel dialog title and which Excel builder call runs.
        /// </summary>
        public ExportExcelEnum SelectedExportExcel
        {
            get => selectedExportExcel;
            set
            {
                if (selectedExportExcel == value) return;
                selectedExportExcel = value;
                OnPropertyChanged(nameof(ExportExcelCommand));
                OnPropertyChanged(nameof(SelectedExportExcel));
            }
        }

        /// <summary>
        /// Rebuilt on every read, so the Reactions label picks up the current calculation method
        /// each time.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> ExportStruXMLOptions => struXMLOptions();

        /// <summary>
        /// A new two-entry list on each read, mapping a results label and a geometry label to their
        /// enum values.
        /// </summary>
        public IEnumerable<ComboBoxEnumViewModel> ExportExcelOptions => new List<ComboBoxEnumViewModel>
        {
            new ComboBoxEnumViewModel
            {
                // UppercaseFirst is applied to each language label so entries start with a capital
                // letter.
                Name = defaultLanguage.Results.UppercaseFirst(), Enum = ExportExcelEnum.ShellsEdgeConnectionsResult
            },
            new ComboBoxEnumViewModel
            {
                Name = geometryLanguage.Geometry.UppercaseFirst(), Enum = ExportExcelEnum.ShellGeometry
            }
        };

        /// <summary>
        /// Copies the current project value into the default settings and calls Save on the
        /// settings repository. The icon is then set to false directly, because after the copy the
        /// default and project values are equal.
        /// </summary>
        private void SaveIsAssignLoadsStruXMLAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.SetAssignLoadsStruXML(assignLoadsStruXML);
            unitOfWork.PrefabSettingsRepository.Save();
            IsAssignLoadsStruXMLSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same copy-save-hide sequence for the point support default.
        /// </summary>
        private void SaveAddPointSupportToStruXMLAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.SetPointSupportToStruXML(addPointSupportToStruXML);
            unitOfWork.PrefabSettingsRepository.Save();
            IsAddPointSupportSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same copy-save-hide sequence for the line support default.
        /// </summary>
        private void SaveAddLineSupportToStruXMLAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.SetLineSupportToStruXML(addLineSupportToStruXML);
            unitOfWork.PrefabSettingsRepository.Save();
            IsAddLineSupportSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same copy-save-hide sequence for the surface support default.
        /// </summary>
        private void SaveAddSurfaceSupportToStruXMLAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.SetSurfaceSupportToStruXML(addSurfaceSupportToStruXML);
            unitOfWork.PrefabSettingsRepository.Save();
            IsAddSurfaceSupportSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Same copy-save-hide sequence for the material model default.
        /// </summary>
        private void SaveIsSimplifiedMaterialModelAsDefaultSetting()
        {
            unitOfWork.PrefabSettingsRepository.SetIsSimplifiedMaterialModel(isSimplifiedMaterialModel);
            unitOfWork.PrefabSettingsRepository.Save();
            IsSimplifiedMaterialModelSaveSettingsIconVisible = false;
        }

        /// <summary>
        /// Writes the project in the viewer-mode file type. The dialog title is the name of the
        /// selected StruXML option, found by matching enums in the rebuilt option list.
        /// </summary>
        private void ExportLockedFormat()
        {
            if (!CanPrint()) return;

            var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel {
                Title = ExportStruXMLOptions.First(x => Equals(x.Enum, SelectedExportStruXML)).Name,
                InitialDirectory = System.IO.Path.GetDirectoryName(fileLocations.LastFilePath),
                Filters = new List<SupportedFile> {
                    new SupportedFile {
                        // The dialog's only filter offers the PREFAB extension, tagged with
                        // FileTypes.ViewerMode.
                        Name = "ViewerMode", FileType = FileTypes.ViewerMode, Extensions = new List<string> { "PREFAB" }
                    }
                }
            });
            // A cancelled dialog or a blank path ends the export without writing anything.
            if (string.IsNullOrWhiteSpace(path)) return;

            // The same file type as the filter is passed on, so the export and the dialog agree on
            // the format.
            export.ExportFile(path, FileTypes.ViewerMode);
        }

        /// <summary>
        /// Exports StruXML for the selected option once CanPrint passes and a path is chosen.
        /// </summary>
        private void ExportStruXML()
        {
            if (!CanPrint()) return;

            var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel {
                Title = ExportStruXMLOptions.First(x => Equals(x.Enum, SelectedExportStruXML)).Name,
                InitialDirectory = System.IO.Path.GetDirectoryName(fileLocations.LastFilePath),
                Filters = new List<SupportedFile> {
                    new SupportedFile {
                        Name = "StruXML", Extensions = new List<string> { "struxml" }
                    }
                }
            });
            if (string.IsNullOrWhiteSpace(path)) return;

            // The two wall options share the Vertical conversion, and the two plate options share
            // NonVertical. Within each pair, the only difference is the IStruXMLExport call made
            // first: DispersedShellElement for the element view, Plane for the elevation or plane
            // view.
            switch (SelectedExportStruXML) {
                case ExportStruXMLEnum.Reactions:
                    // Reactions skips the IStruXMLExport setup and writes all reactions.
                    struXMLConverter.SetPath(path).Reactions().AllReactions();
                    break;
                case ExportStruXMLEnum.VerticalShellsEdgeConnectionsResult:
                    // This call is made before the converter runs, so the element variant is set
                    // by the time the file is written.
                    IoC.Get<IStruXMLExport>().DispersedShellElement();
                    struXMLConverter.SetPath(path).ShellsEdgeConnectionsResult().Vertical();
                    break;
                case ExportStruXMLEnum.VerticalShellsEdgeConnectionsResultElevation:
                    // The elevation variant calls Plane instead and then runs the same Vertical
                    // conversion as the element case.
                    IoC.Get<IStruXMLExport>().Plane();
                    struXMLConverter.SetPath(path).ShellsEdgeConnectionsResult().Vertical();
                    break;
                case ExportStruXMLEnum.OtherShellsEdgeConnectionsResult:
                    // Plates use the same element-versus-plane split but run the NonVertical
                    // conversion.
                    IoC.Get<IStruXMLExport>().DispersedShellElement();
                    struXMLConverter.SetPath(path).ShellsEdgeConnectionsResult().NonVertical();
                    break;
                case ExportStruXMLEnum.OtherShellsEdgeConnectionsResultPlane:
                    IoC.Get<IStruXMLExport>().Plane();
                    struXMLConverter.SetPath(path).ShellsEdgeConnectionsResult().NonVertical();
                    break;
                // Any enum value outside the five handled cases throws
                // ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Exports the selected Excel content once CanPrint passes and a path is chosen.
        /// </summary>
        private void ExportExcel()
        {
            if (!CanPrint()) return;

            // The title lookup compares integers, because the option's Enum is read through
            // Convert.ToInt32. The ShellGeometry entry matches when SelectedExportExcel is
            // ShellGeometry, because both sides convert to the same underlying value.
            var path = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel {
                Title = ExportExcelOptions.First(x => Convert.ToInt32(x.Enum) == (int)SelectedExportExcel).Name,
                InitialDirectory = System.IO.Path.GetDirectoryName(fileLocations.LastFilePath),
                Filters = new List<SupportedFile> {
             new SupportedFile {
                 Name = "Excel", Extensions = new List<string> { "xlsx" }
             }
         }
            });
            // A cancelled dialog or a blank path ends the export before any workbook is built.
            if (string.IsNullOrWhiteSpace(path)) return;

            switch (SelectedExportExcel) {
                case ExportExcelEnum.ShellGeometry:
                    // Both builders receive every element GUID from the repository, so the
                    // workbook covers all elements rather than a selection.
                    excelBuilder.SetFilePath(path).BuildExcelGeometry(unitOfWork.ElementRepository.GetAllGuids());
                    break;
                case ExportExcelEnum.ShellsEdgeConnectionsResult:
                    excelBuilder.SetFilePath(path).BuildExcelResults(unitOfWork.ElementRepository.GetAllGuids());
                    break;
                // Any other ExportExcelEnum value throws ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Every export returns silently when this is false, and no message is shown.
        /// </summary>
        private bool CanPrint()
        {
            // && short-circuits, so the license is checked only when a calculated combination
            // exists. .Result blocks the caller until the license check completes.
            return loadCombinationService.AnyCalculatedToPrint() && licenseSystemAccessor.Current.HasActiveLicenseAsync().Result;
        }

        /// <summary>
        /// Builds the five StruXML combo entries in display order. Each wall or plate name joins
        /// two labels with " - ", for example the Plates label, " - ", then the Plane label.
        /// </summary>
        private IEnumerable<ComboBoxEnumViewModel> struXMLOptions()
        {
            return new List<ComboBoxEnumViewModel>
         {
             new ComboBoxEnumViewModel()
             {
                        // The first entry's label comes from Reactions(), which depends on the
                        // project's calculation method.
                        Name = Reactions(),
                        Enum = ExportStruXMLEnum.Reactions
             },
             new ComboBoxEnumViewModel()
             {
                        Name = elementTypesLanguage.Walls.UppercaseFirst() + " - " + elementTypesLanguage.Element.UppercaseFirst(),
                        Enum = ExportStruXMLEnum.VerticalShellsEdgeConnectionsResult
             },
             new ComboBoxEnumViewModel()
             {
                        Name = elementTypesLanguage.Walls.UppercaseFirst() + " - " + architectureLanguage.Elevation.UppercaseFirst(),
                        Enum = ExportStruXMLEnum.VerticalShellsEdgeConnectionsResultElevation
             },
             new ComboBoxEnumViewModel()
             {
                        Name = elementTypesLanguage.Plates.UppercaseFirst() + " - " + elementTypesLanguage.Element.UppercaseFirst(),
                        Enum = ExportStruXMLEnum.OtherShellsEdgeConnectionsResult
             },
             new ComboBoxEnumViewModel()
             {
                        Name = elementTypesLanguage.Plates.UppercaseFirst() + " - " + geometryLanguage.Plane.UppercaseFirst(),
                        Enum = ExportStruXMLEnum.OtherShellsEdgeConnectionsResultPlane
             }
         };
        }

        /// <summary>
        /// Returns the localised reactions label, with " (Beta)" appended when the project uses
        /// PrefabPlasticRedistribution. For example, a label X becomes "X (Beta)" under that method
        /// and stays X under any other.
        /// </summary>
        private string Reactions()
        {
            var x = mechanicsLanguage.Reactions.UppercaseFirst();
            // The method is read at each call, and the option list is rebuilt on every read, so
            // the suffix follows a change of method.
            return unitOfWork.OtherProjectInformationRepository.GetMethodEnum() == MethodEnum.PrefabPlasticRedistribution
                ? x + " (Beta)"
                : x;
        }
    }
}
