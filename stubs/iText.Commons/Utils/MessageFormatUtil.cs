// Stand-in for iText.Commons (not served by any registry here): the message formatting 008 calls.
using System;
using System.Globalization;

namespace iText.Commons.Utils {
    public static class MessageFormatUtil {
        public static String Format(String pattern, params Object[] arguments) {
            return String.Format(CultureInfo.InvariantCulture, pattern, arguments);
        }
    }
}
