/*
 * Looks up an application resource by the bound key and returns it as a Style, for bindings whose
 * target property is a Style.
 */
using System;
using System.Windows;
using System.Globalization;


namespace Common.ValueConverters
{
    public sealed class StyleConverter : BaseValueConverter<StyleConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding to any other property type throws at once.
            if (targetType != typeof(Style))
                throw new InvalidOperationException("The target must be a Style");

            if (value != null)
            {
                // A resource found under the key must be a Style, or this cast throws.
                var key = (Style)Application.Current.TryFindResource(value);
                if (key != null)
                {
                    return key;
                }
            }
            // A null key, or a key with no resource, gives an empty string instead of a Style.
            return "";
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
