/*
 * Maps enum values to their Description attribute text and back, falling back to the value's name
 * when no attribute is present.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Domain.License
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            // A value with no matching named field makes GetField return null, and the ToString
            // text is then returned.
            var field = value.GetType().GetField(value.ToString());

            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();

            return attribute?.Description ?? value.ToString();
        }

        /// <summary>
        /// Compares each value's description with the trimmed input using exact, case-sensitive
        /// equality, and returns the first match in GetValues order. If nothing matches, it returns
        /// defaultValue.
        /// </summary>
        public static T ParseFromDescription<T>(this string description, T defaultValue = default) where T : struct
        {

            var enumValues = Enum.GetValues(typeof(T));

            foreach (Enum enumValue in enumValues)
            {
                var curDesc = enumValue.GetDescription();

                if (curDesc == description.Trim()) { return (T)(object)enumValue; }

            }

            return defaultValue;
        }
    }
}
