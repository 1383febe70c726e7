/*
 * Loads a model file into the unit of work on a worker thread while an import dialog shows
 * progress. ImportFile(string) stores the path and starts ImportElements, which first does a step
 * that depends on the extension. ImportElements then calls ReadFile, which checks licences and
 * hands the file to StruXMLFileFormat (struxml, strFEM) or DimensionFileFormat (pfp, PREFAB).
 * After validation it records the file path and type and calls ImportResults, which either stops
 * with the loaded model or recalculates results by the chosen method. The steps pass state through
 * the fields filePath, isFromFEMDesign, fileType, sameFEMDesignFile and dialogImportStruXML, and
 * each step reads what earlier ones wrote.
 */
using Common.DataModels;
using Common.Enum;
using Common.FileManagement;
using Common.Geometry;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Services.ProjectInformation;
using Common.ViewModels;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.MessageLogBox;
using Common.ViewModels.Dialogs.ProgressBox;
using Domain.Converter;
using Domain.Converter.Results;
using Domain.DataTransferObject.Enums;
using Domain.File.IO;
using Domain.Language.ImportStruXML;
using Domain.License;
using Domain.Models;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;
using Domain.Services.Loads;
using Domain.Services.StruXML;
using Domain.UnitOfWork;
using PREFAB.Dialogs.ElementImport;
using PREFAB.Implementations.Domain.File.IO.Dimension;
using PREFAB.PlasticOptimization;
using PREFAB.StruXML;
using WelveTia.StruXML.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Threading;

namespace PREFAB.Implementations.Common.FileManagement
{
    public class Import : IImport
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IConvertStruXML convertStruXML;
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly IDatabaseDimension databaseDimension;
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IFileLocations fileLocations;
        private readonly IFEMResults femResults;
        private readonly IDimensionResults dimensionResults;
        private readonly IElementService elementService;
        private readonly IAssignLoads assignLoads;
        private readonly FEMDesignFileSelection femDesignFileSelection;
        private readonly ApplicationViewModel applicationViewModel;
        private readonly OptimizationPlastic optimizationPlastic;
        private readonly Scrambler scrambler;
        private readonly ModelValidation modelValidation;
        private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;
        private readonly ILicenseSystemAccessor licenseSystemAccessor;
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();

        /// <summary>
        /// Created anew for each import. The worker thread uses it for progress, cancellation and
        /// finishing messages.
        /// </summary>
        private DialogImportStruXML dialogImportStruXML;
        /// <summary>
        /// Reset to false per import and set true only in StruXMLFileFormat, when the project Guid
        /// survives conversion. When true, ImportResults keeps the stored method and solution
        /// instead of copying them from the settings.
        /// </summary>
        private bool sameFEMDesignFile;
        private bool struXMLFilePathExist;
        private string filePath;
        /// <summary>
        /// True after the struxml and strFEM branches of ReadFile, false after pfp and PREFAB. It
        /// decides whether FEM-Design results are finished in the dialog and whether ImportResults
        /// may recalculate. Neither this nor fileType is reset when a new import starts; both keep
        /// their earlier value until ReadFile assigns them.
        /// </summary>
        private bool isFromFEMDesign = false;
        private FileTypes fileType = FileTypes.Unknown;

