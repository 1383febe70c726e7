/*
 * Finds the monitor holding a WPF window via its native handle and keeps that monitor's rectangle;
 * the private constructor leaves GetScreenFrom as the only way in.
 */
namespace Common.Extensions
{
    using System.Windows;
    using System.Windows.Interop;
    using Common.Window;

    /// <summary>
    /// The monitor a window is on, with its bounds in device pixels.
    /// </summary>
    public class WpfScreen
    {
        private WpfScreen(Rect deviceBounds)
        {
            DeviceBounds = deviceBounds;
        }

        public Rect DeviceBounds { get; }

        public static WpfScreen GetScreenFrom(System.Windows.Window window)
        {
            // Handle is zero until the native window exists, so call this after the window is
            // shown.
            var handle = new WindowInteropHelper(window).Handle;
            var monitor = MonitorNativeMethods.MonitorFromWindow(handle, MonitorNativeMethods.MonitorDefaultToNearest);
            return new WpfScreen(MonitorNativeMethods.GetMonitorInfo(monitor).Monitor.ToRect());
        }
    }
}
