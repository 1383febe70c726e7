/*
 * Turns an ExtremumType into a display label made from MathLanguage words, with the first word
 * capitalised; MaximumAbsolute joins two words with a space.
 */
using System;
using Common.ExtensionMethods; 
using Common.Language.Math; 
using Domain.Services.Enum;

namespace WelveTia.Services.EnumConverters.Loads
{
    public class ExtremumStringConverter
    {
        readonly MathLanguage mathLanguage = new MathLanguage();

        public string GetExtremumTypeString(ExtremumType extremumType)
        {
            switch (extremumType)
            {
                case ExtremumType.MaximumAbsolute:
                    return mathLanguage.Maximum.UppercaseFirst() + " " + mathLanguage.Absolute;
                case ExtremumType.Maximum:
                    return mathLanguage.Maximum.UppercaseFirst();
                case ExtremumType.Minimum:
                    return mathLanguage.Minimum.UppercaseFirst();
                default:
                    // Any value outside the three handled members throws instead of producing a
                    // label.
                    throw new ArgumentOutOfRangeException(nameof(extremumType), extremumType, null);
            }
        }
    }
}
