/*
 * Turns a List<double> into a Thickness, reading the values by a shorthand chosen from the list
 * length, so a margin can be bound as a list. A null or empty list gives zero on all sides.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using System.Globalization;

namespace Common.ValueConverters
{
    public sealed class MarginConverter : BaseValueConverter<MarginConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return new Thickness(0);

            List<double> listDouble = (List<double>)value;
            switch (listDouble.Count)
            {
                case 1:
                    return new Thickness(listDouble[0]);
                case 2:
                    // Two values are horizontal then vertical: [5, 10] gives left 5, top 10, right
                    // 5, bottom 10.
                    return new Thickness(listDouble[0], listDouble[1], listDouble[0], listDouble[1]);
                case 0:
                    return new Thickness(0);
                case 3:
                    // Three values are read as left, top, right, and the bottom is zero.
                    return new Thickness(listDouble[0], listDouble[1], listDouble[2], 0);
                default:
                    // Four or more values map to left, top, right and bottom in order, and items
                    // past the fourth are ignored.
                    return new Thickness(listDouble[0], listDouble[1], listDouble[2], listDouble[3]);
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
