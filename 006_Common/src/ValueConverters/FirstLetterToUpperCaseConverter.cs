/*
 * Capitalizes the first character of a string and leaves the rest unchanged; for example "hello
 * world" becomes "Hello world".
 */
using System;
using System.Globalization;

namespace Common.ValueConverters
{
    public sealed class FirstLetterToUpperCaseConverter : BaseValueConverter<FirstLetterToUpperCaseConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (string) value;
            // Null and empty input both produce an empty string, so index 0 below always exists.
            if (string.IsNullOrEmpty(val)) return string.Empty;

            var charArray = val.ToCharArray();
            // char.ToUpper without a culture uses the current culture, not the culture argument.
            charArray[0] = char.ToUpper(charArray[0]);
            return new string(charArray);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
