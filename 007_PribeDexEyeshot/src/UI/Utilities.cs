/*
 * Extension that walks up the WPF visual tree from an element to the first ancestor of type T.
 */
using System.Windows;
using System.Windows.Media;

namespace PribeDex.Eyeshot.UI
{
    public static class Utilities
    {
        public static T VisualUpwardSearch<T>(this DependencyObject source) where T : DependencyObject
        {
            // The source itself counts as a match, and null comes back when the root is reached
            // without one.
            while (source != null && !(source is T))
                source = VisualTreeHelper.GetParent(source);
            return source as T;
        }
    }
}
