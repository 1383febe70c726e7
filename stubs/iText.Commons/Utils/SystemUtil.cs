// Stand-in for iText.Commons (not served by any registry here): the system helpers 008 calls.
using System;

namespace iText.Commons.Utils {
    public static class SystemUtil {
        public static String GetEnvironmentVariable(String name) {
            return Environment.GetEnvironmentVariable(name);
        }

        /// <summary>Milliseconds from 1970-01-01 UTC to now.</summary>
        public static long GetRelativeTimeMillis() {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
