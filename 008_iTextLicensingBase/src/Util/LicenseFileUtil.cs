using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Licensefile;

namespace iText.Licensing.Base.Util {
    /// <summary>Parsing of licence file text and of the values in it.</summary>
    public sealed class LicenseFileUtil {
        private static readonly Regex GRACE_PERIOD_PATTERN = new Regex("^\\s*(\\d+)\\s*(day|hour|minute|second)s?\\s*$",
            RegexOptions.IgnoreCase);

        private LicenseFileUtil() {
        }

        /// <summary>
        /// A JSON array gives its license files, one JSON object gives a list of one, the JSON
        /// literal null gives null. Text that is not JSON (such as the old XML licences) gives an
        /// empty list; malformed JSON throws.
        /// </summary>
        public static IList<LicenseFile> ParseStringToLicenseFiles(String licenseFileStr) {
            String trimmed = licenseFileStr.Trim();
            if (trimmed.StartsWith("[")) {
                return JsonUtil.DeserializeFromString<List<LicenseFile>>(trimmed);
            }
            if (trimmed.StartsWith("{")) {
                LicenseFile licenseFile = JsonUtil.DeserializeFromString<LicenseFile>(trimmed);
                return licenseFile == null ? null : new List<LicenseFile> { licenseFile };
            }
            if (trimmed == "null") {
                return null;
            }
            return new List<LicenseFile>();
        }

        /// <summary>"remote" or "local"; any other text throws.</summary>
        public static ReportingType? ParseStringToReportingType(String reportingType) {
            if (reportingType != null && Enum.TryParse(reportingType, false, out ReportingType result)
                && Enum.IsDefined(typeof(ReportingType), result)) {
                return result;
            }
            throw new LicenseKeyException("Invalid reporting type: " + reportingType);
        }

        /// <summary>A grace period such as "30 days", "12 hours", "15 minutes" or "10 seconds", in milliseconds.</summary>
        public static long ParseGracePeriodStrToMilliseconds(String gracePeriod) {
            Match match = gracePeriod == null ? Match.Empty : GRACE_PERIOD_PATTERN.Match(gracePeriod);
            if (!match.Success) {
                throw new LicenseKeyException("Invalid grace period: " + gracePeriod);
            }
            long amount = long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (match.Groups[2].Value.ToLowerInvariant()) {
                case "day":
                    return amount * 24 * 60 * 60 * 1000;
                case "hour":
                    return amount * 60 * 60 * 1000;
                case "minute":
                    return amount * 60 * 1000;
                default:
                    return amount * 1000;
            }
        }
    }
}
