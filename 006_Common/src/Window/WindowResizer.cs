/*
 * Hooks the native message loop of a borderless WPF window once its handle exists. On
 * WM_GETMINMAXINFO it sets the maximized size and place from the work area of the window's monitor
 * and the minimum tracking size from MinWidth and MinHeight; on WM_EXITSIZEMOVE it raises
 * WindowFinishedMove. Each size or location change compares the window with its work area and
 * raises WindowDockChanged only when the dock position changes. Native values are in device pixels
 * and are converted to and from WPF units through the window's composition target.
 */
namespace Common.Window
{
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;

    /// <summary>
    /// Keeps a borderless window right on its screen: a maximized window fills the work area of the
    /// monitor it is on (the taskbar stays visible), a window that meets screen edges reports how
    /// it is docked, and the end of a move is announced.
    /// </summary>
    public class WindowResizer
    {
        /// <summary>
        /// WM_GETMINMAXINFO and WM_EXITSIZEMOVE.
        /// </summary>
        private const int WmGetMinMaxInfo = 0x0024;
        private const int WmExitSizeMove = 0x0232;

        private readonly System.Windows.Window window;
        /// <summary>
        /// Starts Undocked, so a first check that also finds Undocked raises nothing.
        /// </summary>
        private WindowDockPosition lastDock = WindowDockPosition.Undocked;

        public WindowResizer(System.Windows.Window window)
        {
            this.window = window;
            // The hook waits for SourceInitialized because the window has no native handle before
            // then.
            this.window.SourceInitialized += (sender, e) =>
                HwndSource.FromHwnd(new WindowInteropHelper(this.window).Handle)?.AddHook(WindowProc);
            this.window.SizeChanged += (sender, e) => CheckDock();
            this.window.LocationChanged += (sender, e) => CheckDock();
        }

        /// <summary>
        /// Both events start with an empty handler, so they are raised without a null check.
        /// </summary>
        public event Action<WindowDockPosition> WindowDockChanged = dock => { };

        public event Action WindowFinishedMove = () => { };

        /// <summary>
        /// The work area of the monitor the window is on, in the window's own units.
        /// </summary>
        public Rect CurrentScreenSize
        {
            get
            {
                var handle = new WindowInteropHelper(window).Handle;
                var monitor = MonitorNativeMethods.MonitorFromWindow(handle, MonitorNativeMethods.MonitorDefaultToNearest);
                return ToWindowUnits(MonitorNativeMethods.GetMonitorInfo(monitor).WorkArea.ToRect());
            }
        }

        public Point GetCursorPosition()
        {
            MonitorNativeMethods.GetCursorPos(out var point);
            return FromDevice().Transform(new Point(point.X, point.Y));
        }

        private void CheckDock()
        {
            // Maximized and minimized windows are not checked, and lastDock keeps its previous
            // value.
            if (window.WindowState != WindowState.Normal)
            {
                return;
            }

            var screen = CurrentScreenSize;
            // A tolerance of one unit absorbs rounding from the pixel conversion.
            var atTop = Math.Abs(window.Top - screen.Top) < 1;
            var atBottom = Math.Abs(window.Top + window.ActualHeight - screen.Bottom) < 1;
            var atLeft = Math.Abs(window.Left - screen.Left) < 1;
            var atRight = Math.Abs(window.Left + window.ActualWidth - screen.Right) < 1;

            // Docking needs the window to span the work area's full height. For a work area from 0
            // to 1920 wide and 0 to 1040 high, a window at Left 0, Top 0, 960 by 1040 is Left; one
            // touching both sides or neither is TopBottom.
            var dock = !(atTop && atBottom) ? WindowDockPosition.Undocked
                : atLeft && !atRight ? WindowDockPosition.Left
                : atRight && !atLeft ? WindowDockPosition.Right
                : WindowDockPosition.TopBottom;

            if (dock == lastDock)
            {
                return;
            }

            lastDock = dock;
            // Raised only when the position differs from the last one reported.
            WindowDockChanged(dock);
        }

        private IntPtr WindowProc(IntPtr handle, int message, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (message)
            {
                case WmGetMinMaxInfo:
                    FitMaximizedToWorkArea(handle, lParam);
                    // Marked handled so default processing does not overwrite the values just
                    // written.
                    handled = true;
                    break;
                case WmExitSizeMove:
                    WindowFinishedMove();
                    break;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// The maximized size and place are the work area of the window's monitor, relative to the
        /// monitor's corner; the tracking minimum is the window's own minimum size.
        /// </summary>
        private void FitMaximizedToWorkArea(IntPtr handle, IntPtr lParam)
        {
            var monitor = MonitorNativeMethods.MonitorFromWindow(handle, MonitorNativeMethods.MonitorDefaultToNearest);
            var info = MonitorNativeMethods.GetMonitorInfo(monitor);
            var minMax = System.Runtime.InteropServices.Marshal.PtrToStructure<MonitorNativeMethods.MinMaxInfo>(lParam);

            // The maximized position is relative to the monitor's corner: a work area starting 48
            // pixels right of the monitor's left edge gives MaxPosition.X 48.
            minMax.MaxPosition.X = info.WorkArea.Left - info.Monitor.Left;
            minMax.MaxPosition.Y = info.WorkArea.Top - info.Monitor.Top;
            minMax.MaxSize.X = info.WorkArea.Right - info.WorkArea.Left;
            minMax.MaxSize.Y = info.WorkArea.Bottom - info.WorkArea.Top;

            // MinWidth and MinHeight are in WPF units and are converted to device pixels; the
            // casts drop any fraction.
            var minimum = ToDevice().Transform(new Point(window.MinWidth, window.MinHeight));
            minMax.MinTrackSize.X = (int)minimum.X;
            minMax.MinTrackSize.Y = (int)minimum.Y;

            // Writes the changed structure back into the buffer Windows passed in, which is how
            // the new limits reach the system.
            System.Runtime.InteropServices.Marshal.StructureToPtr(minMax, lParam, true);
        }

        private Rect ToWindowUnits(Rect deviceRect)
        {
            var transform = FromDevice();
            // Both corners are converted, so the size scales along with the position.
            return new Rect(transform.Transform(deviceRect.TopLeft), transform.Transform(deviceRect.BottomRight));
        }

        private Matrix FromDevice()
        {
            // Before the window has a presentation source the identity matrix is used, so device
            // pixels and WPF units are treated as equal.
            return PresentationSource.FromVisual(window)?.CompositionTarget?.TransformFromDevice ?? Matrix.Identity;
        }

        private Matrix ToDevice()
        {
            return PresentationSource.FromVisual(window)?.CompositionTarget?.TransformToDevice ?? Matrix.Identity;
        }
    }
}
