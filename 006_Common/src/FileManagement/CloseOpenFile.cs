/*
 * Decides what happens to the currently open file before it is closed. When no file path is
 * stored, it answers Yes without asking the user. Otherwise it fills a three-button dialog with
 * localised texts, shows it through IoC.UI and returns the user's choice. A Yes answer also
 * exports the file to its stored path, using the project's file type. The caller gets Yes, No or
 * Cancel, where Cancel also covers a failed export.
 */
using Common.Enum;
using Common.InversionOfControl.Base;
using Common.Language.CloseOpenFileDialog;
using Common.Services.ProjectInformation;
using Common.ViewModels.Dialogs.VerifyCancelBox;

namespace Common.FileManagement
{
    public sealed class CloseOpenFile
    {
        private readonly IDefaultFileLocations defaultFileLocations;
        private readonly IDefaultProjectInformationRepository defaultProjectInformationRepository;
        private readonly IExport export;
        private readonly CloseOpenFileDialogLanguage closeOpenFileDialogLanguage;

        public CloseOpenFile(IDefaultFileLocations defaultFileLocations,
            IDefaultProjectInformationRepository defaultProjectInformationRepository, IExport export, CloseOpenFileDialogLanguage closeOpenFileDialogLanguage)
        {
            this.defaultFileLocations = defaultFileLocations;
            this.defaultProjectInformationRepository = defaultProjectInformationRepository;
            this.export = export;
            this.closeOpenFileDialogLanguage = closeOpenFileDialogLanguage;
        }

        public YesNoCancel SaveOpenFileYesNoCancel()
        {
            // With no file path there is nothing to save, so the caller proceeds as if the user
            // had agreed, and no dialog or export happens.
            if (string.IsNullOrEmpty(this.defaultFileLocations.FilePath))
                return YesNoCancel.Yes;

            var verifyCancelBox = new VerifyCancelBoxDialogViewModel
            {
                Title = closeOpenFileDialogLanguage.Title,
                VerifyText = closeOpenFileDialogLanguage.Save,
                RejectText = closeOpenFileDialogLanguage.DoNotSave,
                CancelText = closeOpenFileDialogLanguage.Cancel
            };
            // The question names the file without its folder or extension; for example, a path
            // ending in "plan.json" shows as "plan?".
            verifyCancelBox.MessageStringBuilder.Append(closeOpenFileDialogLanguage.SaveFileMessage + " " +
                                                        System.IO.Path.GetFileNameWithoutExtension(this.defaultFileLocations.FilePath) + "?");

            var result = IoC.UI.ShowVerifyCancelMessage(verifyCancelBox);


            // Only Yes triggers an export, using the stored path and file type; an export that fails
            // returns Cancel, so the open file is kept. No and Cancel are returned to the caller
            // unchanged.
            if (result == YesNoCancel.Yes && !this.export.ExportFile(this.defaultFileLocations.FilePath, this.defaultProjectInformationRepository.GetFileType()))
                return YesNoCancel.Cancel;
            return result;
        }
    }
}
