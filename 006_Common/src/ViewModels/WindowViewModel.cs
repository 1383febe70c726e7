/*
 * Drives a custom-chrome WPF window: it exposes minimize, maximize, close and sudoku-dialog
 * commands, tracks the maximize and dock state, and derives the border, margin and resize-border
 * values the view binds to. The constructor wires the window's StateChanged event and the
 * WindowResizer's dock event into WindowResized, which calls SetMaximizedWindowState to recompute
 * WindowMaximized, ResizeBorderThickness and PageContentMargin. It then raises notifications for
 * the computed properties. License changes toggle the freeze overlay, and only a window whose name
 * ends in MainWindow gets the closing hook and starts maximized.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Common.Enum;
using Common.Implementations.License;
using Common.InversionOfControl.Base;
using Common.Interfaces.License;
using Common.Services;
using Common.ViewModels.Base;
using Common.ViewModels.Dialogs.ComboBox;
using Common.Window;
using Cursor = Common.Enum.Cursor;

namespace Common.ViewModels
{
    using Math = System.Math;
    public class WindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Margin around a restored, undocked window; OuterMarginSize returns zero instead whenever
        /// the window is maximized or docked.
        /// </summary>
        private readonly Thickness outerMarginSize = new Thickness(5);
        private readonly global::System.Windows.Window window;
        private readonly WindowResizer windowResizer;

        private WindowDockPosition dockPosition;
        private readonly ILicenseActivationNotifier licenseActivationNotifier;

        /// <summary>
        /// Title bar height in pixels. TitleHeightGridLength adds ResizeBorder to it, so 50 becomes
        /// 54 for a restored window and stays 50 when maximized.
        /// </summary>
        private int titleHeight = 50;


        private bool windowMaximized;

        private Thickness _pageContentMargin;
        private string _title;
        private double _windowMinimumWidth;
        private double _windowMinimumHeight;
        private Thickness _resizeBorderThickness;
        private bool _dimmableOverlayVisible;
        /// <summary>
        /// Starts true, so the freeze overlay shows until a license change reports an active
        /// license.
        /// </summary>
        private bool _appFreezeOverlay = true;
        private Cursor _cursor = Cursor.Arrow;
        private ICommand _commandMinimize;
        private ICommand _commandMaximize;
        private ICommand _commandClose;
        private ICommand _commandOpenSudokuDialog;
        private bool _isClosing;

        public WindowViewModel(global::System.Windows.Window window)
        {
            this.window = window;

            // Every state change (minimize, maximize, restore) recomputes the derived layout
            // values and notifies their bindings.
            this.window.StateChanged += (sender, e) => { WindowResized(); };

            licenseActivationNotifier = IoC.Get<ILicenseActivationNotifier>();

            licenseActivationNotifier.LicenseChanged += OnLicenseChanged;

            MinimizeCommand = new RelayCommand(() => this.window.WindowState = WindowState.Minimized);
            MaximizeCommand = new RelayCommand(() => WindowMaximize());
            CloseCommand = new RelayCommand(() => Close());
            OpenSudokuDialogCommand = new RelayCommand(() => OpenSudokuDialog());

            windowResizer = new WindowResizer(this.window);

            // The dock position is updated only here, so BorderLess and OuterMarginSize reflect
            // the last dock the resizer reported.
            windowResizer.WindowDockChanged += dock =>
            {
                dockPosition = dock;

                WindowResized();
            };

            // The text after the last dot of the window's string form is compared with MainWindow.
            // With no dot, LastIndexOf returns -1, the index becomes 0, and the whole string is
            // compared.
            var str = this.window.ToString();
            var index = str.LastIndexOf(".", StringComparison.Ordinal) + 1;
            var name = str.Substring(index, str.Length - index);
            if (name == "MainWindow")
            {
                // Only the main window routes its Closing event through IBeforeClose, which
                // receives the CancelEventArgs.
                window.Closing += BeforeWindowIsClosing;
                this.window.WindowState = WindowState.Maximized;
            }

            // After a drag ends on an undocked window whose top lies within one pixel of the
            // current screen's top, the window is shifted up by its outer margin. For example, it
            // moves to -5 when the margin is 5.
            windowResizer.WindowFinishedMove += () =>
            {
                if (dockPosition == WindowDockPosition.Undocked)
                    if (Math.Abs(this.window.Top - windowResizer.CurrentScreenSize.Top) < 1)
                        this.window.Top = -OuterMarginSize.Top;
            };


            // Runs once at the end so the derived values match the starting state, including the
            // maximized state just set for the main window.
            SetMaximizedWindowState();
        }

        public Thickness PageContentMargin
        {
            get => _pageContentMargin;
            set
            {
                if (_pageContentMargin == value)
                    return;

                _pageContentMargin = value;

                OnPropertyChanged(nameof(PageContentMargin));
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;

                _title = value;

                OnPropertyChanged(nameof(Title));
            }
        }

        public double WindowMinimumWidth
        {
            get => _windowMinimumWidth;
            set
            {
                if (_windowMinimumWidth == value)
                    return;

                _windowMinimumWidth = value;

                OnPropertyChanged(nameof(WindowMinimumWidth));
            }
        }

        public double WindowMinimumHeight
        {
            get => _windowMinimumHeight;
            set
            {
                if (_windowMinimumHeight == value)
                    return;

                _windowMinimumHeight = value;

                OnPropertyChanged(nameof(WindowMinimumHeight));
            }
        }

        /// <summary>
        /// True when the window is maximized or docked. It has no setter, so bindings learn of
        /// changes only through the notification in WindowResized.
        /// </summary>
        public bool BorderLess => window.WindowState == WindowState.Maximized || dockPosition != WindowDockPosition.Undocked;

        /// <summary>
        /// Feeds both ResizeBorderThickness and TitleHeightGridLength, so changing the 4 here
        /// changes both values.
        /// </summary>
        public int ResizeBorder => window.WindowState == WindowState.Maximized ? 0 : 4;

        public Thickness ResizeBorderThickness
        {
            get => _resizeBorderThickness;
            set
            {
                if (_resizeBorderThickness == value)
                    return;

                _resizeBorderThickness = value;

                OnPropertyChanged(nameof(ResizeBorderThickness));
            }
        }

        /// <summary>
        /// Gives the 5-pixel margin only when the window is neither maximized nor docked; in every
        /// other case it is zero.
        /// </summary>
        public Thickness OuterMarginSize => window.WindowState == WindowState.Maximized ? new Thickness(0) : BorderLess ? new Thickness(0) : outerMarginSize;

        public int TitleHeight
        {
            get => titleHeight;
            set
            {
                if (titleHeight == value)
                    return;
                titleHeight = value;
                // TitleHeightGridLength is computed from TitleHeight, so it needs its own
                // notification whenever TitleHeight changes.
                OnPropertyChanged(nameof(TitleHeightGridLength));
                OnPropertyChanged(nameof(TitleHeight));
            }
        }

        public GridLength TitleHeightGridLength => new GridLength(TitleHeight + ResizeBorder);

        public bool WindowMaximized
        {
            get => windowMaximized;
            set
            {
                if (windowMaximized == value)
                    return;

                windowMaximized = value;

                OnPropertyChanged(nameof(WindowMaximized));

                // Recalculated after the notification, so the border thickness follows the new
                // maximized state.
                SetResizeBorderThickness();
            }
        }

        public bool DimmableOverlayVisible
        {
            get => _dimmableOverlayVisible;
            set
            {
                if (_dimmableOverlayVisible == value)
                    return;

                _dimmableOverlayVisible = value;

                OnPropertyChanged(nameof(DimmableOverlayVisible));
            }
        }

        public bool AppFreezeOverlay
        {
            get => _appFreezeOverlay;
            set
            {
                if (_appFreezeOverlay == value)
                    return;

                _appFreezeOverlay = value;

                OnPropertyChanged(nameof(AppFreezeOverlay));
            }
        }

        public Cursor Cursor
        {
            get => _cursor;
            set
            {
                if (_cursor == value)
                    return;

                _cursor = value;

                OnPropertyChanged(nameof(Cursor));
            }
        }

        public ICommand MinimizeCommand
        {
            get => _commandMinimize;
            set
            {
                if (Equals(_commandMinimize, value))
                    return;
                _commandMinimize = value;
                OnPropertyChanged(nameof(MinimizeCommand));
            }
        }

        public ICommand MaximizeCommand
        {
            get => _commandMaximize;
            set
            {
                if (Equals(_commandMaximize, value))
                    return;
                _commandMaximize = value;
                OnPropertyChanged(nameof(MaximizeCommand));
            }
        }

        public ICommand CloseCommand
        {
            get => _commandClose;
            set
            {
                if (Equals(_commandClose, value))
                    return;
                _commandClose = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }

        public ICommand OpenSudokuDialogCommand
        {
            get => _commandOpenSudokuDialog;
            set
            {
                if (Equals(_commandOpenSudokuDialog, value))
                    return;
                _commandOpenSudokuDialog = value;
                OnPropertyChanged(nameof(OpenSudokuDialogCommand));
            }
        }

        public bool IsClosing
        {
            get => _isClosing;
            set
            {
                if (_isClosing == value)
                    return;

                _isClosing = value;

                OnPropertyChanged(nameof(IsClosing));
            }
        }

        private void BeforeWindowIsClosing(object sender, CancelEventArgs e)
        {
            IoC.Get<IBeforeClose>().DoThisBeforeClose(e);
        }

        private void Close()
        {
            // Set before Close, so IsClosing is already true when the window's Closing handlers
            // run.
            IsClosing = true;

            window.Close();
        }

        private void OpenSudokuDialog()
        {
            // A new dialog view model is created on every invocation and shown through the IoC UI
            // service's thread-safe combo-box method.
            var vm = new SudokuComboBoxDialogViewModel();
            IoC.UI.ShowComboBoxMessageThreadSafe(vm);
        }

        private void SetResizeBorderThickness()
        {
            // Example: a restored, undocked window gets 5 + 4 = 9 on each side, a maximized one
            // gets 0, and a docked but restored one gets 0 + 4 = 4.
            ResizeBorderThickness = WindowMaximized
                ? new Thickness(0)
                : new Thickness(OuterMarginSize.Left + ResizeBorder, OuterMarginSize.Top + ResizeBorder, OuterMarginSize.Right + ResizeBorder, OuterMarginSize.Bottom + ResizeBorder);
        }

        private Point GetMousePosition()
        {
            return windowResizer.GetCursorPosition();
        }

        /// <summary>
        /// Recomputes the maximized-state values, then notifies BorderLess and OuterMarginSize,
        /// which have no setter to raise their own notifications, along with ResizeBorderThickness.
        /// </summary>
        private void WindowResized()
        {
            SetMaximizedWindowState();

            OnPropertyChanged(nameof(BorderLess));
            OnPropertyChanged(nameof(ResizeBorderThickness));
            OnPropertyChanged(nameof(OuterMarginSize));
        }

        private void WindowMaximize()
        {
            // Toggles by XOR with the Maximized value: Normal (0) becomes Maximized (2), and
            // Maximized becomes Normal.
            window.WindowState ^= WindowState.Maximized;

            SetMaximizedWindowState();
        }

        private void SetMaximizedWindowState()
        {
            // The WindowMaximized setter already recomputes the border when the value changes. The
            // call below also covers an unchanged value, for example when only the dock position
            // moved.
            WindowMaximized = window.WindowState == WindowState.Maximized;
            SetResizeBorderThickness();
            SetPageContentMargin();
        }

        private void SetPageContentMargin()
        {
            // When the window is maximized and a taskbar takes up screen height, the page content
            // gets a fixed 40-pixel bottom margin.
            if (WindowMaximized && IsTaskBarVisible())
                PageContentMargin = new Thickness(0, 0, 0, 40);
            else
                PageContentMargin = new Thickness(0, 0, 0, 0);
        }

        private static bool IsTaskBarVisible()
        {
            // Any difference between the primary screen height and the work area height counts as
            // a visible taskbar, for example a 1080 screen with a 1040 work area.
            return Math.Abs(SystemParameters.PrimaryScreenHeight - SystemParameters.WorkArea.Height) > 0;
        }

        private void OnLicenseChanged(object sender, LicenseActivationEventArgs e)
        {
            // An inactive license turns the freeze overlay on, and an active one turns it off.
            AppFreezeOverlay = !e.IsActiveLicense;
        }
    }
}
