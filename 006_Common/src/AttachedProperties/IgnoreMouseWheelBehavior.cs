/*
 * Behavior that stops an element from consuming the mouse wheel itself and passes the scroll to
 * its ancestors.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Common.AttachedProperties
{
    public sealed class IgnoreMouseWheelBehavior : Behavior<UIElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
            base.OnDetaching();
        }

        private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Handling the preview event cancels the original wheel input. A copy is then raised
            // as a bubbling MouseWheel event starting at the element itself, so its descendants
            // never see it and ancestors, such as an outer scroll container, get it.
            e.Handled = true;

            MouseWheelEventArgs eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            { RoutedEvent = UIElement.MouseWheelEvent };

            AssociatedObject.RaiseEvent(eventArg);
        }
    }
}
