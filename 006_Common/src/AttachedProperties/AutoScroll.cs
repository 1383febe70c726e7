/*
 * Attached boolean property that scrolls a ScrollViewer to its bottom when the value changes to
 * true. Setting it to false, or attaching it to any other kind of element, does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.AttachedProperties
{
    public static class AutoScroll
    {
        public static readonly DependencyProperty AutoScrollProperty = DependencyProperty.RegisterAttached(
            "AutoScroll", typeof(bool), typeof(AutoScroll), (
            new PropertyMetadata(false, AutoScrollPropertyChanged)));

        public static bool GetAutoScroll(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollProperty);
        }

        public static void SetAutoScroll(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoScrollProperty, value);
        }

        private static void AutoScrollPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback runs only when the value actually changes, so to scroll again the value
            // has to go back to false before being set to true.
            if (d is ScrollViewer scrollViewer && (bool)e.NewValue)
            {
                scrollViewer.ScrollToBottom();
            }
        }
    }
}
