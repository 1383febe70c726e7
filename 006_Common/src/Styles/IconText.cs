/*
 * A UserControl that pairs a text with an icon, both exposed as dependency properties for its
 * template to bind.
 */
using System.Windows;
using System.Windows.Controls;

namespace Common.Styles
{
    public sealed class IconText : UserControl
    {
        /// <summary>
        /// Registered without metadata, so bindings on Text default to one-way.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(IconText));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Typed object so any icon content can be bound; it is two-way by default and null until
        /// set.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(IconText),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object Icon
        {
            get => GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }
    }
}
