/*
 * Provides a string extension that drops every '@', '$', '&', '<' and '>' character and keeps all
 * other characters in their original order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Fluent.StruXML.ExtensionMethods
{
    public static class ExtensionMethods
    {
        public static string RemoveSpecialLetters(this string stringToFix)
        {
            // Null and empty input come back unchanged, so calling this on a null string yields
            // null instead of throwing.
            if (string.IsNullOrEmpty(stringToFix))
                return stringToFix;

            var specialLetters = new HashSet<char> {'@', '$', '&', '<', '>'};

            var resultString = new StringBuilder(stringToFix.Length);
            foreach (var character in stringToFix)
            {
                // Example: "A&B<1>" keeps A, B and 1 and drops the rest, giving "AB1".
                if (!specialLetters.Contains(character))
                {
                    resultString.Append(character);
                }
            }

            return resultString.ToString();
        }
    }
}