        public Import(IUnitOfWork unitOfWork,
            IConvertStruXML convertStruXML, 
            IDatabaseStruXML databaseStruXML,
            IDatabaseDimension databaseDimension,
            IDefaultFileLocations defaultFileLocations,
            IFileLocations fileLocations,
            IFEMResults femResults,
            IDimensionResults dimensionResults,
            IElementService elementService,
            IAssignLoads assignLoads,
            FEMDesignFileSelection femDesignFileSelection,
            ApplicationViewModel applicationViewModel,
            OptimizationPlastic optimizationPlastic,
            Scrambler scrambler,
            ModelValidation modelValidation,
            IDefaultProjectInformationRepository defaultProjectInformationRepository,
            ILicenseSystemAccessor licenseSystemAccessor)     
        {
            this.unitOfWork = unitOfWork;
            this.convertStruXML = convertStruXML;
            this.databaseStruXML = databaseStruXML;
            this.databaseDimension = databaseDimension;
            this.defaultFileLocations = defaultFileLocations;
            this.fileLocations = fileLocations;
            this.femResults = femResults;
            this.dimensionResults = dimensionResults;
            this.elementService = elementService;
            this.assignLoads = assignLoads;
            this.femDesignFileSelection = femDesignFileSelection;
            this.applicationViewModel = applicationViewModel;
            this.optimizationPlastic = optimizationPlastic;
            this.scrambler = scrambler;
            this.modelValidation = modelValidation;
            this.defaultProjectInformationRepository = defaultProjectInformationRepository;
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        /// <summary>
        /// Always returns true because the work continues on another thread. Success or failure is
        /// reported through the dialogs, not through the return value.
        /// </summary>
        public bool ImportFile(string filePath)
        {
            this.filePath = filePath;
            sameFEMDesignFile = false;
            ImportFile();
            return true;
        }

        private void ImportFile()
        {
            IoC.UI.CloseAllDialogs();
            dialogImportStruXML = new DialogImportStruXML(unitOfWork, importStruXMLLanguage.ReadingModelTitle);

            // The caller returns as soon as the thread starts. Cancelling the dialog stops this
            // thread through the registration below.
            Thread calculationThread = new Thread(ImportElements);
            calculationThread.Start();

            dialogImportStruXML.SetThisThreadToBeKilledIfDialogIsCanceled(calculationThread);
        }

        private void ImportElements()
        {
            try
            {
                // Lowercasing lets names like .STRFEM or .StruXML match. videoPreviewFilePath
                // starts as the chosen path and becomes defaultFileLocations.FilePath after a good
                // read; for struxml, Read may replace it.
                String extension = Path.GetExtension(filePath).ToLower();
                string videoPreviewFilePath = this.filePath;

                if (extension == ".strfem")
                {
                    // If the result file cannot be opened, the thread waits half a second, cancels
                    // the dialog and shows a message box, which ends the import.
                    if (!femDesignFileSelection.OpenFemDesignResultFile(dialogImportStruXML.GetViewModel(), this.filePath))
                    {
                        Thread.Sleep(500);
                        dialogImportStruXML.Cancel();

                        MessageBoxDialogViewModel messageViewModel = new MessageBoxDialogViewModel();
                        messageViewModel.MessageStringBuilder.Append("File already open");
                        IoC.UI.ShowMessageThreadSafe(messageViewModel);
                        return;
                    }
                }
                else if (extension == ".struxml")
                {
                    if (!femDesignFileSelection.Read(dialogImportStruXML, out videoPreviewFilePath))
                    {
                        dialogImportStruXML.Cancel();
                        return;
                    }
                    else
                    {
                        // From here the model is read from the path GetStruXMLPath returns, not
                        // from the file the user picked.
                        filePath = fileLocations.GetStruXMLPath();
                    }
                }

                // ReadFile returns false only on a licence refusal. An extension that matches no
                // case still returns true, so validation and results run on whatever data is
                // loaded.
                bool read = ReadFile();
                if (read)
                {
                    if (!modelValidation.IsValid())
                    {
                        read = false;
                    }

                    // On failed validation the page is shown and the progress dialog is closed out
                    // at 100 percent with an OK button. The early return skips the final refresh
                    // call.
                    if (!read)
                    {
                        applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);
                        DialogProgressBoxViewModel progressViewModel = IoC.UI.GetProgressDialogViewModel(nameof(ImportFile), 1000);
                        progressViewModel.TimeEstimation.FinishAllEstimations();
                        progressViewModel.ProgressValue = 100;
                        progressViewModel.CancelText = "OK";

                        IoC.Get<IGoToPage>().RefreshPage();
                        return;
                    }

                    // Reached only after a successful read and validation, so a failed import
                    // never replaces the stored file path.
                    defaultFileLocations.FilePath = videoPreviewFilePath;
                    dialogImportStruXML.FinishedReadingMessage();

                    if (isFromFEMDesign)
                    {
                        dialogImportStruXML.FinishFEMDesignResults();
                    }

                    // Unknown means no branch in ReadFile chose a type, for example an unlicensed
                    // viewer file opened through a PREFAB licence. In that case the stored file
                    // type is left unchanged.
                    if (fileType != FileTypes.Unknown)
                    {
                        defaultProjectInformationRepository.UpdateFileType(fileType);
                    }

                    ImportResults();
                }
            }
            catch (Exception e)
            {
                // Any exception from the steps above lands here. The message goes into the
                // progress dialog if it can still be found, the full exception is logged, and
                // control falls through to the final refresh.
                DialogProgressBoxViewModel progressViewModel = IoC.UI.GetProgressDialogViewModel(nameof(ImportFile), 1000);

                if (progressViewModel != null)
                {
                    progressViewModel.MessageStringBuilder.Clear().Append(e.Message);
                    progressViewModel.ProgressValue = 100;
                }

                IoC.Logger.Error(e.ToString());
            }

            IoC.Get<IGoToPage>().RefreshPage();
        }

