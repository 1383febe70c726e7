/*
 * WPF converter that picks a Style resource for an element type, using the enum member's name as
 * the resource key; converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using Common.ValueConverters;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot.ValueConverters
{
    public class ElementTypeImageConverter : BaseValueConverter<ElementTypeImageConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = "";
            if (value != null)
            {
                // The cast throws if the bound value is not an ElementType, and a null value skips
                // the switch and looks up the empty key.
                var elementType = (ElementType) value;

                switch (elementType)
                {
                    case ElementType.Unknown:
                        // Unknown borrows the "Tag" style rather than a key named after itself.
                        result = "Tag";
                        break;
                    case ElementType.Cover:
                    case ElementType.Wall:
                    case ElementType.Plate:
                    case ElementType.Beam:
                    case ElementType.Column:
                    case ElementType.Truss:
                    case ElementType.ProfiledPlate:
                    case ElementType.FictitiousBar:
                    case ElementType.FictitiousShell:
                        // The key is the member name, so ElementType.Beam looks up the resource
                        // "Beam", and a missing resource yields null.
                        result = elementType.ToString();
                        break;
                    default:
                        // Every other type returns null without a lookup.
                        return null;
                }
            }

            // Null if no resource matches; a resource that is not a Style makes the cast throw.
            return (Style) Application.Current.TryFindResource(result);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
