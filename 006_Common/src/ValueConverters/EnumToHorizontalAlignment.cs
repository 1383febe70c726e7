/*
 * A one-way value converter that turns the project's HorizontalAlignmentEnum into WPF's
 * HorizontalAlignment for bindings.
 */
using System;
using System.Windows;
using System.Globalization;
using Common.Enum;

namespace Common.ValueConverters
{
    public sealed class EnumToHorizontalAlignment : BaseValueConverter<EnumToHorizontalAlignment>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null input is replaced before the switch, so a binding with no value still reaches
            // a case or the fallback.
            if (value == null)
            {
                value = HorizontalAlignment.Left;
            }

            switch ((HorizontalAlignmentEnum)value)
            {
                case HorizontalAlignmentEnum.Left:
                    return HorizontalAlignment.Left;
                case HorizontalAlignmentEnum.Center:
                    return HorizontalAlignment.Center;
                case HorizontalAlignmentEnum.Right:
                    return HorizontalAlignment.Right;
                case HorizontalAlignmentEnum.Stretch:
                    return HorizontalAlignment.Stretch;
            }
            // Any value without a case, such as an undefined enum number, also yields Left.
            return HorizontalAlignment.Left;
        }

        /// <summary>
        /// Converting back is not supported; this returns null whatever it receives.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
