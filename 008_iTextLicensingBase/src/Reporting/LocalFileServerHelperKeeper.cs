/*
 * Holds the ILocalFileServerHelper used for local file reporting as a replaceable static, starting
 * with DefaultLocalFileServerHelper. SetHelper swaps it, and RestoreDefaultHelper reverts it.
 * LocalFileLicenseServer.GetInstance reads the current time from it.
 */
using iText.Commons.Actions.Contexts;

namespace iText.Licensing.Base.Reporting {
    internal sealed class LocalFileServerHelperKeeper {
        private static readonly ILocalFileServerHelper DEFAULT_HELPER =
                new DefaultLocalFileServerHelper();

        private static ILocalFileServerHelper helper = DEFAULT_HELPER;

        private LocalFileServerHelperKeeper() {
        }

        internal static void SetHelper(ILocalFileServerHelper helperToSet) {
            helper = helperToSet;
        }

        internal static void RestoreDefaultHelper() {
            helper = DEFAULT_HELPER;
        }

        internal static ILocalFileServerHelper GetHelper() {
            return helper;
        }
    }
}
