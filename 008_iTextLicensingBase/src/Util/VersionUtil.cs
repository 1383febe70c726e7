using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using iText.Licensing.Base;
using iText.Commons.Utils;

namespace iText.Licensing.Base.Util {
    /// <summary>Util class to compare versions and parse version strings.</summary>
    public sealed class VersionUtil {
        /// <summary>
        /// Only the leading three numeric groups are captured; any suffix such as a pre-release tag
        /// is ignored, so "7.2.1-SNAPSHOT" parses as 7, 2, 1.
        /// </summary>
        private static readonly Regex VERSION_PATTERN = StringUtil.RegexCompile("^([\\d]+)\\.([\\d]+)\\.([\\d]+).*$");

        public static readonly int LICENSING_BASE_MAJOR;
        public static readonly int LICENSING_BASE_MINOR;
        public static readonly int LICENSING_BASE_PATCH;

        /// <summary>
        /// Represents position of major version number
        /// in returned by <see cref="ParseModuleOrProductVersion(System.String)"/> method list.
        /// </summary>
        public const int MAJOR_VERSION_POSITION = 0;

        /// <summary>
        /// Represents position of minor version number
        /// in returned by <see cref="ParseModuleOrProductVersion(System.String)"/> method list.
        /// </summary>
        public const int MINOR_VERSION_POSITION = 1;

        /// <summary>
        /// Represents position of patch version number
        /// in returned by <see cref="ParseModuleOrProductVersion(System.String)"/> method list.
        /// </summary>
        public const int PATCH_VERSION_POSITION = 2;

        private VersionUtil() {
        }

        /// <summary>
        /// Runs once on first use. If the product version does not match the pattern, the parse
        /// returns null and indexing throws, which makes the type unusable.
        /// </summary>
        static VersionUtil() {
            IList<int> parsedProductVersion = ParseModuleOrProductVersion(LicenseKeyProductData
                .GetInstance()
                .GetVersion());
            LICENSING_BASE_MAJOR = parsedProductVersion[MAJOR_VERSION_POSITION];
            LICENSING_BASE_MINOR = parsedProductVersion[MINOR_VERSION_POSITION];
            LICENSING_BASE_PATCH = parsedProductVersion[PATCH_VERSION_POSITION];
        }

        /// <summary>Parses module or product version.</summary>
        /// <param name="versionToParse">version to parse</param>
        /// <returns>a list with <c>MAJOR</c>, <c>MINOR</c>, and <c>PATCH</c> version numbers as integers</returns>
        public static IList<int> ParseModuleOrProductVersion(String versionToParse) {
            // Returns null rather than throwing when the text has no major.minor.patch prefix. A
            // group too large for Int32 still throws in Convert.ToInt32.
            Matcher matcher = Matcher.Match(VERSION_PATTERN, versionToParse);
            if (!matcher.Find()) {
                return null;
            }
            IList<int> parsedVersion = new List<int>();
            parsedVersion.Add(Convert.ToInt32(matcher.Group(1), CultureInfo.InvariantCulture));
            parsedVersion.Add(Convert.ToInt32(matcher.Group(2), CultureInfo.InvariantCulture));
            parsedVersion.Add(Convert.ToInt32(matcher.Group(3), CultureInfo.InvariantCulture));
            return parsedVersion;
        }
        
        /// <summary>Checks whether a module or a product is incompatible with the expected version.</summary>
        /// <remarks>
        /// Checks whether a module or a product is incompatible with the expected version.
        /// The method assumes that compared versions follow the semantic version numbering schema.
        /// </remarks>
        /// <param name="expectedMajor">major version expected by consumer</param>
        /// <param name="expectedMinor">minor version expected by the consumer</param>
        /// <param name="expectedPatch">patch version expected by the consumer</param>
        /// <param name="actualMajor">major version in use</param>
        /// <param name="actualMinor">minor version in use</param>
        /// <param name="actualPatch">patch version in use</param>
        /// <returns>true is consumer is incompatible with provided module or product.</returns>
        public static bool IsVersionsIncompatible(int expectedMajor, int expectedMinor, int expectedPatch, int actualMajor, int actualMinor, int actualPatch) {
            // Compares major, then minor, then patch, and reports incompatible only when the
            // expected value is higher. For example, expected 7.1.0 with actual 7.2.0 is
            // compatible, while expected 7.2.5 with actual 7.2.3 is not.
            if (expectedMajor > actualMajor) {
                return true;
            }

            if (expectedMajor < actualMajor) {
                return false;
            }

            if (expectedMinor > actualMinor) {
                return true;
            }

            if (expectedMinor < actualMinor) {
                return false;
            }

            return expectedPatch > actualPatch;
        }
    }
}
