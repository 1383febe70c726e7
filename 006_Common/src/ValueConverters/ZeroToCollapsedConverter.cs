/*
 * Hides an element when a bound number is close to zero. It collapses the element when the
 * absolute value is below 0.01 and shows it otherwise, including when the value is null.
 */
using System;
using System.Windows;

using System.Globalization;

namespace Common.ValueConverters
{
    using Math = System.Math;
    public sealed class ZeroToCollapsedConverter : BaseValueConverter<ZeroToCollapsedConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The value must be a boxed double; for example, 0.005 and -0.004 collapse while
                // 0.01 stays visible.
                if (Math.Abs((double) value) < Math.Pow(10, -2))
                {
                    return Visibility.Collapsed;
                }
            }
            return Visibility.Visible;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
