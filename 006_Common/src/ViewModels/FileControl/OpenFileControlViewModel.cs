/*
 * Backs the open-file control: the user picks a file through a dialog or from a recent-files list,
 * and both routes end in Import. Import checks with the currently open file first, imports through
 * the IImport service resolved from IoC, refreshes the page and records the file as recent. The
 * recent list is rebuilt from dataServiceSettings whenever it may have changed, and only entries
 * whose type is among the supported import types are shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Common.Enum;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Language.OpenFileControl;
using Common.Models.RecentFiles;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.VerifyBox;
using Common.ViewModels.Dialogs.VerifyCancelBox;
using Common.ViewModels.Dialogs.Open;

namespace Common.ViewModels.FileControl
{
    using File = System.IO.File;
    public sealed class OpenFileControlViewModel : BaseViewModel
    {
        public OpenFileControlViewModel(OpenFileControlLanguage openFileControlLanguage,
            IGoToPage goToPage, ISupportedFileTypes supportedFileTypes,
            Services.Settings.IDataServiceSettings dataServiceSettings, CloseOpenFile closeOpenFile)
        {
            this.openFileControlLanguage = openFileControlLanguage;
            this.goToPage = goToPage;
            this.supportedFileTypes = supportedFileTypes;
            this.dataServiceSettings = dataServiceSettings;
            this.closeOpenFile = closeOpenFile;
            ConvertRecentFilesToViewModel(this.dataServiceSettings.GetRecentFiles());
        }

        private readonly OpenFileControlLanguage openFileControlLanguage;
        private readonly IGoToPage goToPage;
        private readonly ISupportedFileTypes supportedFileTypes;
        private readonly Services.Settings.IDataServiceSettings dataServiceSettings;
        private readonly CloseOpenFile closeOpenFile;

        private ObservableCollection<RecentFileViewModel> _recentFiles;
        public ObservableCollection<RecentFileViewModel> RecentFiles
        {
            get => _recentFiles;
            set
            {
                if (Equals(_recentFiles, value))
                    return;
                _recentFiles = value;
                OnPropertyChanged(nameof(ImportFileByFileDialogCommand));
                OnPropertyChanged();
            }
        }

        public ICommand ImportFileByFileDialogCommand => new RelayCommand(ImportFileByFileDialog);
        public ICommand ImportRecentlyOpenedFileCommand => new RelayParameterizedCommand(async parameter => { await ImportRecentlyOpenedFileAsync(parameter); });

        private void ImportFileByFileDialog()
        {
            var filePath = IoC.UI.OpenFileDialog(new OpenFileDialogViewModel { Filters = supportedFileTypes.Import(), Title = openFileControlLanguage.OpenFile });
            Import(filePath);
        }

        private async System.Threading.Tasks.Task<bool> ImportRecentlyOpenedFileAsync(object fullPath)
        {
            // The command parameter must be a string path; any other type makes this cast throw.
            var path = (string)fullPath;
            if (File.Exists(path))
            {
                Import(path);
            }
            else
            {
                dataServiceSettings.RemoveRecentFile(path);
                ConvertRecentFilesToViewModel(dataServiceSettings.GetRecentFiles());
            }

            // The body contains no await, so the method runs to completion synchronously and
            // always returns true.
            return true;
        }

        private void Import(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            // Cancel from the save prompt for the currently open file stops the import before
            // anything is loaded; any other answer continues.
            if (closeOpenFile.SaveOpenFileYesNoCancel() == YesNoCancel.Cancel)
                return;

            if (!IoC.Get<IImport>().ImportFile(filePath))
                return;

            // The page refresh and the recent-file entry happen only after ImportFile reports
            // success, so a failed import leaves the list untouched.
            goToPage.RefreshPage();

            dataServiceSettings.AddRecentFile(filePath);
            ConvertRecentFilesToViewModel(dataServiceSettings.GetRecentFiles());
        }

        private void ConvertRecentFilesToViewModel(IEnumerable<RecentFile> recentFiles)
        {
            // The new collection is assigned before items are added, so the RecentFiles
            // notification fires while it is still empty, and later additions are reported only by
            // the collection itself.
            RecentFiles = new ObservableCollection<RecentFileViewModel>();
            // supportedFileTypes.Import() is queried once per recent file; a stored entry whose
            // type is not supported stays in settings but is not shown.
            foreach (var recentFile in recentFiles
                .Where(x => supportedFileTypes.Import().Any(fileType => fileType.FileType == x.FullPathToFileTypes())))
                RecentFiles.Add(new RecentFileViewModel
                {
                    FileName = recentFile.FullPathToFileName(),
                    FileType = recentFile.FullPathToFileTypes(),
                    FullPath = recentFile.FullPath,
                    LastDirectory = recentFile.FullPathToLastDirectoryName(),
                    LastTimeOpenedDateTime = recentFile.DateTimeToString()
                });
        }
    }

    /// <summary>
    /// Plain display record with auto-properties; changing a value after creation raises no
    /// notification.
    /// </summary>
    public sealed class RecentFileViewModel
    {
        public string FileName { get; set; }
        public string FullPath { get; set; }
        public string LastDirectory { get; set; }
        public DataModels.FileTypes FileType { get; set; }
        public string LastTimeOpenedDateTime { get; set; }
    }
}
