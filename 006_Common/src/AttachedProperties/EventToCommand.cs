/*
 * Lets markup name an event and a command on an element. Setting the Event property uses
 * reflection to subscribe one shared static handler to the named event. Each time that event is
 * raised, the handler reads the sender's Command property and runs it with a null parameter if
 * CanExecute allows. Command is read when the event fires, not when Event is set, so the two may
 * be set in either order.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;


namespace Common.AttachedProperties
{
    public sealed class EventToCommand
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
            "Command", typeof(ICommand), typeof(EventToCommand));

        public static readonly DependencyProperty EventProperty = DependencyProperty.RegisterAttached(
            "Event", typeof(string), typeof(EventToCommand), new PropertyMetadata(EventPropertyChangedCallback));

        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }

        public static string GetEvent(DependencyObject obj)
        {
            return (string)obj.GetValue(EventProperty);
        }

        public static void SetEvent(DependencyObject obj, string value)
        {
            obj.SetValue(EventProperty, value);
        }

        public static void EventPropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            string eventName = (string)args.NewValue;
            // The event is looked up by name on the object's runtime type; an unknown name gives
            // null, and then nothing is subscribed.
            EventInfo eventInfo = obj.GetType().GetEvent(eventName);

            if (eventInfo != null)
            {
                MethodInfo methodInfo = typeof(EventToCommand).GetMethod("OnEvent",
                    BindingFlags.NonPublic | BindingFlags.Static);

                // Builds a delegate of the event's own handler type over the static OnEvent and
                // adds it through the event's add accessor.
                eventInfo.GetAddMethod().Invoke(obj,
                    new object[] { Delegate.CreateDelegate(eventInfo.EventHandlerType, methodInfo) });
            }
        }

        private static void OnEvent(object sender, RoutedEventArgs e)
        {
            UIElement element = (UIElement)sender;

            if (element != null)
            {
                // The command comes from the sender, so one static handler serves every element
                // that uses this property.
                if (element.GetValue(CommandProperty) is ICommand command)
                {
                    if (command.CanExecute(null))
                    {
                        command.Execute(null);
                    }
                }
            }
        }
    }
}
