/*
 * Backs the save-file control. Its two commands hand saving to ISaveFileService: SaveFile for a
 * plain save and SaveFileAs for the dialog route. IsSaveAsVisible reports whether any export file
 * types exist. The view model does no file work itself; the services passed to the constructor are
 * stored for its lifetime.
 */
using System.Linq;
using System.Windows.Input;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl;
using Common.InversionOfControl.Base;
using Common.Language.MainWindow;
using Common.Language.SaveFileControl;
using Common.Services;
using Common.Services.ProjectInformation;
using Common.ViewModels.Base;


namespace Common.ViewModels.FileControl
{
    public sealed class SaveFileControlViewModel : BaseViewModel
    {
        public SaveFileControlViewModel(SaveFileControlLanguage saveFileControlLanguage,
           ISupportedFileTypes supportedFileTypes, IDefaultFileLocations defaultFileLocations,
           IDefaultProjectInformationRepository defaultProjectInformationRepository, ISaveFileService saveFileService)
        {
            this.saveFileControlLanguage = saveFileControlLanguage;
            this.supportedFileTypes = supportedFileTypes;
            this.defaultFileLocations = defaultFileLocations;
            this.defaultProjectInformationRepository = defaultProjectInformationRepository;
            this.saveFileService = saveFileService;
        }

        private readonly SaveFileControlLanguage saveFileControlLanguage;
        private readonly ISupportedFileTypes supportedFileTypes;
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;
        private readonly ISaveFileService saveFileService;

        /// <summary>
        /// Each read creates a new RelayCommand.
        /// </summary>
        public ICommand ExportFileCommand => new RelayCommand(ExportFile);
        public ICommand ExportFileByFileDialogCommand => new RelayCommand(ExportFileByFileDialog);

        /// <summary>
        /// Starts false and changes only when IsVisble is called or the public setter is used; the
        /// constructor does not compute it.
        /// </summary>
        private bool _isSaveAsVisible;
        public bool IsSaveAsVisible
        {
            get => _isSaveAsVisible;
            set
            {
                if (_isSaveAsVisible == value)
                    return;
                _isSaveAsVisible = value;
                OnPropertyChanged();
            }
        }

        public void IsVisble()
        {
            // True when supportedFileTypes.Export() yields at least one entry; Any stops at the
            // first one, and an empty result gives false.
            IsSaveAsVisible = supportedFileTypes.Export().Any();
        }

        private void ExportFile()
        {
            saveFileService.SaveFile();
        }

        private void ExportFileByFileDialog()
        {        
           saveFileService.SaveFileAs();
        }
    }
}
