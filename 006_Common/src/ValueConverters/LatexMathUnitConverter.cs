/*
 * Wraps a unit string in LaTeX square brackets with thin spaces and upright text; for example "m"
 * becomes \left[{\thinspace\mathrm{m}\thinspace}\right].
 */
using System;
using System.Globalization;

namespace Common.ValueConverters
{
    public sealed class LatexMathUnitConverter : BaseValueConverter<LatexMathUnitConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string val = (string)value;
            if (!string.IsNullOrEmpty(val))
            {
                return @"\left[{\thinspace\mathrm{" + val + @"}\thinspace}\right]";
            }
            // Null or empty units produce an empty string, so no empty brackets are rendered.
            return "";
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
