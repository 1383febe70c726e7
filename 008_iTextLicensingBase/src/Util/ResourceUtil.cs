using System;
using System.IO;
using System.Reflection;

namespace iText.Licensing.Base.Util {
    /// <summary>Reads resources embedded in this assembly.</summary>
    public sealed class ResourceUtil {
        private ResourceUtil() {
        }

        /// <summary>
        /// The embedded resource whose name ends with the path (its '/' read as '.'), or null when
        /// there is none.
        /// </summary>
        public static Stream GetResourceStream(String path) {
            Assembly assembly = typeof(ResourceUtil).Assembly;
            String suffix = path.Replace('/', '.');
            foreach (String name in assembly.GetManifestResourceNames()) {
                if (name.EndsWith(suffix, StringComparison.Ordinal)) {
                    return assembly.GetManifestResourceStream(name);
                }
            }
            return null;
        }
    }
}
