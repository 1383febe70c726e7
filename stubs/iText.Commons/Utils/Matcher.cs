// Stand-in for iText.Commons (not served by any registry here): the regex matcher 008 calls.
using System;
using System.Text.RegularExpressions;

namespace iText.Commons.Utils {
    /// <summary>Walks the matches of a pattern in a text: Find moves to the next one, Matches tests the whole text.</summary>
    public class Matcher {
        private readonly Regex pattern;
        private readonly String input;
        private Match current;

        private Matcher(Regex pattern, String input) {
            this.pattern = pattern;
            this.input = input;
        }

        public static Matcher Match(Regex pattern, String input) {
            return new Matcher(pattern, input);
        }

        public bool Find() {
            if (input == null) {
                return false;
            }
            current = current == null ? pattern.Match(input) : current.NextMatch();
            return current.Success;
        }

        public bool Matches() {
            if (input == null) {
                return false;
            }
            Match match = pattern.Match(input);
            while (match.Success && (match.Index != 0 || match.Length != input.Length)) {
                match = match.NextMatch();
            }
            current = match;
            return match.Success;
        }

        public String Group(int group) {
            if (current == null || !current.Success) {
                throw new InvalidOperationException("No match found.");
            }
            Group g = current.Groups[group];
            return g.Success ? g.Value : null;
        }
    }
}
