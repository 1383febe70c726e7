// Stand-in for iText.Commons (not served by any registry here): the regex helper 008 calls.
using System;
using System.Text.RegularExpressions;

namespace iText.Commons.Utils {
    public static class StringUtil {
        public static Regex RegexCompile(String s) {
            return new Regex(s, RegexOptions.Compiled);
        }
    }
}
