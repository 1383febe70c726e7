/*
 * Design-time sample of the save/open file dialog. It fills the save, save-as and close button
 * texts from the language classes and adds fixed message text.
 */
using Common.Language.FileControl;
using Common.Language.MainWindow;

namespace Common.ViewModels.Dialogs.SaveOpenFile
{
    public class SaveOpenFileDialogDesignModel : SaveOpenFileDialogViewModel
    {
        /// <summary>
        /// Hides the base Instance; each read builds a new sample.
        /// </summary>
        public new static SaveOpenFileDialogDesignModel Instance => new SaveOpenFileDialogDesignModel();
        private readonly FileControlLanguage fileControlLanguage = new FileControlLanguage();
        private readonly MainWindowLanguage mainWindowLanguage = new MainWindowLanguage();

        public SaveOpenFileDialogDesignModel()
        {
            SaveText = fileControlLanguage.Save;
            SaveAsText = fileControlLanguage.SaveAs;
            CancelText = mainWindowLanguage.Close;
            MessageStringBuilder.Append("This is just some design time text");
        }
    }
}
