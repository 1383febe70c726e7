/*
 * WPF converter that turns an element type into its display name, read from the
 * ElementTypesLanguage resolved through IoC; null input yields the literal "Error", and converting
 * back throws.
 */
using System;
using System.Globalization;
using Common.InversionOfControl.Base;
using Common.ValueConverters;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;

namespace PribeDex.Eyeshot.ValueConverters
{
    public class ElementTypeNameConverter : BaseValueConverter<ElementTypeNameConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value gets the same "Error" text as an unlisted type.
            if (value == null) return "Error";

            var elementType = (ElementType) value;

            // Resolved on every conversion rather than cached, so whatever instance the container
            // returns at that moment supplies the names.
            var language = IoC.Get<ElementTypesLanguage>();
            switch (elementType)
            {
                case ElementType.Unknown:
                    // Unknown returns the fixed text "Tag", not a string from the language object.
                    return "Tag";
                case ElementType.Cover:
                    return language.Covers;
                case ElementType.Wall:
                    return language.Walls;
                case ElementType.Plate:
                    return language.Plates;
                case ElementType.Beam:
                    return language.Beams;
                case ElementType.Column:
                    return language.Columns;
                case ElementType.Truss:
                    return language.Trusses;
                case ElementType.ProfiledPlate:
                    return language.ProfiledPlate;
                case ElementType.FictitiousBar:
                    return language.FictitiousBar;
                case ElementType.FictitiousShell:
                    return language.FictitiousShell;
                default:
                    // Every other type has no name here.
                    return "Error";
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
