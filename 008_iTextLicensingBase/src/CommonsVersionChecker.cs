/*
 * Checks that the loaded iText commons module reports a version compatible with the minimal
 * expected 8.0.0, and throws LicenseKeyException otherwise. CheckCommonsVersion reads the version
 * from CommonsProductData and passes it to CheckVersion, which parses it and compares it with the
 * three constants through VersionUtil.
 */
using System;
using System.Collections.Generic;
using iText.Commons.Actions.Data;
using iText.Commons.Utils;
using iText.Licensing.Base.Exceptions;
using iText.Licensing.Base.Util;

namespace iText.Licensing.Base {
    internal sealed class CommonsVersionChecker {
        internal const int MINIMAL_COMMONS_MAJOR_VERSION = 8;

        internal const int MINIMAL_COMMONS_MINOR_VERSION = 0;

        internal const int MINIMAL_COMMONS_PATCH_VERSION = 0;

        private CommonsVersionChecker() {
        }

        // Do not check on version directly due to the fact that in future commons version may be changed.
        internal static void CheckCommonsVersion() {
            CheckVersion(CommonsProductData.GetInstance().GetVersion());
        }

        internal static void CheckVersion(String actualVersion) {
            IList<int> version = VersionUtil.ParseModuleOrProductVersion(actualVersion);
            // A string that cannot be parsed gives null and is rejected with the same exception as
            // an incompatible version; the parsed list is indexed as major, minor and patch.
            if (version == null || VersionUtil.IsVersionsIncompatible(MINIMAL_COMMONS_MAJOR_VERSION, MINIMAL_COMMONS_MINOR_VERSION
                , MINIMAL_COMMONS_PATCH_VERSION, version[0], version[1], version[2])) {
                throw new LicenseKeyException(MessageFormatUtil.Format("Version \"{0}\" of commons module of iText does not match minimal expected version \"{1}.{2}.{3}\"."
                    , actualVersion, MINIMAL_COMMONS_MAJOR_VERSION, MINIMAL_COMMONS_MINOR_VERSION, MINIMAL_COMMONS_PATCH_VERSION));
            }
        }
    }
}
