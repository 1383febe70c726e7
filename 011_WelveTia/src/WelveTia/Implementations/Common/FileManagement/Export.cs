/*
 * Saves the current model to a file, either at a path the caller gives or at one picked in a save
 * dialog, and writes it on a separate thread while a progress dialog is shown. ExportFile and
 * ExportFileAsync choose a branch by file type. The StruXML branch asks the user for a path and
 * then follows the same save steps as the PREFAB branch. The target path is kept in the filePath
 * field, which is set before the background thread that reads it is started. The synchronous
 * variant returns as soon as the thread starts; the async variant returns a task that completes
 * when the progress dialog closes or the thread fails or aborts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.DataModels;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl.Base;
using Common.Language.Default;
using Common.Language.SaveFileControl;
using Common.ViewModels;
using Common.ViewModels.Dialogs.ProgressBox;
using Common.ViewModels.Dialogs.Save;
using Domain.File.IO;
using Domain.Language.ImportStruXML;
using Domain.License;
using Domain.UnitOfWork;
using PREFAB.Dialogs.ElementImport;


namespace WelveTia.Implementations.Common.FileManagement
{
    public class Export : IExport
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IDatabaseDimension databaseDimension;
        private readonly ISupportedFileTypes supportedFileTypes;
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly ApplicationViewModel applicationViewModel;
        private readonly ILicenseSystemAccessor licenseSystemAccessor;
        private readonly SaveFileControlLanguage saveFileControlLanguage = new SaveFileControlLanguage();
        private DialogImportStruXML dialogImportStruXML;
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();
        /// <summary>
        /// Shared between the entry points and the background save thread, so it must be assigned
        /// before that thread starts, as each path here does.
        /// </summary>
        private string filePath;

        public Export(IUnitOfWork unitOfWork, IDatabaseDimension databaseDimension,
                      ISupportedFileTypes supportedFileTypes, IDefaultFileLocations defaultFileLocations,
                      ApplicationViewModel applicationViewModel, ILicenseSystemAccessor licenseSystemAccessor)
        {
            this.unitOfWork = unitOfWork;
            this.databaseDimension = databaseDimension;
            this.supportedFileTypes = supportedFileTypes;
            this.defaultFileLocations = defaultFileLocations;
            this.applicationViewModel = applicationViewModel;
            this.licenseSystemAccessor = licenseSystemAccessor;
        }

        /// <summary>
        /// Returns true once a save has been started, not finished. Returns false for an unhandled
        /// type or, for StruXML, when the user cancels the dialog. For StruXML the path passed in
        /// is replaced by the one chosen in the dialog.
        /// </summary>
        public bool ExportFile(string filePath, FileTypes fileType)
        {
            this.filePath = filePath;
            switch (fileType)
            {
                case FileTypes.StruXML:
                    return StruXMLFileFormat();
                case FileTypes.PREFAB:
                    return DimensionFileFormat();
                case FileTypes.ViewerMode:
                    // The viewer-mode flag is written before the save thread calls ExportData, so
                    // the export is taken after the flag is set. GoToPage on the current page
                    // refreshes the view.
                    unitOfWork.DefaultProjectInformationRepository.UpdateIsInViewerMode(true);
                    applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);
                    return DimensionFileFormat();
                default:
                    return false;
            }
        }

        public Task<bool> ExportFileAsync(string filePath, FileTypes fileType)
        {
            this.filePath = filePath;
            switch (fileType)
            {
                case FileTypes.StruXML:
                    return StruXMLFileFormatAsync();
                case FileTypes.PREFAB:
                    return DimensionFileFormatAsync();
                case FileTypes.ViewerMode:
                    unitOfWork.DefaultProjectInformationRepository.UpdateIsInViewerMode(true);
                    applicationViewModel.GoToPage(applicationViewModel.CurrentPage, true);
                    return DimensionFileFormatAsync();
                default:
                    return Task.FromResult(false);
            }
        }

        /// <summary>
        /// The file is written later on saveFileThread, so the true returned here does not tell the
        /// caller whether the save succeeded.
        /// </summary>
        private bool DimensionFileFormat()
        {
            IoC.UI.CloseAllDialogs();
            dialogImportStruXML = new DialogImportStruXML(unitOfWork, importStruXMLLanguage.SavingModelTitle);
            Thread saveFileThread = new Thread(SaveFile);
            saveFileThread.Start();
            // The thread is handed to the dialog after Start, giving the dialog a handle to the
            // running save.
            dialogImportStruXML.SetThisThreadToBeKilledIfDialogIsCanceled(saveFileThread);
            return true;
        }

        private Task<bool> DimensionFileFormatAsync()
        {
            // Lets the caller await a result that is settled on the worker thread, or later when
            // the progress dialog is closed.
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            IoC.UI.CloseAllDialogs();
            dialogImportStruXML = new DialogImportStruXML(unitOfWork, importStruXMLLanguage.SavingModelTitle);
            Thread saveFileThread = new Thread(() =>
            {
                try
                {
                    dialogImportStruXML.SavePrefabFile();
                    databaseDimension.Save(filePath, unitOfWork.ExportData());
                    dialogImportStruXML.FinishedSavingFile();
                    dialogImportStruXML.FinishedSavingMessage();
                    DialogProgressBoxViewModel dialogProgressBoxViewModel =
                        IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
                    dialogProgressBoxViewModel.CancelText = defaultLanguage.Ok.ToUpperInvariant();
                    dialogProgressBoxViewModel.ProgressValue = 100;

                    // .Result blocks this worker thread until the license check completes. Without
                    // a Full license, the viewer-mode flag set by a ViewerMode export is cleared
                    // again after the file is written.
                    if (!licenseSystemAccessor.Current.HasActiveLicenseAsync(LicenseType.Full).Result)
                    {
                        unitOfWork.DefaultProjectInformationRepository.UpdateIsInViewerMode(false);
                    }

                    // The handler is subscribed before CloseWindow is read, so a close that
                    // happens between the two steps is still seen. The check below covers a window
                    // that was already closed. TrySetResult makes a second completion harmless.
                    dialogProgressBoxViewModel.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == nameof(dialogProgressBoxViewModel.CloseWindow) &&
                            dialogProgressBoxViewModel.CloseWindow)
                        {
                            tcs.TrySetResult(true);
                        }
                    };
                    if (dialogProgressBoxViewModel.CloseWindow)
                    {
                        tcs.TrySetResult(true);
                    }
                }

                catch (ThreadAbortException)
                {
                    // An aborted save thread completes the task with false instead of faulting it.
                    tcs.TrySetResult(false);
                }

                catch (Exception threadEx)
                {
                    // Any other failure reaches the awaiting caller as a faulted task.
                    tcs.TrySetException(threadEx);
                }
            });
            saveFileThread.Start();
            dialogImportStruXML.SetThisThreadToBeKilledIfDialogIsCanceled(saveFileThread);
            return tcs.Task;
        }

        /// <summary>
        /// Runs on the synchronous save thread and repeats the steps of the async lambda. Nothing
        /// reports a result, and exceptions are not caught here.
        /// </summary>
        private void SaveFile()
        {
            dialogImportStruXML.SavePrefabFile();
            databaseDimension.Save(filePath, unitOfWork.ExportData());
            dialogImportStruXML.FinishedSavingFile();
            dialogImportStruXML.FinishedSavingMessage();
            DialogProgressBoxViewModel dialogProgressBoxViewModel =
                IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);
            dialogProgressBoxViewModel.CancelText = defaultLanguage.Ok.ToUpperInvariant();
            dialogProgressBoxViewModel.ProgressValue = 100;

            if (!licenseSystemAccessor.Current.HasActiveLicenseAsync(LicenseType.Full).Result)
            {
                unitOfWork.DefaultProjectInformationRepository.UpdateIsInViewerMode(false);
            }
        }

        /// <summary>
        /// filePath is set before DimensionFileFormat so the thread writes to the chosen path, and
        /// the path is then stored in defaultFileLocations. A null or empty dialog result returns
        /// false and starts nothing.
        /// </summary>
        public bool StruXMLFileFormat()
        {
            string newfilePath = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel
            { Filters = supportedFileTypes.Export(), Title = saveFileControlLanguage.SaveAs });
            if (!String.IsNullOrEmpty(newfilePath))
            {
                filePath = newfilePath;
                DimensionFileFormat();
                defaultFileLocations.FilePath = newfilePath;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an already completed task. Its true only means a path was chosen and the save
        /// was started.
        /// </summary>
        public Task<bool> StruXMLFileFormatAsync()
        {
            string newFilePath = IoC.UI.SaveFileDialog(new SaveFileDialogViewModel
            { Filters = supportedFileTypes.Export(), Title = saveFileControlLanguage.SaveAs });
            if (!String.IsNullOrEmpty(newFilePath))
            {
                filePath = newFilePath;
                DimensionFileFormatAsync();
                defaultFileLocations.FilePath = newFilePath;
                return Task.FromResult(true);
            }

            return Task.FromResult(false);
        }
    }
}
