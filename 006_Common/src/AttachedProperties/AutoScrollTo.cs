/*
 * Attached boolean property that asks a FrameworkElement to bring itself into view inside its
 * scrolling parent when the value changes to true. It binds two-way by default, so a plain binding
 * can also write the value back to its source.
 */
using System.Windows;

namespace Common.AttachedProperties
{
    public static class AutoScrollTo
    {
        public static readonly DependencyProperty AutoScrollToProperty = DependencyProperty.RegisterAttached(
            "AutoScrollTo", typeof(bool), typeof(AutoScrollTo), (
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    AutoScrollToPropertyChanged)));

        public static bool GetAutoScrollTo(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoScrollToProperty);
        }

        public static void SetAutoScrollTo(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoScrollToProperty, value);
        }

        private static void AutoScrollToPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to true acts, and the callback fires only on a real change, so the
            // value must return to false before it can scroll the element into view again.
            if (d is FrameworkElement element && (bool)e.NewValue)
            {
                element.BringIntoView();
            }
        }
    }
}
