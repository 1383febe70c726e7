/*
 * Runs every Common dialog, message box and file picker on the WPF UI thread, whatever thread
 * calls it, and blocks the caller until the user answers. Show registers a view model under its
 * DialogWindowName before the dialog opens and removes it when the dialog closes, so code on
 * another thread can find the live view model through GetDialog while the caller waits. The
 * ThreadSafe variants only forward to the plain ones, because Show and OnUiThread already switch
 * to the UI thread. Results are read from the same view model that was passed in.
 */
namespace Common.Services
{
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;
    using Common.Builders.SlideShow;
    using Common.DataModels;
    using Common.Dialogs;
    using Common.Enum;
    using Common.FileManagement.SupportedFile;
    using Common.Interfaces.SlideShow;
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

    /// <summary>
    /// Shows the dialogs of Common in their DialogWindow. A dialog shown under a DialogWindowName is
    /// kept by that name while it is open, so working code can find its view model (GetDialog) and
    /// the dialog releases it when it closes (CloseDialog). Every dialog is modal: it blocks the
    /// thread that shows it, so work that must go on shows its progress dialog from another thread.
    /// </summary>
    public class UIManager : IUIManager
    {
        /// <summary>
        /// Open dialogs by window name; concurrent because dialogs are registered, polled and
        /// removed from different threads.
        /// </summary>
        private readonly ConcurrentDictionary<string, BaseDialogViewModel> openDialogs = new ConcurrentDictionary<string, BaseDialogViewModel>();

        public bool CloseAllDialogs()
        {
            // Read before closing, so the result says whether anything was open when the call
            // began.
            var anyOpen = !openDialogs.IsEmpty;
            // A copy is enumerated, so entries removed while each dialog closes do not disturb the
            // loop.
            foreach (var dialog in openDialogs.Values.ToList())
            {
                dialog.Close();
            }

            // Clears whatever is left, including names whose dialogs have not yet removed
            // themselves.
            openDialogs.Clear();
            return anyOpen;
        }

        /// <summary>
        /// Only forgets the name; the window itself is not closed here.
        /// </summary>
        public bool CloseDialog(string dialogName)
        {
            // The null check comes first because a concurrent dictionary throws on a null key; an
            // unknown name simply gives false.
            return dialogName != null && openDialogs.TryRemove(dialogName, out _);
        }

        /// <summary>
        /// Polls every 10 ms until the name appears or the time is up, so a dialog opened from
        /// another thread can be found right after it is started. With the default 1000 ms that is
        /// about 100 tries before null; zero or less gives a single lookup.
        /// </summary>
        public BaseDialogViewModel GetDialog(string dialogName, int millisecondsToTry = 1000)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                if (openDialogs.TryGetValue(dialogName, out var dialog))
                {
                    return dialog;
                }

                if (watch.ElapsedMilliseconds >= millisecondsToTry)
                {
                    return null;
                }

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The typed getters return null both when nothing is found in time and when the name
        /// belongs to a dialog of another type.
        /// </summary>
        public MessageBoxDialogViewModel GetMessageBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) =>
            GetDialog(dialogName, millisecondsToTry) as MessageBoxDialogViewModel;