        /// <summary>
        /// Shell elements are processed first. A model not from FEM-Design, or one with automatic
        /// recalculation off, stops after showing the page and closing out the progress dialog,
        /// without being marked calculated.
        /// </summary>
        private void ImportResults()
        {
            IoC.Get<IStruXMLExport>().DispersedShellElement();

            if (!isFromFEMDesign || !unitOfWork.OtherProjectInformationRepository.GetAutomaticRecalculate())
            {
                applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);
                DialogProgressBoxViewModel progressViewModel = IoC.UI.GetProgressDialogViewModel(nameof(ImportFile), 1000);
                progressViewModel.CancelText = defaultLanguage.Ok.ToUpperInvariant();
                progressViewModel.TimeEstimation.FinishAllEstimations();

                Thread.Sleep(1000);
                return;
            }

            // Polls every 100 ms until the progress dialog view model can be found; the loop has
            // no other exit.
            while (IoC.UI.GetProgressDialogViewModel(nameof(ImportFile), 1000) == null)
            {
                Thread.Sleep(100);
            }

            // A newly imported project takes its method and solution from the settings.
            // Re-importing the same project keeps its stored choice.
            if (!sameFEMDesignFile)
            {
                unitOfWork.OtherProjectInformationRepository.SetMethodEnum(unitOfWork.PrefabSettingsRepository.GetMethod());
                unitOfWork.OtherProjectInformationRepository.SetSolutionEnum(unitOfWork.PrefabSettingsRepository.GetSolution());
            }

            // Plastic redistribution is kept only for models with no elements on a horizontal
            // plane, no panels, no non-truss bars and no fictitious bars. For example, a single
            // panel in the model switches it to BasedOnFEMDesign with PlasticCompressionZones.
            if (unitOfWork.OtherProjectInformationRepository.GetMethodEnum() == MethodEnum.PrefabPlasticRedistribution)
            {
                if (elementService.GetUniquePlanesWithPhysicalElements().Any(plane => plane.IsHorizontalPlane()) ||
                    unitOfWork.PanelRepository.Any() ||
                    unitOfWork.BarRepository.GetAllWhichIsNotTrusses().Any() ||
                    unitOfWork.FictitiousBarRepository.GetAll().Any())
                {
                    unitOfWork.OtherProjectInformationRepository.SetMethodEnum(MethodEnum.BasedOnFEMDesign);
                    unitOfWork.OtherProjectInformationRepository.SetSolutionEnum(SolutionEnum.PlasticCompressionZones);
                }
            }

