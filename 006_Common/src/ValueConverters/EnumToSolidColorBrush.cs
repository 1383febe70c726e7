/*
 * Maps the project's Color enum to WPF brushes for one-way bindings. Some members depend on the
 * flag returned by IDataServiceSettings.GetTheme, which is read again on every conversion, so a
 * change shows up the next time a binding reevaluates. Fixed colors are parsed from hex strings
 * through a new BrushConverter on each call.
 */
using System;
using System.Windows.Media;

using System.Globalization;
using Common.Enum;
using Common.InversionOfControl.Base;
using Color = Common.Enum.Color;

namespace Common.ValueConverters
{
    public sealed class EnumToSolidColorBrush : BaseValueConverter<EnumToSolidColorBrush>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is treated as MaterialDesignBody, so an unset binding gets the theme-dependent
            // body brush.
            if (value == null)
            {
                value = Color.MaterialDesignBody;
            }

            switch ((Color)value)
            {
                case Color.MaterialDesignBody:
                    // When GetTheme returns true the first hex string is used; otherwise the
                    // second one is used.
                    if (IoC.Get<Services.Settings.IDataServiceSettings>().GetTheme())
                    {
                        return new BrushConverter().ConvertFromString("#DDFFFFFF") as Brush;
                    }
                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#DD000000");

                case Color.MaterialDesignPaper:
                    if (IoC.Get<Services.Settings.IDataServiceSettings>().GetTheme())
                    {
                        return new BrushConverter().ConvertFromString("#FF303030") as Brush;
                    }
                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#FFfafafa");

                // None yields null, which leaves the target without a brush. Transparent returns
                // the shared, frozen Brushes.Transparent.
                case Color.None:
                    return null;

                case Color.Transparent:
                    return Brushes.Transparent;

                case Color.PribeDexColor:
                    return new BrushConverter().ConvertFromString("#014983") as Brush;

                case Color.Orange:
                    return new BrushConverter().ConvertFromString("#FF7417") as Brush;

                // Unknown uses the same theme-dependent pair of strings as MaterialDesignBody.
                case Color.Unknown:
                    if (IoC.Get<Services.Settings.IDataServiceSettings>().GetTheme())
                    {
                        return new BrushConverter().ConvertFromString("#DDFFFFFF") as Brush;
                    }
                    return (SolidColorBrush)new BrushConverter().ConvertFrom("#DD000000");

            }
            // Unlisted values get the same brush as PribeDexColor.
            return new BrushConverter().ConvertFromString("#014983") as Brush;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
