/*
 * Turns whether a value is null into a boolean, and any non-null parameter inverts the result.
 */
using System;

using System.Globalization;

namespace Common.ValueConverters
{
    public sealed class ItemNullOrEmptyHiddenToBooleanConverter : BaseValueConverter<ItemNullOrEmptyHiddenToBooleanConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a parameter, a non-null value gives true; with one, only null gives true.
            if (parameter == null)
            {
                return value != null;
            }

            return value == null;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
