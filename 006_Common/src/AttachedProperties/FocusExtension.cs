/*
 * Attached boolean property that gives an element both logical and keyboard focus when its value
 * changes to true.
 */
using System.Windows;
using System.Windows.Input;

namespace Common.AttachedProperties
{
    public static class FocusExtension
    {
        public static readonly DependencyProperty IsFocusedProperty = DependencyProperty.RegisterAttached(
            "IsFocused", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement uiElement = (UIElement)d;

            if ((bool)e.NewValue)
            {
                // Focus sets logical focus and Keyboard.Focus makes the element the keyboard
                // target. Setting false does not remove focus, and the value must return to false
                // before another true can refocus.
                uiElement.Focus();
                Keyboard.Focus(uiElement);
            }
        }
    }
}
