/*
 * Turns a load combination into display text. A positive number is put in front as "Number -
 * Name", otherwise only the name is shown, and any other value gives an empty string. Converting
 * back is not supported.
 */
using System;
using System.Globalization;

namespace Common.ValueConverters
{
    public sealed class LoadCombinationToStringConverter : BaseValueConverter<LoadCombinationToStringConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Domain.Models.Dimension.LoadCombination.LoadCombination loadCombination))
            {
                return "";
            }
            // Example: number 3 and name ULS give "3 - ULS"; number 0 or a negative number gives
            // just "ULS".
            if (loadCombination.Number > 0)
            {
                return $"{loadCombination.Number} - {loadCombination.Name}";
            }
            return loadCombination.Name;
        }

        public override object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
