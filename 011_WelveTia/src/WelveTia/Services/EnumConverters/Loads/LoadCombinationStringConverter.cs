/*
 * Maps each LoadCombinationType to a display name: a MechanicsLanguage term with its first letter
 * upper-cased, followed by a fixed short code in parentheses.
 */
using System;
using Common.ExtensionMethods; 
using Common.Language.Mechanics; 
using DataStructureDimension.Enums;

namespace WelveTia.Services.EnumConverters.Loads
{
    public class LoadCombinationStringConverter
    {
        readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        /// <summary>
        /// For example, Frequent yields the capitalised frequent term plus " (Sf)". Ultimate,
        /// Accident and AccidentSeismic use limit-state terms, while the first three use plain
        /// combination words.
        /// </summary>
        public string GetLoadCombinationTypeName(LoadCombinationType loadCombinationType)
        {
            switch (loadCombinationType)
            {
                case LoadCombinationType.Characteristic:
                    return mechanicsLanguage.Characteristic.UppercaseFirst() + " (Sc)";
                case LoadCombinationType.Frequent:
                    return mechanicsLanguage.Frequent.UppercaseFirst() + " (Sf)";
                case LoadCombinationType.QuasiPermanent:
                    return mechanicsLanguage.QuasiPermanent.UppercaseFirst() + " (Sq)";
                case LoadCombinationType.Ultimate:
                    return mechanicsLanguage.UltimateState.UppercaseFirst() + " (U)";
                case LoadCombinationType.Accident:
                    return mechanicsLanguage.AccidentLimitState.UppercaseFirst() + " (Ua)";
                case LoadCombinationType.AccidentSeismic:
                    return mechanicsLanguage.SeismicLimitState.UppercaseFirst() + " (Us)";
                default:
                    // Unlisted enum values, including integers cast to the enum, throw
                    // ArgumentOutOfRangeException carrying the offending value.
                    throw new ArgumentOutOfRangeException(nameof(loadCombinationType), loadCombinationType, null);
            }
        }
    }
}
