/*
 * A one-way converter from the project's TextAlignmentEnum to WPF's TextAlignment, with Left as
 * the result for anything it does not map.
 */
using System;
using System.Windows;
using System.Globalization;
using Common.Enum;

namespace Common.ValueConverters
{
    public sealed class EnumToTextAlignment : BaseValueConverter<EnumToTextAlignment>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null becomes TextAlignmentEnum.Left, so a missing value aligns text to the left.
            if (value == null)
            {
                value = TextAlignmentEnum.Left;
            }

            switch ((TextAlignmentEnum)value)
            {
                case TextAlignmentEnum.Left:
                    return TextAlignment.Left;
                case TextAlignmentEnum.Center:
                    return TextAlignment.Center;
                case TextAlignmentEnum.Right:
                    return TextAlignment.Right;
                case TextAlignmentEnum.Justify:
                    return TextAlignment.Justify;
                // Unknown is mapped explicitly to Left, the same result as the fallback for values
                // that match no case.
                case TextAlignmentEnum.Unknown:
                    return TextAlignment.Left;
            }
            return TextAlignment.Left;
        }

        /// <summary>
        /// Only the forward direction works; ConvertBack returns null whatever it receives.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
