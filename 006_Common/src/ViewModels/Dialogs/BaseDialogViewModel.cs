/*
 * Shared base for dialog view models. It holds a title, a cancel-button caption, a full-screen
 * flag, a window name and a CloseWindow flag, and each raises OnPropertyChanged only when its
 * value really changes. Closing goes one way only: Close, reached through CloseCommand, sets
 * CloseWindow to true, and nothing here sets it back to false.
 */
using System.Windows.Input;
using Common.Language.MainWindow;
using Common.ViewModels.Base;

namespace Common.ViewModels.Dialogs
{
    public class BaseDialogViewModel : BaseViewModel
    {
        /// <summary>
        /// Only this class and its subclasses can set this; once it is true, a further Close call
        /// finds the value unchanged and raises no second notification.
        /// </summary>
        private bool _closeWindow;
        public bool CloseWindow
        {
            get => _closeWindow;
            protected set
            {
                if (_closeWindow == value)
                    return;

                _closeWindow = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each instance builds its own MainWindowLanguage to read the default Close caption, which
        /// callers can then replace through the public setter.
        /// </summary>
        private string cancelText = new MainWindowLanguage().Close;
        public string CancelText
        {
            get => cancelText;
            set
            {
                if (string.Equals(cancelText, value, System.StringComparison.Ordinal))
                    return;

                cancelText = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new RelayCommand is created on every read of this property.
        /// </summary>
        public ICommand CloseCommand => new RelayCommand(Close);

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, System.StringComparison.Ordinal))
                    return;

                _title = value;
                OnPropertyChanged();
            }
        }

        private bool fullScreen;
        public bool FullScreen
        {
            get => fullScreen;
            set
            {
                if (fullScreen == value)
                    return;

                fullScreen = value;
                OnPropertyChanged();
            }
        }

        private string dialogWindowName;
        public string DialogWindowName
        {
            get => dialogWindowName;
            set
            {
                if (string.Equals(dialogWindowName, value, System.StringComparison.Ordinal))
                    return;

                dialogWindowName = value;
                OnPropertyChanged();
            }
        }

        public void Close()
        {
            CloseWindow = true;
        }
    }
}