            // Any exception from the optimisation or the refresh becomes a warning in the message
            // log. The project is still marked calculated afterwards.
            try
            {
                if (unitOfWork.OtherProjectInformationRepository.GetMethodEnum() == MethodEnum.PrefabPlasticRedistribution)
                {
                    optimizationPlastic.Optimize();
                }
                else
                {
                    dimensionResults.RefreshDimensionResults();
                }
            }
            catch
            {
                MessageLogBoxDialogViewModel viewModel = new MessageLogBoxDialogViewModel { Icon = InformationTypeEnum.Warning, Title = importStruXMLLanguage.Error };
                viewModel.MessageStringBuilder.Append(importStruXMLLanguage.ErrorReadingResults);

                IoC.UI.ShowMessageLogThreadSafe(viewModel);
            }

            unitOfWork.OtherProjectInformationRepository.SetIsCalculated(true);
            applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);
        }

        /// <summary>
        /// Called after a pfp or PREFAB file is loaded. Files stored as StruXML or strFEM are left
        /// alone, and so are projects whose last opened version is above 25.0.3. A last opened
        /// version of 25.0.3 or 24.1, for example, gets point supports on and line and surface
        /// supports off. new Version throws on an unparsable string, and that exception reaches the
        /// catch in ImportElements.
        /// </summary>
        private void ApplySupportDefaultsForOlderVersionIfNeeded()
        {
            FileTypes fileType = unitOfWork.DefaultProjectInformationRepository.GetFileType();
            if (fileType == FileTypes.StruXML || fileType == FileTypes.strFEM)
            {
                return;
            }

            Version lastOpenedPrefabVersion = new Version(unitOfWork.PrefabSettingsRepository.GetLastOpenedPrefabVersion());
            if (lastOpenedPrefabVersion > new Version("25.0.3"))
            {
                return;
            }

            unitOfWork.OtherProjectInformationRepository.SetAddPointSupportToStruXML(true);
            unitOfWork.OtherProjectInformationRepository.SetAddLineSupportToStruXML(false);
            unitOfWork.OtherProjectInformationRepository.SetAddSurfaceSupportToStruXML(false);
        }

        /// <summary>
        /// Stores the size in bytes of the file at filePath, then branches on its extension.
        /// FileInfo.Length throws for a missing file, and the catch in ImportElements handles that.
        /// </summary>
        private bool ReadFile()
        {
            struXMLFilePathExist = true;
            FileInfo fileInfo = new FileInfo(filePath);
            var extension = fileInfo.Extension.ToLower();
            unitOfWork.Size = fileInfo.Length;
            switch (extension)
            {
                case ".struxml":
                    // Get full path to relative path from external programs (Karamba3D)
                    filePath = Path.GetFullPath(filePath);
                    // .Result blocks the worker thread. Without calculation rights the import
                    // stops with false.
                    if (!licenseSystemAccessor.Current.CanCalculateAsync().Result)
                    {
                        return false;
                    }

                    StruXMLFileFormat();
                    isFromFEMDesign = true;
                    this.fileType = FileTypes.StruXML;
                    break;
                case ".strfem":
                    // The strFEM file itself is not parsed. The struxml at GetStruXMLPath is read
                    // instead, after the strFEM file's size was already stored.
                    this.filePath = fileLocations.GetStruXMLPath();
                    if (!licenseSystemAccessor.Current.CanCalculateAsync().Result)
                    {
                        return false;
                    }

                    StruXMLFileFormat();
                    isFromFEMDesign = true;
                    this.fileType = FileTypes.strFEM;
                    break;
                case ".pfp":
                case ".prefab":
                    // The licence type the file requires is read from the file. The active-licence
                    // check then blocks until it is answered.
                    LicenseType fileSupport = scrambler.GetLicense(filePath);
                    bool hasLicense = licenseSystemAccessor.Current.HasActiveLicenseAsync(fileSupport).Result;

                    // Soft check-in so license is registered as active session.
                    if (!hasLicense)
                    {
                        hasLicense = licenseSystemAccessor.Current.CheckoutLicenseAsync(new List<LicenseType> { fileSupport }).Result;
                    }

                    // Full or Educational files with a licence are typed PREFAB. Other
                    // combinations do not assign fileType here.
                    if (fileSupport == LicenseType.Full && hasLicense ||
                        fileSupport == LicenseType.Educational && hasLicense)
                    {
                        this.fileType = FileTypes.PREFAB;
                    }

                    // A viewer file with no viewer licence can still be opened with a PREFAB
                    // licence. fileType then stays Unknown.
                    if (fileSupport == LicenseType.Viewer && !hasLicense)
                    {
                        hasLicense = licenseSystemAccessor.Current.HasActiveLicenseAsync(LicenseType.Full).Result;
                    }
                    else if (fileSupport == LicenseType.Viewer && hasLicense)
                    {
                        this.fileType = FileTypes.ViewerMode;
                    }

                    // Any file type ends here without a licence. For example, a Full file whose
                    // checkout fails cancels the dialog and returns false.
                    if (!hasLicense)
                    {
                        dialogImportStruXML.Cancel();
                        return false;
                    }

                    long fileSize = new FileInfo(filePath).Length;

                    dialogImportStruXML.ReadWelveTia(fileSize);
                    DimensionFileFormat();
                    ApplySupportDefaultsForOlderVersionIfNeeded();

                    isFromFEMDesign = false;

                    dialogImportStruXML.FinishWelveTia();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Reads a struxml into the unit of work and assigns its loads. The dialog gets the sizes
        /// before the Initialize result is checked, so its progress moves even when that result is
        /// false and the method returns early.
        /// </summary>
        public void StruXMLFileFormat()
        {
            long fileSize = new FileInfo(filePath).Length;

            struXMLFilePathExist = databaseStruXML.Initialize(filePath);
            dialogImportStruXML.ReadStruXML(fileSize, femResults.GetFileSize());

            if (!struXMLFilePathExist)
            {
                return;
            }

            // Captured before ImportData so the final check can tell whether the import kept the
            // same project Guid.
            Guid projectGuid = unitOfWork.OtherProjectInformationRepository.GetGuid();

            unitOfWork.ImportData(convertStruXML.Convert());
            // Point loads assigned to elements are captured before any reassignment. They are
            // passed later to GetFEMResults.
            List<IPointLoad> internalPointLoads = unitOfWork.PointLoadRepository.GetAllLoadsAssignedToElement().ToList();

            elementService.SetStoreyForElementsWithNone();
            elementService.FixGridlines();

            dialogImportStruXML.FinishReadStruXML();
            dialogImportStruXML.AssignPointLoads(fileSize);
            dialogImportStruXML.AssignLineLoads(fileSize);
            dialogImportStruXML.AssignSurfaceLoads(fileSize);

            assignLoads.ReassignInternalPanelLoads();

            assignLoads.PointLoads();
            dialogImportStruXML.FinishAssigningPointLoadsStruXML();

            assignLoads.LineLoads();
            dialogImportStruXML.FinishAssignLineLoads();
            assignLoads.SurfaceLoads();
            dialogImportStruXML.FinishAssignSurfaceLoads();

            // FEM-Design results are read only when filePath is the temp calculation path,
            // compared as full paths ignoring case. A struxml at any other path is imported
            // without results.
            if (string.Equals(Path.GetFullPath(filePath), Path.GetFullPath(fileLocations.GetStruXMLPath()), StringComparison.OrdinalIgnoreCase))
            {
                dialogImportStruXML.ReadFEMDesignResults();
                femResults.GetFEMResults(internalPointLoads);
            }

            // An empty Guid before import never counts as the same project.
            if (projectGuid != Guid.Empty && unitOfWork.OtherProjectInformationRepository.GetGuid() == projectGuid)
            {
                sameFEMDesignFile = true;
            }
        }

        /// <summary>
        /// Opens the dimension database at filePath and loads its context into the unit of work;
        /// used for pfp and PREFAB files.
        /// </summary>
        public void DimensionFileFormat()
        {
            databaseDimension.Initialize(filePath);
            DimensionContext context = databaseDimension.GetContext();
            unitOfWork.ImportData(context);
        }
    }
}
