/*
 * Message dialog with Retry, Save and Save as buttons. Their texts come from the language classes
 * at construction. Each button's command closes the window and records the choice in
 * SaveOpenFileResponse, which otherwise stays Close.
 */
using System.Windows.Input;
using Common.Enum;
using Common.Language.Default;
using Common.Language.FileControl;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.MessageBox;

namespace Common.ViewModels.Dialogs.SaveOpenFile
{
    public class SaveOpenFileDialogViewModel : MessageBoxDialogViewModel
    {
        /// <summary>
        /// Language objects that supply the default texts; RetryText, SaveText and SaveAsText can
        /// still be set to other values.
        /// </summary>
        private readonly FileControlLanguage fileControlLanguage = new FileControlLanguage();
        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        private string retryText;
        public string RetryText
        {
            get => retryText;
            set
            {
                if (retryText == value)
                    return;
                retryText = value;
                OnPropertyChanged();
            }
        }

        private string saveText;
        public string SaveText
        {
            get => saveText;
            set
            {
                if (saveText == value)
                    return;
                saveText = value;
                OnPropertyChanged();
            }
        }

        private string saveAsText;
        public string SaveAsText
        {
            get => saveAsText;
            set
            {
                if (saveAsText == value)
                    return;
                saveAsText = value;
                OnPropertyChanged();
            }
        }

        public SaveOpenFileDialogViewModel()
        {
            // The texts are set through the properties, so each one raises its change notice.
            RetryText = defaultLanguage.Retry;
            SaveText = fileControlLanguage.Save;
            SaveAsText = fileControlLanguage.SaveAs;
        }

        /// <summary>
        /// The setter is private and only the three commands below change it, so a dialog closed
        /// any other way reports Close.
        /// </summary>
        private SaveOpenFileResponse saveOpenFileResponse = SaveOpenFileResponse.Close;
        public SaveOpenFileResponse SaveOpenFileResponse
        {
            get => saveOpenFileResponse;
            private set
            {
                if (saveOpenFileResponse == value)
                    return;
                saveOpenFileResponse = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read builds a new command object.
        /// </summary>
        public ICommand RetryCommand => new RelayCommand(Retry);

        private void Retry()
        {
            CloseWindow = true;
            SaveOpenFileResponse = SaveOpenFileResponse.Retry;
        }

        public ICommand SaveCommand => new RelayCommand(Save);

        private void Save()
        {
            CloseWindow = true;
            SaveOpenFileResponse = SaveOpenFileResponse.Save;
        }

        public ICommand SaveAsCommand => new RelayCommand(SaveAs);

        private void SaveAs()
        {
            CloseWindow = true;
            SaveOpenFileResponse = SaveOpenFileResponse.SaveAs;
        }
    }
}
