/*
 * Picks a brush from an enabled flag. Disabled or null gives DimGray. Enabled gives White, or,
 * when a parameter is passed, the application resource under that key.
 */
using System;
using System.Windows;
using System.Windows.Media;

using System.Globalization;

namespace Common.ValueConverters
{
    public sealed class IsEnabledToColorConverter : BaseValueConverter<IsEnabledToColorConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null)
            {
                if (value == null || !(bool)value)
                {
                    return Brushes.DimGray;
                }
                return Brushes.White;
            }
            if (value == null || !(bool)value)
            {
                return Brushes.DimGray;
            }
            // FindResource throws when no resource matches the parameter key, and any value that
            // is not a bool fails the cast above.
            return Application.Current.FindResource(parameter);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
