// Stand-in for iText.Commons (not served by any registry here): the date helpers 008 calls.
using System;
using System.Globalization;

namespace iText.Commons.Utils {
    public static class DateTimeUtil {
        private const String DEFAULT_PATTERN = "yyyy-MM-dd";

        public static DateTime GetCurrentUtcTime() {
            return DateTime.UtcNow;
        }

        /// <summary>Milliseconds from 1970-01-01 UTC to the given time.</summary>
        public static long GetRelativeTime(DateTime date) {
            return (long)(date.ToUniversalTime() - DateTime.UnixEpoch).TotalMilliseconds;
        }

        /// <summary>Parses a "yyyy-MM-dd" date as UTC; other text throws FormatException.</summary>
        public static DateTime ParseWithDefaultPattern(String date) {
            return DateTime.ParseExact(date, DEFAULT_PATTERN, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }
    }
}
