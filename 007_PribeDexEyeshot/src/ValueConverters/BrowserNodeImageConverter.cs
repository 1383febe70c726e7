/*
 * WPF converter that maps a tree-browser node type to a Style from the application resources;
 * converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.ValueConverters;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;

namespace PribeDex.Eyeshot.ValueConverters
{
    public class BrowserNodeImageConverter : BaseValueConverter<BrowserNodeImageConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = "";
            if (value != null)
            {
                // The cast throws if the bound value is not a NodeType.
                var node = (NodeType) value;

                switch (node)
                {
                    // These node types leave the key empty, and a lookup is still made with it,
                    // while unlisted values return null with no lookup.
                    case NodeType.Invalid:
                    case NodeType.Project:
                    case NodeType.ElementType:
                    case NodeType.ElementId:
                    case NodeType.ElementList:
                        break;
                    case NodeType.Storey:
                        result = "Storey";
                        break;
                    default:
                        return null;
                }
            }

            // TryFindResource gives null when no resource has the key, and the cast to Style
            // throws if the resource found is of another type.
            return (Style) Application.Current.TryFindResource(result);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
