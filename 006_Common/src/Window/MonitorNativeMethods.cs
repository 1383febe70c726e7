/*
 * Wraps the user32 calls WindowResizer uses to find a window's or point's monitor, read that
 * monitor's full bounds and work area, and read the cursor position, all in device pixels.
 */
namespace Common.Window
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    /// <summary>
    /// The Win32 calls that tell which monitor a window or point is on and its bounds and work area.
    /// </summary>
    internal static class MonitorNativeMethods
    {
        /// <summary>
        /// MONITOR_DEFAULTTONEAREST: a window or point lying on no monitor is assigned to the
        /// closest one.
        /// </summary>
        internal const int MonitorDefaultToNearest = 2;

        /// <summary>
        /// Sequential layout keeps the fields in the native RECT order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct NativeRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            /// <summary>
            /// Right and Bottom are edges, not sizes: Left 0 and Right 1920 give a width of 1920.
            /// </summary>
            public Rect ToRect() => new Rect(Left, Top, Right - Left, Bottom - Top);
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct NativePoint
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MonitorInfo
        {
            /// <summary>
            /// Must hold the structure's byte size before the call, as the helper below sets it.
            /// </summary>
            public int Size;
            public NativeRect Monitor;
            public NativeRect WorkArea;
            public int Flags;
        }

        /// <summary>
        /// Matches MINMAXINFO, which Windows passes with WM_GETMINMAXINFO; the field order is
        /// fixed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct MinMaxInfo
        {
            public NativePoint Reserved;
            public NativePoint MaxSize;
            public NativePoint MaxPosition;
            public NativePoint MinTrackSize;
            public NativePoint MaxTrackSize;
        }

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromPoint(NativePoint point, int flags);

        [DllImport("user32.dll")]
        internal static extern bool GetMonitorInfo(IntPtr monitor, ref MonitorInfo monitorInfo);

        [DllImport("user32.dll")]
        internal static extern bool GetCursorPos(out NativePoint point);

        internal static MonitorInfo GetMonitorInfo(IntPtr monitor)
        {
            // Size is set first, then the native call fills the two rectangles in place.
            var info = new MonitorInfo { Size = Marshal.SizeOf(typeof(MonitorInfo)) };
            GetMonitorInfo(monitor, ref info);
            return info;
        }
    }
}