        public MessageLogBoxDialogViewModel GetMessageLogBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) =>
            GetDialog(dialogName, millisecondsToTry) as MessageLogBoxDialogViewModel;

        public VerifyBoxDialogViewModel GetVerifyBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) =>
            GetDialog(dialogName, millisecondsToTry) as VerifyBoxDialogViewModel;

        public VerifyCancelBoxDialogViewModel GetVerifyCancelBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) =>
            GetDialog(dialogName, millisecondsToTry) as VerifyCancelBoxDialogViewModel;

        public ComboBoxDialogViewModel GetComboBoxDialogViewModel(string dialogName, int millisecondsToTry = 1000) =>
            GetDialog(dialogName, millisecondsToTry) as ComboBoxDialogViewModel;

        public DialogProgressBoxViewModel GetProgressDialogViewModel(string dialogName, int millisecondsToTry = 1000) =>
            GetDialog(dialogName, millisecondsToTry) as DialogProgressBoxViewModel;

        /// <summary>
        /// The application's background and text brushes follow the theme.
        /// </summary>
        public void ChangeTheme(Theme theme)
        {
            // Application resources belong to the UI thread, so the swap is marshalled there; the
            // lambda returns true only because OnUiThread needs a result.
            OnUiThread(() =>
            {
                var dark = theme == Theme.Dark;
                // The dark theme uses a fixed RGB background and the light theme plain white.
                Application.Current.Resources["BackgroundBrush"] = new SolidColorBrush(dark ? System.Windows.Media.Color.FromRgb(0x2D, 0x2D, 0x30) : Colors.White);
                Application.Current.Resources["ForegroundBrush"] = new SolidColorBrush(dark ? Colors.White : Colors.Black);
                return true;
            });
        }

        public void ShowMessage(MessageBoxDialogViewModel viewModel) => Show<DialogMessageBox, MessageBoxDialogViewModel>(viewModel);

        public void ShowMessageLog(MessageLogBoxDialogViewModel viewModel) => Show<DialogLogMessageBox, MessageLogBoxDialogViewModel>(viewModel);

        public void ShowProgressDialog(DialogProgressBoxViewModel viewModel) => Show<DialogProgressBox, DialogProgressBoxViewModel>(viewModel);

        /// <summary>
        /// These forward unchanged; Show itself moves control creation onto the UI thread.
        /// </summary>
        public void ShowProgressDialogThreadSafe(DialogProgressBoxViewModel viewModel) => ShowProgressDialog(viewModel);

        public void ShowMessageLogThreadSafe(MessageLogBoxDialogViewModel viewModel) => ShowMessageLog(viewModel);

        public void ShowMessageThreadSafe(MessageBoxDialogViewModel viewModel) => ShowMessage(viewModel);

        /// <summary>
        /// Verified is read after the dialog has closed, when the user's answer is set.
        /// </summary>
        public bool ShowVerifyMessage(VerifyBoxDialogViewModel viewModel) =>
            Show<DialogVerifyMessageBox, VerifyBoxDialogViewModel>(viewModel).Verified;

        public bool ShowVerifyMessageThreadSafe(VerifyBoxDialogViewModel viewModel) => ShowVerifyMessage(viewModel);

        /// <summary>
        /// The caller is not blocked: the dialog waits on a background thread, which does not keep
        /// the process alive after the main window closes.
        /// </summary>
        public void ShowProgressDialogOwnThread(DialogProgressBoxViewModel viewModel)
        {
            new Thread(() => ShowProgressDialog(viewModel)) { IsBackground = true }.Start();
        }

        public YesNoCancel ShowVerifyCancelMessage(VerifyCancelBoxDialogViewModel viewModel) =>
            Show<DialogVerifyCancelMessageBox, VerifyCancelBoxDialogViewModel>(viewModel).YesNoCancel;

        public YesNoCancel ShowVerifyCancelMessageThreadSafe(VerifyCancelBoxDialogViewModel viewModel) => ShowVerifyCancelMessage(viewModel);

        public ComboBoxDialogViewModel ShowComboBoxMessage(ComboBoxDialogViewModel viewModel) =>
            Show<DialogComboBoxMessageBox, ComboBoxDialogViewModel>(viewModel);

        public ComboBoxDialogViewModel ShowComboBoxMessageThreadSafe(ComboBoxDialogViewModel viewModel) => ShowComboBoxMessage(viewModel);

        public SaveOpenFileResponse ShowSaveFileOpenDialogMessage(SaveOpenFileDialogViewModel viewModel) =>
            Show<DialogSaveOpenFileMessageBox, SaveOpenFileDialogViewModel>(viewModel).SaveOpenFileResponse;

        public SaveOpenFileResponse ShowSaveFileOpenDialogMessageThreadSafe(SaveOpenFileDialogViewModel viewModel) =>
            ShowSaveFileOpenDialogMessage(viewModel);

        /// <summary>
        /// The chosen path, or an empty string when the user cancels.
        /// </summary>
        public string OpenFileDialog(OpenFileDialogViewModel viewModel)
        {
            return OnUiThread(() =>
            {
                var dialog = new Microsoft.Win32.OpenFileDialog
                {
                    Title = viewModel.Title,
                    DefaultExt = viewModel.DefaultExtension,
                    Filter = Filter(viewModel.Filters?.ToList())
                };
                // ShowDialog returns a nullable bool; both false and null count as a cancel.
                return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
            });
        }

        public string OpenFileDialogThreadSafe(OpenFileDialogViewModel viewModel) => OpenFileDialog(viewModel);

        /// <summary>
        /// The chosen path, or an empty string when the user cancels; the chosen file type is
        /// stored in the view model's SelectedValue.
        /// </summary>
        public string SaveFileDialog(SaveFileDialogViewModel viewModel)
        {
            return OnUiThread(() =>
            {
                // Listed once so the filter string and the index lookup below use the same order.
                var filters = viewModel.Filters?.ToList();
                var dialog = new Microsoft.Win32.SaveFileDialog
                {
                    Title = viewModel.Title,
                    FileName = viewModel.FileName,
                    InitialDirectory = viewModel.InitialDirectory,
                    Filter = Filter(filters)
                };
                if (dialog.ShowDialog() != true)
                {
                    return string.Empty;
                }

                // FilterIndex is 1-based: with three filters and the second chosen it is 2, giving
                // filters[1]; an index outside 1 to the count leaves SelectedValue unchanged.
                if (filters != null && 0 < dialog.FilterIndex && dialog.FilterIndex <= filters.Count)
                {
                    viewModel.SelectedValue = filters[dialog.FilterIndex - 1];
                }

                return dialog.FileName;
            });
        }

        public string SaveFileDialogThreadSafe(SaveFileDialogViewModel viewModel) => SaveFileDialog(viewModel);

        public ISlideShowDialogBuilder NewSlideShowDialog()
        {
            return new SlideShowDialogBuilder();
        }

        /// <summary>
        /// "Name (*.a;*.b)|*.a;*.b|..." in the order of the supported files.
        /// </summary>
        private static string Filter(System.Collections.Generic.IList<SupportedFile> filters)
        {
            // No filters gives an empty filter string, which the file dialogs show without a type
            // list.
            if (filters == null)
            {
                return string.Empty;
            }

            // Each supported file becomes a label and pattern pair, and the pairs are joined by
            // the same bar that separates label from pattern.
            return string.Join("|", filters.Select(file =>
            {
                // A trailing semicolon from the converter is dropped so the label and pattern stay
                // tidy; for a file named Project whose converter gives "*.pfp;" the pair is
                // "Project (*.pfp)|*.pfp".
                var extensions = file.SupportedExtensionToStringFilterConverter().TrimEnd(';');
                return $"{file.Name} ({extensions})|{extensions}";
            }));
        }

        /// <summary>
        /// Creates the dialog control on the UI thread, keeps the view model by its name while the
        /// dialog is open and returns the view model once it is closed.
        /// </summary>
        private TViewModel Show<TDialog, TViewModel>(TViewModel viewModel)
            where TDialog : BaseDialogUserControl, new()
            where TViewModel : BaseDialogViewModel
        {
            // Registered before the dialog opens, because ShowDialog blocks and other threads must
            // be able to reach the view model meanwhile.
            if (!string.IsNullOrEmpty(viewModel.DialogWindowName))
            {
                // The indexer replaces any earlier entry with the same name.
                openDialogs[viewModel.DialogWindowName] = viewModel;
            }

            try
            {
                // WPF controls must be created on the thread that owns the dispatcher.
                var dialog = OnUiThread(() => new TDialog());
                // Blocks the calling thread until the task returned by the control's ShowDialog
                // completes.
                dialog.ShowDialog(viewModel).Wait();
            }
            finally
            {
                // The finally removes the entry even when showing throws; TryRemove also copes
                // with the entry having already been removed by CloseDialog or CloseAllDialogs.
                if (!string.IsNullOrEmpty(viewModel.DialogWindowName))
                {
                    openDialogs.TryRemove(viewModel.DialogWindowName, out _);
                }
            }

            return viewModel;
        }

        private static T OnUiThread<T>(Func<T> action)
        {
            var dispatcher = Application.Current.Dispatcher;
            // On the UI thread the action runs directly; from any other thread Invoke runs it
            // synchronously on the UI thread and returns its result to the caller.
            return dispatcher.CheckAccess() ? action() : dispatcher.Invoke(action);
        }
    }
}
