/*
 * Collects the message texts the licensing code logs as string constants, some with {0} and {1}
 * placeholders for composite formatting such as string.Format. The class is sealed and has a
 * private constructor, so it serves only as a holder for these constants. Because they are const,
 * their values are copied into each assembly that uses them at compile time, so a changed text
 * takes effect in another assembly only after that assembly is rebuilt.
 */
using System;

namespace iText.Licensing.Base.Logs {
    /// <summary>
    /// (Message and argument) constants for the log messages for the
    /// License Key library.
    /// </summary>
    public sealed class LicenseKeyLogMessageConstant {
//\cond DO_NOT_DOCUMENT
        public const string LICENSE_KEY_STATIC_CONTEXT_INITIALIZED
            = "License key static context was initialized";

        public const String LOCAL_FILE_DIRECTORY_PATH_LOG
            = "License Key Volume reports starts saving into {0}.";

        public const String LOCAL_FILE_SYSTEM_GOT_TEMPERED
            = "Current file to write has been removed during runtime.";

        /// <summary>
        /// The quotes around {0} are escaped as \", so the logged text shows the exception message
        /// inside quotation marks.
        /// </summary>
        public const String LOCAL_FILE_READING_FAILED
            = "Reading from last file failed. Exception message: \"{0}\".";

        public const String LOCAL_FILE_COMPRESSION_FAILED
            = "Files compression failed. Exception message: {0}.";

        public const String LOCAL_FILE_WRITING_FAILED
            = "Writing to file failed. Exception message: {0}.";

        public const String LOCAL_FILE_INIT_FAILED
            = "Sequence initialization failed. Exception message: {0}.";

        public const string EXCEPTION_DURING_HEALTH_CHECK
            = "Exception with message \"{0}\" was thrown during the health check.";

        /// <summary>
        /// {0} takes the limit and {1} the product, in that order.
        /// </summary>
        public const string LIMIT_HAS_EXCEEDED
            = "A \"{0}\" limit for product \"{1}\" has exceed.";

        public const string PRODUCT_SWITCHED_TO_AGPL_VERSION_BECAUSE_EXCEED_LIMIT
            = "A \"{0}\" limit for \"{1}\" product has exceed. Product \"{0}\" has been switched to AGPL version.";

        public const string LICENSE_FILE_HAS_EXPIRED
            = "A license file which corresponds to \"{0}\" product has expired.";

        /// <summary>
        /// The two literals are joined at compile time into one constant. Both {0} placeholders
        /// take the same first argument, so a single product name fills both.
        /// </summary>
        public const string PRODUCT_SWITCHED_TO_AGPL_VERSION
            = "A license file which corresponds to \"{0}\" product has expired. "
                + "Product \"{0}\" has been switched to AGPL version.";

        /// <summary>
        /// {0} takes the limit and {1} the product. The reporting message below uses the same
        /// order, with the event in {0}.
        /// </summary>
        public const string UNABLE_TO_CONNECT_SERVER_DURING_LIMIT_UPDATING
            = "Unable to connect to server during the limit updating. A \"{0}\" "
                + "limit for \"{1}\" product was not updated.";

        public const string UNABLE_TO_CONNECT_SERVER_DURING_REPORTING
            = "Unable to connect to server during the event reporting. A \"{0}\"" +
                " event for \"{1}\" product was not reported.";

        /// <summary>
        /// {0} takes the product for which no license was loaded.
        /// </summary>
        public const string LICENSE_WAS_NOT_SET_FOR_A_PRODUCT
            = "There was a request to unload a license for the product \"{0}\". "
                + "However license was not loaded for the product.";

        public const string UNEXPECTED_EVENT_HANDLER_SERVICE_THREAD_EXCEPTION
            = "Unexpected exception encountered in service thread. Shutting it down.";

        public const string UNABLE_TO_REGISTER_EVENT_DATA_HANDLER_SHUTDOWN_HOOK
            = "Unable to register event data handler shutdown hook because of security reasons.";

        public const string UNABLE_TO_UNREGISTER_EVENT_DATA_HANDLER_SHUTDOWN_HOOK
            = "Unable to unregister event data handler shutdown hook because of security permissions.";

        public const string UNABLE_TO_REGISTER_STATISTICS_EVENT_HANDLER_SHUTDOWN_HOOK
            = "Unable to register statistics event handler shutdown hook because of security reasons.";

        public const string UNABLE_TO_UNREGISTER_STATISTICS_EVENT_HANDLER_SHUTDOWN_HOOK
            = "Unable to unregister statistics event handler shutdown hook because of security permissions.";

        public const string UNABLE_TO_INTERRUPT_THREAD
            = "Unable to interrupt a thread.";

        /// <summary>
        /// The Obsolete attribute makes the compiler warn at each use of this constant and of the
        /// one below. Both still take the exception in {0} and its message in {1}.
        /// </summary>
        [System.ObsoleteAttribute]
        public const string UNABLE_TO_SERIALIZE_OBJECT
            = "Unable to serialize object. Exception {0} was thrown with the message: {1}.";

        [System.ObsoleteAttribute]
        public const string UNABLE_TO_DESERIALIZE_STRING
            = "Unable to deserialize string. Exception {0} was thrown with the message: {1}.";

        public const string LOCAL_FILE_STATISTICS_SERVER_OBTAINED
            = "Local file statistics server is obtained for further processing.";

        public const string AWS_STATISTICS_SERVER_OBTAINED
            = "AWS statistics server is obtained for further processing.";

        public const string LICENSE_WAS_LOADED
            = "A license for the product \"{0}\" was loaded successfully!";

        public const string ERROR_DURING_HTTP_REQUEST_TO_REMOTE_STORAGE
            = "Exception during http request to license file remote storage.";

        public const string LOCAL_FILE_LICENSE_SERVER_WAS_CREATED
            = "Local file license server was created.";

        public const string AWS_LICENSE_SERVER_WAS_CREATED
            = "AWS license server was created.";

        /// <summary>
        /// The adjacent literals are concatenated at compile time, so the message is a single line
        /// with no break between its parts.
        /// </summary>
        public const string AWS_STATISTICS_SERVER_MISSING_REMOTE_MODULE
            = "The 'licensing-remote' library is required for sending statistics to AWS server, but it is " +
              "missing or outdated. Please add or update this library.";

        public const string AUTOMATIC_LICENSE_UPDATE_IS_NOT_AVAILABLE
            = "The automatic updates of license files is not available. The 'licensing-remote' library is required" +
              " for this functionality, but it is missing or outdated. Please add or update this library if you need the " +
              "automatic updates of license files.";

        /// <summary>
        /// Private so that no instances can be made; callers reach the constants through the class
        /// name.
        /// </summary>
        private LicenseKeyLogMessageConstant() {
        }
//\endcond
    }
}
