/*
 * Central dialog service. It finds open dialogs by name, shows message, log, progress, verify,
 * combo box and file dialogs, changes the theme, and starts the slide show builder. Most show
 * methods pair a plain call with a ThreadSafe variant that takes the same view model and returns
 * the same type.
 */
namespace Common.Services
{
    using Common.Enum;
    using Common.ViewModels.Dialogs;
    using Common.ViewModels.Dialogs.ComboBox;
    using Common.ViewModels.Dialogs.MessageBox;
    using Common.ViewModels.Dialogs.MessageLogBox;
    using Common.ViewModels.Dialogs.Open;
    using Common.ViewModels.Dialogs.ProgressBox;
    using Common.ViewModels.Dialogs.Save;
    using Common.ViewModels.Dialogs.SaveOpenFile;
    using Common.ViewModels.Dialogs.VerifyBox;
    using Common.ViewModels.Dialogs.VerifyCancelBox;
    using Common.Interfaces.SlideShow;
    using Common.DataModels;

    public interface IUIManager
    {
        /// <summary>
        /// Both close operations report their outcome as a bool.
        /// </summary>
        bool CloseAllDialogs();

        bool CloseDialog(string dialogName);

        /// <summary>
        /// Looks up a dialog by name and takes a millisecondsToTry budget that defaults to 1000.
        /// </summary>
        BaseDialogViewModel GetDialog(string dialogName, int millisecondsToTry = 1000);
        
        /// <summary>
        /// The typed lookups share the name parameter and the 1000 ms default, and each returns a
        /// specific dialog view model type.
        /// </summary>
        MessageBoxDialogViewModel GetMessageBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);
       
        MessageLogBoxDialogViewModel GetMessageLogBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);
        
        VerifyBoxDialogViewModel GetVerifyBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);

        VerifyCancelBoxDialogViewModel GetVerifyCancelBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);

        ComboBoxDialogViewModel GetComboBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000);

        DialogProgressBoxViewModel GetProgressDialogViewModel(string dialogName, int millisecondsToTry = 1000);
        
        void ChangeTheme(Theme theme);

        void ShowMessage(MessageBoxDialogViewModel viewModel);

        void ShowMessageLog(MessageLogBoxDialogViewModel viewModel);

        void ShowProgressDialog(DialogProgressBoxViewModel viewModel);

        void ShowProgressDialogThreadSafe(DialogProgressBoxViewModel viewModel);

        void ShowMessageLogThreadSafe(MessageLogBoxDialogViewModel viewModel);

        void ShowMessageThreadSafe(MessageBoxDialogViewModel viewModel);
        
        /// <summary>
        /// Verify dialogs return a bool, while the cancel variant returns YesNoCancel for three
        /// outcomes.
        /// </summary>
        bool ShowVerifyMessage(VerifyBoxDialogViewModel viewModel);

        bool ShowVerifyMessageThreadSafe(VerifyBoxDialogViewModel viewModel);
        
        /// <summary>
        /// A third progress variant with no ThreadSafe counterpart, named for running on its own
        /// thread.
        /// </summary>
        void ShowProgressDialogOwnThread(DialogProgressBoxViewModel viewModel);
        
        YesNoCancel ShowVerifyCancelMessage(VerifyCancelBoxDialogViewModel viewModel);

        YesNoCancel ShowVerifyCancelMessageThreadSafe(VerifyCancelBoxDialogViewModel viewModel);
        
        /// <summary>
        /// Returns a ComboBoxDialogViewModel rather than a plain value, so the caller reads the
        /// outcome from the returned object.
        /// </summary>
        ComboBoxDialogViewModel ShowComboBoxMessage(ComboBoxDialogViewModel viewModel);

        ComboBoxDialogViewModel ShowComboBoxMessageThreadSafe(ComboBoxDialogViewModel viewModel);
        
        /// <summary>
        /// Returns a SaveOpenFileResponse, whereas the plain open and save dialogs below return a
        /// string.
        /// </summary>
        SaveOpenFileResponse ShowSaveFileOpenDialogMessage(SaveOpenFileDialogViewModel viewModel);

        SaveOpenFileResponse ShowSaveFileOpenDialogMessageThreadSafe(SaveOpenFileDialogViewModel viewModel);
        
        string OpenFileDialog(OpenFileDialogViewModel viewModel);
        
        string OpenFileDialogThreadSafe(OpenFileDialogViewModel viewModel);

        string SaveFileDialog(SaveFileDialogViewModel viewModel);

        string SaveFileDialogThreadSafe(SaveFileDialogViewModel viewModel);
        
        /// <summary>
        /// Starts the slide show builder chain: AddSlides, then options, then ShowDialog.
        /// </summary>
        ISlideShowDialogBuilder NewSlideShowDialog();
    }
}
