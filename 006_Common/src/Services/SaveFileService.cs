/*
 * Saves the current project, either to its known file path or through a save dialog. SaveFile
 * exports in place when the stored path is non-empty and exists on disk, using the file type held
 * by the project information repository. Empty or missing paths, and paths ending in .str, go to
 * SaveFileAs instead. SaveFileAs asks the UI for a path using the exportable filters and exports
 * there. Only after that does it record the chosen type and path, so later SaveFile calls reuse
 * them. Both methods return true once an export has run and false when the dialog gives no path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Common.FileManagement;
using Common.FileManagement.SupportedFile;
using Common.InversionOfControl.Base;
using Common.Language.SaveFileControl;
using Common.Services.ProjectInformation;
using Common.ViewModels.Dialogs.Save;

namespace Common.Services
{
    public class SaveFileService : ISaveFileService
    {
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;
        private readonly ISupportedFileTypes supportedFileTypes;

        /// <summary>
        /// Supplies the localized title shown on the Save As dialog.
        /// </summary>
        private readonly SaveFileControlLanguage saveFileControlLanguage = new();

        public SaveFileService(
            IDefaultFileLocations defaultFileLocations,
            IDefaultProjectInformationRepository defaultProjectInformationRepository,
            ISupportedFileTypes supportedFileTypes)
        {
            this.defaultFileLocations = defaultFileLocations;
            this.defaultProjectInformationRepository = defaultProjectInformationRepository;
            this.supportedFileTypes = supportedFileTypes;
        }

        public async Task<bool> SaveFile()
        {
            if (!string.IsNullOrEmpty(defaultFileLocations.FilePath) && System.IO.File.Exists(defaultFileLocations.FilePath))
            {
                // The extension check ignores case, so .STR is caught too. Such files are never
                // overwritten in place; the result is whatever the Save As dialog returns.
                if (string.Equals(Path.GetExtension(defaultFileLocations.FilePath), ".str", StringComparison.OrdinalIgnoreCase))
                {
                    return await this.SaveFileAs();
                }
                // Exceptions from the export are not caught here and reach the caller of SaveFile.
                await IoC.Get<IExport>().ExportFileAsync(defaultFileLocations.FilePath, defaultProjectInformationRepository.GetFileType());
                return true;
            }
            else
            {
                return await this.SaveFileAs();
            }
        }

        public async Task<bool> SaveFileAs()
        {
            SaveFileDialogViewModel saveFileDialogViewModel = new()
            {
                Filters = supportedFileTypes.Export(),
                Title = saveFileControlLanguage.SaveAs
            };
            // A null or empty path is treated as a cancelled dialog. Nothing is exported or
            // recorded, and the method returns false.
            string filePath = IoC.UI.SaveFileDialog(saveFileDialogViewModel);
            if (!string.IsNullOrEmpty(filePath))
            {
                // The type comes from the filter chosen in the dialog. The type and the path are
                // recorded only after the export completes, so a throwing export keeps the
                // previous ones.
                Common.DataModels.FileTypes fileType = saveFileDialogViewModel.SelectedValue.FileType;
                await IoC.Get<IExport>().ExportFileAsync(filePath, fileType);
                defaultProjectInformationRepository.UpdateFileType(fileType);
                defaultFileLocations.FilePath = filePath;
                return true;
            }
            return false;
        }
    }
}
