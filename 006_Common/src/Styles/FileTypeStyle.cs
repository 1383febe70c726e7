/*
 * A UserControl that carries four bindable properties for a file entry: display text, last
 * directory, a date-time held as a string, and a file type. Each property is registered with
 * BindsTwoWayByDefault, so a XAML binding writes changes from the control back to its source
 * without Mode=TwoWay. The three string properties start empty, and the file type starts as
 * FileTypes.PREFAB.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MahApps.Metro.IconPacks;
using Common.DataModels;

namespace Common.Styles
{
    public sealed class FileTypeStyle : UserControl
    {
        public static readonly DependencyProperty TextProperty =
                    DependencyProperty.Register("Text", typeof(string), typeof(FileTypeStyle),
                    new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly DependencyProperty LastDirectoryProperty =
                    DependencyProperty.Register("LastDirectory", typeof(string), typeof(FileTypeStyle),
                    new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string LastDirectory
        {
            get => (string)GetValue(LastDirectoryProperty);
            set => SetValue(LastDirectoryProperty, value);
        }

        public static readonly DependencyProperty DateTimeProperty =
                    DependencyProperty.Register("DateTime", typeof(string), typeof(FileTypeStyle),
                    new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string DateTime
        {
            get => (string)GetValue(DateTimeProperty);
            set => SetValue(DateTimeProperty, value);
        }

        /// <summary>
        /// Registered as FileTypes while the wrapper below is typed object, so SetValue throws an
        /// ArgumentException for any value that is not a FileTypes.
        /// </summary>
        public static readonly DependencyProperty FileTypeProperty =
                    DependencyProperty.Register("FileType", typeof(FileTypes), typeof(FileTypeStyle),
                    new FrameworkPropertyMetadata(FileTypes.PREFAB, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object FileType
        {
            // The getter unboxes to FileTypes and boxes the result again as object.
            get => (FileTypes)GetValue(FileTypeProperty);
            set => SetValue(FileTypeProperty, value);
        }

    }
}
