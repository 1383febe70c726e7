/*
 * Trims trailing lines from a StringBuilder in place and returns the same builder for chaining.
 */
using System;
using System.Linq;
using System.Text;

namespace Common.ExtensionMethods {
    public static class StringBuilderExtensionMethods {
        /// <summary>
        /// Cuts from the last character that is part of Environment.NewLine to the end, so "a\nb"
        /// becomes "a"; text without such a character is unchanged.
        /// </summary>
        public static StringBuilder RemoveLastLine(
            this StringBuilder sb) {
            for (int i = sb.Length - 1; i >= 0; i--) {
                if (Environment.NewLine.Contains(sb[i])) {
                    (sb).Remove(i, sb.Length - i);
                    return sb;
                }
            }

            return sb;
        }

        public static StringBuilder RemoveLastNonEmptyLine(
            this StringBuilder sb) {
            // Steps back over a trailing run of '\n', then cuts from the newline before that run,
            // so "a\nb\n\n" becomes "a". Text shorter than two characters, or without '\n', is
            // unchanged.
            if (1 < sb.Length) {
                int j = sb.Length - 1;
                int i;

                while ((i = sb.ToString()
                           .LastIndexOf("\n", j, StringComparison.Ordinal)) == j && 0 < i) {
                    j = i - 1;
                }

                if (0 <= i) {
                    sb.Remove(i, sb.Length - i);
                }
            }

            return sb;
        }
    }
}
