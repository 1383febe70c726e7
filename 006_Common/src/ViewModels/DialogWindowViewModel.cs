/*
 * Holds the bindable state of a dialog window: the control shown inside it, a full-screen flag and
 * the resize mode, layered over the chrome and commands that WindowViewModel sets up for the
 * passed window. Each setter returns early on an unchanged value, so change notifications fire
 * only on real changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.ViewModels
{
    public sealed class DialogWindowViewModel : WindowViewModel
    {
        private Control _control;
        private bool _fullScreen;
        /// <summary>
        /// Defaults to CanResize until a caller assigns another mode.
        /// </summary>
        private ResizeMode _resizeMode = ResizeMode.CanResize;

        public Control Content
        {
            get => _control;
            set
            {
                if (Equals(_control, value))
                    return;

                _control = value;

                OnPropertyChanged(nameof(Content));
            }
        }

        public bool FullScreen
        {
            get => _fullScreen;
            set
            {
                if (_fullScreen == value)
                    return;

                _fullScreen = value;

                OnPropertyChanged(nameof(FullScreen));
            }
        }

        public ResizeMode ResizeMode
        {
            get => _resizeMode;
            set
            {
                if (_resizeMode == value)
                    return;

                _resizeMode = value;

                OnPropertyChanged(nameof(ResizeMode));
            }
        }

        public DialogWindowViewModel(System.Windows.Window window) : base(window)
        {
        }
    }
}
