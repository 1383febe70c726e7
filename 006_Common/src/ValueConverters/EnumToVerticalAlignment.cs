/*
 * A one-way converter from the project's VerticalAlignmentEnum to WPF's VerticalAlignment. Every
 * path returns a VerticalAlignment, and the fallback is Top.
 */
using System;
using System.Windows;
using System.Globalization;
using Common.Enum;

namespace Common.ValueConverters
{
    public sealed class EnumToVerticalAlignment : BaseValueConverter<EnumToVerticalAlignment>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value is replaced before the cast, so the switch never receives null.
            if (value == null)
            {
                value = VerticalAlignment.Top;
            }

            switch ((VerticalAlignmentEnum)value)
            {
                case VerticalAlignmentEnum.Bottom:
                    return VerticalAlignment.Bottom;
                case VerticalAlignmentEnum.Center:
                    return VerticalAlignment.Center;
                case VerticalAlignmentEnum.Top:
                    return VerticalAlignment.Top;
                case VerticalAlignmentEnum.Stretch:
                    return VerticalAlignment.Stretch;
                // Unknown, and any value without a case, both give Top, the same as the final
                // return.
                case VerticalAlignmentEnum.Unknown:
                    return VerticalAlignment.Top;
            }
            return VerticalAlignment.Top;
        }

        /// <summary>
        /// ConvertBack ignores its input and returns null.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
